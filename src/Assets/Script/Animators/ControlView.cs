/*
 * Coordinates the menu and game pages. Each left click is raycast up to 20 units; a hit on a
 * collider tagged "but" triggers that ButtonType's press pulse and dispatches on the type it
 * returns. play waits one second, then GoGame swaps to the game page and starts MovingUP and the
 * wasp. f_GoMenu reverses this and may show an interstitial. Escape on the menu page counts quick
 * presses toward quitting.
 */
using UnityEngine;

public class ControlView : MonoBehaviour {

	public AudioCtrl mc_audio;
	public MovingUP mc_movingUP;
	public db_language mc_dbLanguege;
	public C_Wasp mc_wasp;
	public GameObject But_Admob_obj, _objExit, _objRalvoroApp, mh_objBut;
	public SpriteRenderer Img_sound;														//Спрайт кнопки вуключения звука 
	public Sprite img_music_on, img_music_off;									//Спрайт кнопки вуключения музыки 
	public GameObject m_objMenu, m_objGame;	
	[HideInInspector]
	public Enums.SelPage me_selPage;
	float m_timeExitStart=0;
	int m_exit = 0;
	Ray m_ray;
	RaycastHit m_hit;
	float m_timeAdsShow =0;																//Показ рекламы
	
	void Start () {	
		mc_dbLanguege.f_SetNameApp ();
		me_selPage = Enums.SelPage.menu;		
	}
	
	
	void Update () {
		
		//Клики по объектам 
		if (Input.GetMouseButtonDown (0)) {
			m_ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (m_ray, out m_hit, 20)) {
				if (m_hit.collider.tag == "but") 
					ClickButtons (m_hit.collider.GetComponent<ButtonType> ().f_StartScale ());
			}
		}
		
		//Кнопка назад 
		if (Input.GetKeyDown (KeyCode.Escape)) 
		if (me_selPage == Enums.SelPage.menu) {		
			// The first press starts the window, and each later press within 0.89 s of that first
			// one counts, so three presses inside 0.89 s quit. A slower press resets the count to
			// 0 and shows a toast, so the next press starts over.
			if (m_exit == 0) {m_timeExitStart = Time.time; m_exit ++;}
			else {
				if (m_timeExitStart + 0.89f > Time.time) {
					m_exit ++;
					if (m_exit == 3) {
						GAB.f_Track_SessionStop();                  	//Сбор данных 
						Application.Quit ();										//Выходим 
					}
				} else {
					m_exit = 0;
					ManagerGoogle.f_ToastShow ("Tap 3 times to return on home screen");
				}
			}
		}
	}
	
	//Клики по объектам 
	void ClickButtons(Enums.ButType _butType){
		if (_butType == Enums.ButType.play) {
			mc_audio.f_Play_GoGame();			
			Invoke ("GoGame", 1);										//Выполнем с задержкой 		
		} 
		else if (_butType == Enums.ButType.goMenu) f_GoMenu();
		else if (_butType == Enums.ButType.music) {
			mc_audio.f_Play_ButClick();
			f_SetStatusImageMusic (mc_audio.SwitchSound());
		}
		else if (_butType == Enums.ButType.rate) {
			mc_audio.f_Play_ButClick();
			ManagerGoogle.f_AssessYourGoogle();				
		}
		else if (_butType == Enums.ButType.ralvoroApp) {
			mc_audio.f_Play_ButClick();
			ManagerGoogle.f_AssessYourSite();				
		}
		else if (_butType == Enums.ButType.admob) {
			mc_audio.f_Play_ButClick();
			ManagerGoogle.f_BillingPurchase ("admob");		
		}
	}

	//Куплена очистка
	public void f_Buy_Admob (){
		ManagerGoogle.f_BannerHide ();
		PlayerPrefs.SetInt ("admob", 0); 
		But_Admob_obj.gameObject.SetActive (false);
	}
	
	//Картинка музыки/звука 
	public void f_SetStatusImageMusic (bool _flag){
		if (_flag) 	Img_sound.sprite = img_music_on; else Img_sound.sprite = img_music_off;
	}

	void GoGame (){
		GAB.f_Track_ScreenMain();
		m_objMenu.SetActive (false);
		m_objGame.SetActive (true);
		mc_movingUP.f_StartBallUP (true);
		me_selPage = Enums.SelPage.game;
		mc_wasp.f_StartWasp ();
	}
	
	public void f_GoMenu (){
	print ("test");
		f_isInterShow ();
		mc_movingUP.f_StartBallUP (false);
		me_selPage = Enums.SelPage.menu;
		m_objMenu.SetActive (true);
		m_objGame.SetActive (false);
		mc_wasp.f_StopWasp ();
	}
	
	void f_isInterShow (){
		// Limits interstitials to one per 34 s: returning to the menu at 10 s shows one and blocks
		// more until 44 s. The first call shows one, since the field starts at 0.
		if (m_timeAdsShow < Time.time) {
			m_timeAdsShow = Time.time + 34;
			ManagerGoogle.f_InterShow ();
		}
	}	
}
