/*
 * Static banner controls send commands to the native banner plugin through BannerSend, and
 * instance callbacks report its state back. f_Init always goes out, but position, show, refresh
 * and hide are dropped until OnBannerInited sets the shared m_init flag. That callback also reads
 * the banner's height and resizes the background through mc_AdsBgAutoSize, so that field must be
 * assigned on the component. The other callbacks only log.
 */
using UnityEngine;

namespace Ralvoro.Admob.Banner
{
    public class Banner : BannerSend
    {
        #region FIELD
        public C_Ads_Bg_AutoSize mc_AdsBgAutoSize;
        #endregion FIELD

        #region METOD MAIN

        #region Main
        /// <summary>
        /// This flag is static, so it covers every Banner instance, and nothing sets it back to
        /// false.
        /// </summary>
        private static bool m_init = false;
        public static void f_Init(string _idBanner, int _bPos, float _offsetX, float _offsetY)
        {
            BannerSend.f_SentInit(_idBanner, _bPos, _offsetX, _offsetY);
        }
        /// <summary>
        /// _bPos is passed on as a plain int for the plugin to interpret.
        /// </summary>
        public static void f_Position(int _bPos, float _offsetX, float offsetY)
        {
            if (m_init)
            {
                BannerSend.f_SentOther("position", _bPos, _offsetX, offsetY);
            }
        }

        public static void f_Show()
        {
            if (m_init)
            {
                BannerSend.f_SentOther("show");
            }
        }

        public static void f_Refresh()
        {
            if (m_init)
            {
                BannerSend.f_SentOther("refresh");
            }
        }

        public static void f_Hide()
        {
            if (m_init)
            {
                BannerSend.f_SentOther("hide");
            }
        }
        #endregion Main

        #region CALLBACK
        public void OnBannerInited(string _response)
        {
            print(">>_Banner_OnBannerInited - " + _response);
            m_init = true;
            // A height of 0, which BannerSend returns off Android, makes the background use its
            // dpi-based scale.
            mc_AdsBgAutoSize.f_SetHeight_bg_for_ads(BannerSend.f_SentGetBannerHeight());
        }

        public void OnBannerLoaded(string _response)
        {
            print(">>_Banner_OnBannerLoaded - " + _response);
        }

        public void OnBannerFailedToLoad(string _response)
        {
            print(">>_Banner_FailedToLoad - " + _response);
        }

        public void OnBannerOpened(string _response)
        {
            print(">>_Banner_Opened - " + _response);
        }

        public void OnBannerLeftApplication(string _response)
        {
            print(">>_Banner_LeftApplication - " + _response);
        }

        public void OnBannerClosed(string _response)
        {
            print(">>_Banner_Closed - " + _response);
        }
        #endregion CALLBACK

        #endregion METOD MAIN
    }
}
