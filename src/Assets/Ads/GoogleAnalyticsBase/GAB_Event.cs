/// <summary>
/// Builds an event hit whose category and action come from enum names or a free string, and whose
/// value is the whole seconds since the previous GAB_Event was created. All three constructors
/// share the static m_timeInput, so the gap is measured across every overload. The difference is
/// truncated to int and raised to 1 when zero or negative: times 10.0 then 12.7 give 2, and a
/// following 12.9 gives 1. Each constructor then stores its time as the new reference.
/// </summary>
public class GAB_Event
{
    #region PUBLIC
    public enum Category { Buy, GoTo, GameScena }
    public enum ActionGoTo { AssessGoogle, AssessGame, AssessSite, CrossProm }
    public enum ActionGS { Default, Fruits }

    public string m_category;
    public string m_action;
    public string m_label;
    public int m_value;

    public GAB_Event(Category _category, ActionGoTo _action, string _label, float _valueTime)
    {
        m_category = _category.ToString();
        m_action = _action.ToString();
        m_label = _label;
        m_value = (int)(_valueTime - m_timeInput);
        if (m_value <= 0)
        {
            m_value = 1;
        }
        m_timeInput = _valueTime;
    }

    public GAB_Event(Category _category, ActionGS _action, string _label, float _valueTime)
    {
        m_category = _category.ToString();
        m_action = _action.ToString();
        m_label = _label;
        m_value = (int)(_valueTime - m_timeInput);
        if (m_value <= 0)
        {
            m_value = 1;
        }
        m_timeInput = _valueTime;
    }

    public GAB_Event(Category _category, string _action, string _label, float _valueTime)
    {
        m_category = _category.ToString();
        m_action = _action;
        m_label = _label;
        m_value = (int)(_valueTime - m_timeInput);
        if (m_value <= 0)
        {
            m_value = 1;
        }
        m_timeInput = _valueTime;
    }
    #endregion PUBLIC

    #region STATIC
    public static float m_timeInput = 0;
    #endregion STATIC
}
