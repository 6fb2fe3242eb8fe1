/*
 * An image target that reacts only to the first detection after loading is enabled. Awake hooks
 * the tracker events to private handlers, Start names the target after its GameObject before the
 * base setup runs, and a found event runs the one-shot scan-success path. The loading flag is
 * static, so all instances share it.
 */
using System;
using UnityEngine;

namespace EasyARSample
{
    public class DynamicImageTagetBehaviour : EasyAR.ImageTargetBehaviour
    {
        /// <summary>
        /// Shared by every instance: true means the next found target is accepted, and it stays
        /// false after that until SetLoading(true) is called.
        /// </summary>
        static bool m_IsLoading = true;

        public static void SetLoading(bool m_Is)
        {
            m_IsLoading = m_Is;
        }

        public static bool GetLoading()
        {
            return m_IsLoading;
        }

        protected override void Awake()
        {
            base.Awake();

            TargetFound += new Action<EasyAR.TargetAbstractBehaviour>((target) => OnTargetFound(target));
            TargetLost += new Action<EasyAR.TargetAbstractBehaviour>((target) => OnTargetLost(target));
            TargetLoad += new Action<EasyAR.ImageTargetBaseBehaviour, EasyAR.ImageTrackerBaseBehaviour, bool>((target, tracker, status) => OnTargetLoad(target, tracker, status));
            TargetUnload += new Action<EasyAR.ImageTargetBaseBehaviour, EasyAR.ImageTrackerBaseBehaviour, bool>((target, tracker, status) => OnTargetUnload(target, tracker, status));
        }

        protected override void Start()
        {
            Name = gameObject.name.ToString();
            base.Start();
            gameObject.SetActive(true);
        }

        private void FondObjDo()
        {
            // Clearing the flag before anything else means later found events, from this or any
            // other target, do nothing until SetLoading(true) is called again.
            if(m_IsLoading)
            {
                m_IsLoading = false;
                ARScanInitScene.SetObjName(gameObject.name);
                InitData();
                ARScanMainScene.ScanSuccessSound();
            }
        }

        private void InitData()
        {
            EnterUnityHelper.DataDo(gameObject.name);
        }

        private void OnTargetFound(EasyAR.TargetAbstractBehaviour behaviour)
        {
            FondObjDo();
        }

        private void OnTargetLost(EasyAR.TargetAbstractBehaviour behaviour)
        {
        }

        private void OnTargetLoad(EasyAR.ImageTargetBaseBehaviour behaviour, EasyAR.ImageTrackerBaseBehaviour tracker, bool status)
        {
        }

        private void OnTargetUnload(EasyAR.ImageTargetBaseBehaviour behaviour, EasyAR.ImageTrackerBaseBehaviour tracker, bool status)
        {
        }
    }   
}
