/*
 * Tracks real time between Update calls: the first call only records a baseline, and each later
 * call measures the time elapsed since the previous call.
 */
using UnityEngine;

namespace Whales.Game.Manager
{
    public static class TimeManager
    {
        private static float     m_AcumFloatTimeForInt;
        private static float     m_PrevRealTimeSinceStartup;
        private static bool      m_StartCheck;

        public static void Update()
        {
            // Without this baseline the first interval would start from zero and span the whole
            // time since startup.
            if ( !m_StartCheck )
            {
                m_StartCheck                = true;
                m_PrevRealTimeSinceStartup  = Time.realtimeSinceStartup;
                return;
            }

            float   l_CurrentRealTimeSinceStartup   = Time.realtimeSinceStartup;
            float   l_DeltaRealTime                 = l_CurrentRealTimeSinceStartup - m_PrevRealTimeSinceStartup;

            m_PrevRealTimeSinceStartup              = l_CurrentRealTimeSinceStartup;
        }
    }
}
