/*
 * Generic base that gives each subclass T a single shared static instance. The instance comes from
 * Awake, from a scene search, or from a new GameObject created on first access. The reference is
 * cleared on application quit.
 */
using UnityEngine;

namespace Develop
{
    /// <summary>
    /// 将自己写成脚本作为单列
    /// </summary>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        //单例
        private static T m_Instance;

        public static T instance
        {
            get
            {
                // The lookup runs only while nothing is cached. It tries an existing T in the
                // scene first and creates one only if none is found.
                if (m_Instance == null)
                {
                    //不会出现不同类型为null
                    m_Instance = FindObjectOfType(typeof(T)) as T;
                    if (m_Instance == null)
                    {
                        m_Instance = new GameObject("Singleton of " + typeof(T)).AddComponent<T>();
                        // Init runs only for an instance created here, never for one found in the
                        // scene or registered by Awake.
                        m_Instance.Init();
                    }
                }

                return m_Instance;
            }
        }

        void Awake()
        {
            // The first instance to wake is kept. A later one does not replace the stored
            // reference.
            if (m_Instance == null)
                m_Instance = this as T;
        }

        /// <summary>
        /// 在生成时所需要进行的初始化动作
        /// </summary>
        public virtual void Init()
        {
        }

        void OnApplicationQuit()
        {
            // Clearing the reference on quit means no stale instance remains for the next access.
            m_Instance = null;
        }
    }
}
