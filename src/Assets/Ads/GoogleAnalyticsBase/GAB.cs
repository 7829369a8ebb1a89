/*
 * Static front end for analytics hits: it unpacks the GAB_Event, GAB_Timing, GAB_Transaction and
 * GAB_Item holders into plain arguments for GoogleAnalyticsBase. GoogleAnalyticsBase posts each
 * hit through a coroutine on the MonoBehaviour handed to f_Init. So f_Init has to run before any
 * tracking call, and it also sends the session-start hit.
 */
using UnityEngine;

public class GAB : MonoBehaviour
{
    #region FIELD
    public enum AppScreens { Default, Game}
    public static string m_idAppAnalitics = "UA-00000000-0";
    #endregion FIELD

    #region METOD
    /// <summary>
    /// Only the first call takes effect, because GoogleAnalyticsBase ignores later ones; a second
    /// ID or market string is dropped.
    /// </summary>
    public void f_Init(string _idAppAnalitics, string _fromInstall)
    {
        GoogleAnalyticsBase.f_GoogleAnalyticsBase(_idAppAnalitics, _fromInstall, this);
    }

    public static void f_Track_SessionStop()
    {
        GoogleAnalyticsBase.f_Track_Session(false);
    }

    public static void f_Track_ScreenMain()
    {
        GoogleAnalyticsBase.f_Track_ScreenMain();
    }

    public static void f_Track_Event(GAB_Event _gabEvent)
    {
        GoogleAnalyticsBase.f_Track_Event(_gabEvent.m_category, _gabEvent.m_action, _gabEvent.m_label, _gabEvent.m_value);
    }

    public static void f_Track_Timing(GAB_Timing _gabTiming)
    {
        GoogleAnalyticsBase.f_Track_Timing(_gabTiming.m_category, _gabTiming.m_userTimingVarName, _gabTiming.m_timeInMS, _gabTiming.m_timingLabel);
    }

    public static void f_Track_Purchase(GAB_Purchase _gabPurchase)
    {
        // The transaction goes out before its item, since items are meant to follow their
        // transaction.
        f_Track_Transaction(_gabPurchase.m_transaction);
        f_Track_Item(_gabPurchase.m_item);
    }

    public static void f_Track_Transaction(GAB_Transaction _gabTransaction)
    {
        GoogleAnalyticsBase.f_Track_Transaction(_gabTransaction.m_transactionId, _gabTransaction.m_affiliation, _gabTransaction.m_revenue, _gabTransaction.m_tax, _gabTransaction.m_shipping, _gabTransaction.m_currencyCode);
    }


    public static void f_Track_Item(GAB_Item _gabItem)
    {
        GoogleAnalyticsBase.f_Track_Item(_gabItem.m_transactionId, _gabItem.m_name, _gabItem.m_sku, _gabItem.m_category, _gabItem.m_price, _gabItem.m_quantity, _gabItem.m_currencyCode);
    }
    #endregion METOD
}
