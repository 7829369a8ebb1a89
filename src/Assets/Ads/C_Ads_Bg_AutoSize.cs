/*
 * Sets this object's Y scale from a banner's pixel height, keeping X and Z scale as they are.
 */
using UnityEngine;

public class C_Ads_Bg_AutoSize : MonoBehaviour
{
    #region METOD_PUBLIC_ADS
    public void f_SetHeight_bg_for_ads(int _height)
    {
        if (_height > 0)
        {
            transform.localScale = new Vector3(transform.localScale.x, 1.08f * ((float)_height / Screen.height / 0.104166664f), transform.localScale.z);
        }
        else
        {
            // Zero or negative heights use Screen.dpi / 160 instead.
            transform.localScale = new Vector3(transform.localScale.x, Screen.dpi / 160f, transform.localScale.z);
        }
    }
    #endregion METOD_PUBLIC_ADS
}
