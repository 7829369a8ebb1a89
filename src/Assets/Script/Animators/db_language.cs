/*
 * Picks the localized title sprite for the menu from the device's system language; ControlView
 * calls f_SetNameApp once in its Start.
 */
using UnityEngine;

public class db_language : MonoBehaviour {

	/// <summary>
	/// Renderer whose sprite is swapped; an unassigned sprite field leaves that language with no
	/// logo.
	/// </summary>
	public SpriteRenderer m_spRen_nameApp;
	public Sprite m_nameApp_ru ;							//ru
	public Sprite m_nameApp_en ;							//en
	public Sprite m_nameApp_kit ;							//ki
	public Sprite m_nameApp_ger ;
	public Sprite m_nameApp_arab ;
	public Sprite m_nameApp_rum ;
	public Sprite m_nameApp_bol ;
	public Sprite m_nameApp_pol ;
	public Sprite m_nameApp_grek ;
	public Sprite m_nameApp_yap ;
	public Sprite m_nameApp_port ;
	public Sprite m_nameApp_ital ;
	public Sprite m_nameApp_isp ;
	public Sprite m_nameApp_gol ;
	
	public void f_SetNameApp (){
		//Logo
		SystemLanguage _langApp = Application.systemLanguage;

		#region RU
		
		// Thirteen languages map to their own sprites, with Chinese using m_nameApp_kit; any other
		// language, English and Unknown included, falls back to m_nameApp_en.
		if (_langApp == SystemLanguage.Russian)m_spRen_nameApp.sprite = m_nameApp_ru;									
		else if (_langApp == SystemLanguage.Chinese) m_spRen_nameApp.sprite = m_nameApp_kit;
		else if (_langApp == SystemLanguage.German)m_spRen_nameApp.sprite = m_nameApp_ger;
		else if (_langApp == SystemLanguage.Arabic)m_spRen_nameApp.sprite = m_nameApp_arab;
		else if (_langApp == SystemLanguage.Romanian)m_spRen_nameApp.sprite = m_nameApp_rum;
		else if (_langApp == SystemLanguage.Bulgarian)m_spRen_nameApp.sprite = m_nameApp_bol;
		else if (_langApp == SystemLanguage.Polish)m_spRen_nameApp.sprite = m_nameApp_pol;
		else if (_langApp == SystemLanguage.Greek)m_spRen_nameApp.sprite = m_nameApp_grek;
		else if (_langApp == SystemLanguage.Japanese)m_spRen_nameApp.sprite = m_nameApp_yap;
		else if (_langApp == SystemLanguage.Portuguese)m_spRen_nameApp.sprite = m_nameApp_port;
		else if (_langApp == SystemLanguage.Italian)m_spRen_nameApp.sprite = m_nameApp_ital;
		else if (_langApp == SystemLanguage.Spanish)m_spRen_nameApp.sprite = m_nameApp_isp;
		else if (_langApp == SystemLanguage.Dutch)m_spRen_nameApp.sprite = m_nameApp_gol;
		else m_spRen_nameApp.sprite = m_nameApp_en;
		
		#endregion	
	}
}
