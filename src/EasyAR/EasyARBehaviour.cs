/*
 * Starts EasyAR on Awake with the Key entered in the inspector, and forwards application pause,
 * resume and quit to Engine.
 */
using UnityEngine;

namespace EasyAR
{
    public class EasyARBehaviour : MonoBehaviour
    {
        [TextArea(maxLines: 10, minLines: 1)]
        public string Key;

        private bool initialized;

        protected virtual void Awake()
        {
            Initialize();
        }

        protected virtual void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                Engine.Pause();
            }
            else
            {
                Engine.Resume();
            }
        }

        protected virtual void OnApplicationQuit()
        {
            Engine.OnApplicationQuit();
        }

        public void Initialize()
        {
            // Later calls do nothing, and because the flag is set before building, a failed build
            // is logged but never retried.
            if (initialized)
            {
                return;
            }
            initialized = true;
            ARBuilder.Instance.InitializeEasyAR(Key);
            if (!ARBuilder.Instance.EasyBuild())
            {
                Debug.LogError("fail to build AR");
            }
        }
    }
}
