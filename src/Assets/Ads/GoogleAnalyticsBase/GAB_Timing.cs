/// <summary>
/// Captures a timing hit whose duration is the seconds since the previous GAB_Timing was built,
/// times 1000 and truncated: times 5.0 then 5.25 give 250 ms. The static m_timeInput then takes the
/// new time, and unlike GAB_Event no minimum is applied.
/// </summary>
public class GAB_Timing
{
    #region PUBLIC
    public enum Category { BuyTest, GoTo, GameScena}
    public string m_category;
    public string m_userTimingVarName;
    public int m_timeInMS;
    public string m_timingLabel;

    public GAB_Timing(Category _category, string _userTimingVarName, float _time, string _timingLabel)
    {
        m_category = _category.ToString();
        m_userTimingVarName = _userTimingVarName;
        m_timeInMS = (int)((_time - m_timeInput) * 1000);
        m_timingLabel = _timingLabel;
        m_timeInput = _time;
    }
    #endregion PUBLIC
    
    #region STATIC
    public static float m_timeInput = 0;
    #endregion STATIC
}
