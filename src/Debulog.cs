/*
 * On Awake, passes the show and save flags and a path, txtName plus .txt under
 * Application.persistentDataPath, to WxlDebug.Debu.EnableLog.
 */
using UnityEngine;

    public class DebuLog : MonoBehaviour
    {
        public bool isShowLog = true;
        public bool isSave = true;
        public string txtName = "Debu";
        void Awake()
        {
            WxlDebug.Debu.EnableLog(isShowLog, isSave,Application.persistentDataPath + "/" + txtName + ".txt");
        }
    }
