using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Sends Google Analytics Measurement Protocol hits as form posts. f_GoogleAnalyticsBase must run
/// first, because every send needs m_mono and the default fields.
/// </summary>
public static class GoogleAnalyticsBase
{
    #region FIELD
    [HideInInspector]
    public static bool m_isInit;

    static string m_idAppAnalitics = string.Empty;
    static string m_versionApp     = string.Empty;
    static string m_bundleIndentifier = string.Empty;
    static string m_appname        = string.Empty;
    static string m_mainScreen     = string.Empty;
    
    private const string key_ID_PLAYER_ANALITICKS = "ID_PLAYER_ANALITICKS";

    private static MonoBehaviour m_mono;                     // For coroutines
    private static readonly string m_googleURL = "http://www.google-analytics.com/collect";

    private static string m_deviceID;
    private static string m_deviceScreenResolution;
    private static string m_deviceViewportSize;
    private static string m_deviceUserLanguage;
    #endregion FIELD

    #region METOD
    public static void f_GoogleAnalyticsBase(string _idAppAnalitics, string _bundleMarket, MonoBehaviour _mono)
    {
        // Only the first call initialises. Later calls, even with another id or market, change
        // nothing and send no second session start.
        if (!m_isInit)
        {
            m_idAppAnalitics = _idAppAnalitics;
            m_bundleIndentifier = ManagerGoogle.f_GetAppPackage();
            // The package needs at least three dot-separated parts, or words[2] throws.
            // "com.ralvoro.balloons" gives an = "balloons" and main screen "ralvoro.balloons".
            string[] words = m_bundleIndentifier.Split('.');
            m_appname = words[2];
            m_mainScreen = words[1] + "." + words[2];          

            // For example "balloons_GooglePlay_1.0".
            m_versionApp = m_appname + "_"  + _bundleMarket + "_" + ManagerGoogle.f_GetAppVersion();
            m_mono = _mono;

            // Android-only calls with no platform check here, unlike BannerSend and InterSend.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject contentResolver = activity.Call<AndroidJavaObject>("getContentResolver");

            AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure");
            m_deviceID = secure.CallStatic<String>("getString", contentResolver, "android_id");

            // With no android_id, a made-up id is kept in PlayerPrefs, so every later launch on
            // the device reports the same cid.
            if (m_deviceID.Length == 0)
            {
                if (!PlayerPrefs.HasKey(key_ID_PLAYER_ANALITICKS))
                {
                    // Mixes time and a random number, then keeps only the string's hash, so the id
                    // is "rnd." plus an int.
                    string rndID = (Time.time * 1000).ToString() + new System.Random().Next();
                    m_deviceID = "rnd." + rndID.GetHashCode();
                    PlayerPrefs.SetString(key_ID_PLAYER_ANALITICKS, m_deviceID);
                }
                else
                {
                    m_deviceID = PlayerPrefs.GetString(key_ID_PLAYER_ANALITICKS);
                }
            }

            // sr is the game's window size in pixels. vp is the display's current resolution.
            m_deviceScreenResolution = Screen.width + "x" + Screen.height;
            m_deviceViewportSize = Screen.currentResolution.width + "x" + Screen.currentResolution.height;
            m_deviceUserLanguage = Application.systemLanguage.ToString();

            // Set before the session start hit, which already relies on m_mono and the device
            // fields above.
            m_isInit = true;
            f_Track_Session(true);
        }
    }

    /// <summary>
    /// Every hit begins with these eight fields in this order. The tests read the first eight keys
    /// and expect exactly this sequence.
    /// </summary>
    static void AddDefaultFields(ref WWWForm _params)
    {
        // Protocol version, always 1.
        _params.AddField("v", 1);
        _params.AddField("tid", m_idAppAnalitics);
        _params.AddField("cid", m_deviceID);
        _params.AddField("an", m_appname);
        _params.AddField("av", m_versionApp);
        _params.AddField("sr", m_deviceScreenResolution);
        _params.AddField("vp", m_deviceViewportSize);
        _params.AddField("ul", m_deviceUserLanguage);
    }
    #endregion METOD

    #region METOD_FOR_SENT
    /// <summary>
    /// Сессия - начало запуска, конец приложения
    /// Сессии не помечают, но могут использоваться для расчета сеансов, метрик количества сеансов и показателей отказов.
    /// </summary>
    public static void f_Track_Session(bool _session)
    {
        WWWForm postParams = new WWWForm();
        AddDefaultFields(ref postParams);

        // true sends sc=start, false sends sc=end. Neither adds a t field.
        if (_session)
        {
            postParams.AddField("sc", "start");
        }
        else
        {
            postParams.AddField("sc", "end");
        }

        MakeRequest(postParams);
    }

