/*
 * Builds and tears down dynamically created image targets under one persistent root. AddARScan
 * creates the root that survives scene loads, the EasyAR startup prefab and the container for the
 * targets. AddImageTarget then clears the old targets and adds one per name from JsonDataManager,
 * one per frame. AddARScan, or an assigned m_ImageTarget, must come first, since new targets are
 * parented to it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace EasyARSample
{
    public class ImageTargetManager : MonoBehaviour
    {
        public GameObject m_ImageTarget;

        public static GameObject m_AllData = null;

        Dictionary<string, DynamicImageTagetBehaviour> imageTargetDic = new Dictionary<string, DynamicImageTagetBehaviour>();

        public void AddImageTarget()
        {
            ClearAllTarget();
            StartCoroutine(StratAdd());
        }

        IEnumerator StratAdd()
        {
            foreach (var m_Target in JsonDataManager.m_ImageTargetName)
            {
                var imageTarget = new GameObject(m_Target);
                imageTarget.gameObject.transform.parent = m_ImageTarget.transform;
                var behaviour = imageTarget.AddComponent<DynamicImageTagetBehaviour>();
                // Dictionary.Add throws on a repeated name, which stops the coroutine at that
                // point.
                imageTargetDic.Add(m_Target, behaviour);
                // Waits one frame between targets, so a long list is spread over several frames.
                yield return null;
            }
        }

        public void AddARScan()
        {
            m_AllData = new GameObject("AllData");
            GameObject.DontDestroyOnLoad(m_AllData);

            var easyAR = Instantiate(Resources.Load("EasyAR_Startup")) as GameObject;
            easyAR.gameObject.transform.parent = m_AllData.transform;

            m_ImageTarget = new GameObject("AllDataPicture");
            m_ImageTarget.gameObject.transform.parent = m_AllData.transform;

        }

        public void ClearAllTarget()
        {
            foreach (var i in imageTargetDic)
            {
                Destroy(i.Value.gameObject);
            }
            imageTargetDic = new Dictionary<string, DynamicImageTagetBehaviour>();
        }

        public void AllDataShowOrClose(bool m_IsDo)
        {
            m_AllData.gameObject.SetActive(m_IsDo);
        }

    }
}
