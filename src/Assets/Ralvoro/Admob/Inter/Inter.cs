/*
 * Manages one interstitial ad through InterSend, with static commands going out and instance
 * callbacks coming back. After f_Init, OnInterInited sets m_init and requests the first load.
 * OnInterLoaded then marks an ad as ready, and OnInterClosed clears the mark and preloads the next
 * one. Both flags are static, so every Inter instance shares them.
 */
using UnityEngine;

namespace Ralvoro.Admob.Inter
{
    public class Inter : InterSend
    {
        #region METOD_MAIN
        #region MAIN
        private static bool m_init = false;
        /// <summary>
        /// Despite its name, true means an ad has finished loading and can be shown; a failed load
        /// or a close resets it.
        /// </summary>
        private static bool m_isLoading = false;
        public static void f_Init(string _idInter)
        {
            InterSend.f_SentInit(_idInter);
        }

        public static void f_Load()
        {
            if (m_init)
            {
                InterSend.f_SentOther("load");
            }
        }

        public static void f_Show()
        {
            if (m_init)
            {
                if (m_isLoading)
                {
                    InterSend.f_SentOther("show");
                }
                else
                {
                    // With no ad ready, this call only requests a load, and the ad is not shown
                    // when it arrives.
                    f_Load();
                }
            }
        }

        public static void f_InterQuit()
        {
        }
        #endregion MAIN

        #region CALLBACK
        public void OnInterInited(string _response)
        {
            print("Inited   Inter" + _response);
            if (!m_init)
            {
                m_init = true;
                f_Load();
            }
        }

        public void OnInterLoaded(string _response)
        {
            print(">>_Inter_Loaded - " + _response);
            m_isLoading = true;
        }

        public void OnInterFailedToLoad(string _response)
        {
            print(">>_Inter_FailedToLoad - " + _response);
            m_isLoading = false;
        }

        public void OnInterOpened(string _response)
        {
            print(">>_Inter_Opened - " + _response);
        }

        public void OnInterClosed(string _response)
        {
            print(">>_Inter_Closed - " + _response);
            m_isLoading = false;
            f_Load();
        }

        public void OnInterLeftApplication(string _response)
        {
            print(">>_Inter_LeftApplication - " + _response);
        }
        #endregion CALLBACK
        #endregion METOD_MAIN
    }
}