    /// <summary>
    ///  При запске приложения, просмотр главного экрана
    ///  Просмотр экрана лучше всего отслеживать во время направления.
    /// </summary>
    public static void f_Track_ScreenMain()
    {
        WWWForm postParams = new WWWForm();
        AddDefaultFields(ref postParams);
        postParams.AddField("t", "appview");
        // Screen names are prefixed with the app name, as in f_Track_ScreenCur.
        postParams.AddField("cd",  m_appname + "." + GAB.AppScreens.Default);
        MakeRequest(postParams);
    }

    /// <summary>
    ///  When using application on any local screen
    ///  Просмотр экрана лучше всего отслеживать во время направления.
    /// </summary>
    public static void f_Track_ScreenCur(string _localScreen)
    {
        WWWForm postParams = new WWWForm();
        AddDefaultFields(ref postParams);
        postParams.AddField("t", "appview");
        postParams.AddField("cd", m_appname + "." + _localScreen);
        MakeRequest(postParams);
    }

    /// <summary>
    ///  Событие - любое изменением состояния программы
    ///  Ложить не чаще нескольких секунд и не чаще лимитов в GA
    /// </summary>
    public static void f_Track_Event(string _category, string _action, string _label, int _value)
    {
        WWWForm postParams = new WWWForm();
        AddDefaultFields(ref postParams);
        postParams.AddField("t", "event");
        postParams.AddField("ec", _category);
        postParams.AddField("ea", _action);
        postParams.AddField("el", _label);
        // ev is an int here. Callers round before this point.
        postParams.AddField("ev", _value); // value
        MakeRequest(postParams);
    }

    /// <summary>
    ///  Событие - любое изменением состояния программы
    /// </summary>
    public static void f_Track_Timing(string _category, string _userTimingVarName, int _timeInMS, string _timingLabel)
    {
        WWWForm postParams = new WWWForm();
        AddDefaultFields(ref postParams);
        postParams.AddField("t", "timing");
        postParams.AddField("utc", _category);
        postParams.AddField("utv", _userTimingVarName);
        // utt is sent in milliseconds.
        postParams.AddField("utt", _timeInMS);
        postParams.AddField("utl", _timingLabel);
        MakeRequest(postParams);
    }

    /// <summary>
    ///  Purchase - покупка
    ///  Отслеживание транзакций используется для отправки данных о транзакциях в Google Analytics.
    ///  Между отслеживанием транзакций и отслеживанием пунктов должно быть 1:1. Это отношение означает, что за одну транзакцию можно отправить несколько пунктов, но пункты не могут быть отправлены без связанной транзакции.
    /// </summary>
    public static void f_Track_Transaction(string _transactionId, string _affiliation, string _revenue, string _tax, string _shipping, string _currencyCode)
    {
        WWWForm postParams = new WWWForm();
        AddDefaultFields(ref postParams);
        postParams.AddField("t", "transaction");
        postParams.AddField("ti", _transactionId);
        postParams.AddField("ta", _affiliation);
        // Money values go out as the strings given. Nothing here parses or checks them.
        postParams.AddField("tr", _revenue);
        postParams.AddField("tt", _tax);
        postParams.AddField("ts", _shipping);
        postParams.AddField("cu", _currencyCode);
        MakeRequest(postParams);
    }

    /// <summary>
    /// Элемент - покупка
    /// Элемент стоит для элемента, включенного в транзакцию. Элемент представляет единицу хранения на складе.
    /// Например, транзакция, представляющая розничную продажу, может включать единицу, представляющую каждый отдельный продукт, проданный как часть заказа.
    /// Между отслеживанием транзакций и отслеживанием пунктов должно быть 1:1. Это отношение означает, что за одну транзакцию можно отправить несколько пунктов, но пункты не могут быть отправлены без связанной транзакции.
    /// </summary>
    public static void f_Track_Item(string _transactionId, string _name, string _sku, string _category, string _price, string _quantity, string _currencyCode)
    {
        WWWForm postParams = new WWWForm();
        AddDefaultFields(ref postParams);
        postParams.AddField("t", "item");
        postParams.AddField("ti", _transactionId);
        postParams.AddField("in", _name);
        postParams.AddField("ic", _sku);
        postParams.AddField("iv", _category);
        postParams.AddField("ip", _price);
        postParams.AddField("iq", _quantity);
        postParams.AddField("cu", _currencyCode);
        MakeRequest(postParams);
    }
    #endregion METOD_FOR_SENT
    #region INTERNAL_METHODS
    // Send post request using Unity www class
    // Because www is asynchroneus we also use coroutine have
    // access to the mono behavior functionality
    private static void MakeRequest(WWWForm _params)
    {
        // Before f_GoogleAnalyticsBase has run, m_mono is null and this throws.
        WWW w = new WWW(m_googleURL, _params);
        m_mono.StartCoroutine(WaitForRequest(w));
    }

    // Wait for request response
    static IEnumerator WaitForRequest(WWW www)
    {
        // A failed hit is only logged. It is neither retried nor queued.
        yield return www;

        // Test if any error occured
        if (www.error != null)
        {
            Debug.Log("WWW Error: " + www.error);
        }
    }
    #endregion INTERNAL_METHODS
}
