using UnityEngine;
using System.Collections.Generic;


//Передвижение шаров 
public class MovingUP : MonoBehaviour {
	
	public GameObject _butGoMenu;
	public List<GameObject> ml_balls = new List<GameObject> ();	 				//Шары 
	public List<Sprite> ml_bgSprite = new List<Sprite>();							//BG 
	int m_indexSelBgSprite = -1;																			//Текущий индекс 
	Dictionary<int, BallData> md_ball = new Dictionary<int, BallData>();			//Динамик запись шариков 
	int m_idBallCur = 1;																							//ID текущего шара - присваивается в реале везде 
	List<int> ml_destroys = new List<int>();																//Лист для удаления 
	const float m_minSpeed = 0.34f;																		//Мин. скорость появление 
	const float m_maxSpeed = 0.84f;																	//Макс. скорость появление
	const float m_minTimeRespaunt= 0.08f;														//Мин. время респауна 	 
	const float m_maxTimeRespaunt= 0.8f;															//Макс. время респауна 	 
	float m_timeRespaunt = 0;																				//Время выхода мяча  
	float m_maxX =0;																									//Предел выхода шаров 
	float m_TimeSky = 13f;																					//Время в цикле смены времени суток
	float m_TimeSky_Curr = 0;																				//Счетчик цикла смены времени суток 
	float m_vremya_dna = 2f;																				//Время перехода из дня в ночь 
	float m_vremya_curr=0;																					//Счетчик цикла смены времени Дня в ночь  
	public SpriteRenderer color_den;
	public SpriteRenderer color_noch;
	bool m_isDay = true;																						//Флаг необходимости смены дня и ночи 
	public MiniBall mc_miniBall;
	public ControlView mc_controlView;
	public AudioCtrl mc_audioCtrl;
	bool m_startBallUP = false;																		//Старт движения мячей 
	float m_timeWiggle = 0;																				//Время для функции колыхания шарика У 
	float m_ShowAdmob=0;																					//Время для отображения Admob 
	float m_timeExitStart=0;																			//Кнопка назад 
	int m_exit = 0;																										//Кнопка назад 
	[HideInInspector]
	public int m_countBallBaxx=0;																	//Счетчик лопнутых бачков 
	float m_TimeGames;
	Ray m_ray;
	RaycastHit m_hit;
	
	
	void Start () {
		// Spawn half-width: 89% of the right screen edge x at depth 1; balls spawn in [-m_maxX,
		// m_maxX].
		m_maxX = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height,1)).x*0.89f;	
		// Night layer starts fully transparent so the day layer shows first.
		color_noch.color = new Color (color_noch.color.r, color_noch.color.g, color_noch.color.b, 0);
	}
	
	void Update () {
		if (m_startBallUP){
			
			//Кнопка назад 
			if (Input.GetKeyDown (KeyCode.Escape)) {
				if (mc_controlView.me_selPage == Enums.SelPage.game) {
					mc_controlView.f_GoMenu ();
				}
				// First press opens a 0.89 s window; presses inside it count, the third returns to
				// the menu; a later press resets the count and shows the hint.
				if (m_exit == 0) {m_timeExitStart = Time.time; m_exit ++;}
				else {
					if (m_timeExitStart + 0.89f > Time.time) {
						m_exit ++;
						if (m_exit == 3) {mc_controlView.f_GoMenu ();}
					} else {
						m_exit = 0;
						ManagerGoogle.f_ToastShow ("Press 3 times to return to the menu");
					}
				}
			}
			
			//Респаун 
			m_timeRespaunt -= Time.deltaTime;
			if (m_timeRespaunt < 0) {
				GameObject _ball = Instantiate (ml_balls [Random.Range(0, ml_balls.Count)], new Vector3(Random.Range(-m_maxX, m_maxX),-1.55f,-2f), Quaternion.identity) as GameObject;
				_ball.transform.parent = mc_controlView.m_objGame.transform;
				BallData _comBallData = _ball.GetComponent<BallData>();
				_comBallData.f_CreateBall(this, m_idBallCur , Random.Range(m_minSpeed,m_maxSpeed));													//Присваеиваем шарику сгенерированный ID 
				// Ids only grow and are never reused, so Add never meets an existing key.
				md_ball.Add (m_idBallCur, _comBallData);																												//Вводим в динамику 
				m_idBallCur ++;																																								//Увеличиваем ID на 1 
				m_timeRespaunt = Random.Range (m_minTimeRespaunt,m_maxTimeRespaunt);														//Генерируем новое время пересоздание 
			}
			
			//Клики по объектам 
			if (Input.GetMouseButtonDown (0)) {
				m_ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (m_ray, out m_hit, 20)) {
					// Hits only count within 20 units of the camera.
					if (m_hit.collider.tag == "ball") f_DestroyBall (m_hit.collider.GetComponent<BallData>().f_GetIdBall(), Camera.main.ScreenToWorldPoint(Input.mousePosition), true);
				}
			}
			
			//Цикл смены дня и ночи 
			m_TimeSky_Curr +=Time.deltaTime;
			// After 13 s the layers cross-fade over 2 s.
			if (m_TimeSky_Curr > m_TimeSky) {
				if (m_isDay) {
					m_vremya_curr +=Time.deltaTime;
					// Example: at 0.5 s into the fade, day alpha is 0.75 and night alpha is 0.25.
					color_den.color = new Color (color_den.color.r, color_den.color.g, color_den.color.b, 1-m_vremya_curr/m_vremya_dna);
					color_noch.color = new Color (color_noch.color.r, color_noch.color.g, color_noch.color.b, m_vremya_curr/m_vremya_dna);
					if (m_vremya_curr> m_vremya_dna) {
						m_vremya_curr = 0; m_TimeSky_Curr =0;
						m_isDay = !m_isDay;
					}
				}	
				if (!m_isDay) {
					m_vremya_curr +=Time.deltaTime;
					color_den.color = new Color (color_den.color.r, color_den.color.g, color_den.color.b, m_vremya_curr/m_vremya_dna);
					color_noch.color = new Color (color_noch.color.r, color_noch.color.g, color_noch.color.b, 1-m_vremya_curr/m_vremya_dna);
					if (m_vremya_curr> m_vremya_dna) {
						m_vremya_curr = 0; m_TimeSky_Curr =0;
						m_isDay = !m_isDay;
					}
				}	
			}
			
			
			//Передвижение шаров вверх 
			if (m_startBallUP){
				m_timeWiggle = Time.time*1.89f;
				foreach (KeyValuePair<int, BallData> element in md_ball) {
					if (!element.Value.f_IsDestroy()) element.Value.f_movingUp(m_timeWiggle);
					else ml_destroys.Add (element.Key);													//Вносим в лист для удаления 
				}
				if (ml_destroys.Count > 0) {
					foreach (int idDel in ml_destroys) 	f_DestroyBall (idDel, Vector3.zero, false);
					ml_destroys.Clear ();
				}	
			}
		}
	}
	
	public void f_StartBallUP (bool _flag){
		m_ShowAdmob = Time.time;
		// Each pick only excludes the previous index, so day and night get different sprites;
		// ml_bgSprite needs at least two sprites or the loop never ends.
		GetNextBg (true);
		GetNextBg (false);
		m_startBallUP = _flag;
		if (_flag) {
			m_countBallBaxx = 0;
			m_TimeGames = Time.time;
		}
	}
	
	void GetNextBg (bool _isDay){
		int _ind=0;
		do {
			_ind = Random.Range(0, ml_bgSprite.Count);
		} while (_ind == m_indexSelBgSprite) ; 
		m_indexSelBgSprite = _ind;
		if (_isDay) 	color_den.sprite = ml_bgSprite [m_indexSelBgSprite];
		else color_noch.sprite = ml_bgSprite [m_indexSelBgSprite];
	}
	
	//Уничтожить шарик 
	public void f_DestroyBall (int _idBall, Vector3 _pointBax, bool _flagMiniBall){
		// The id must be in md_ball, or the lookup throws.
		if (_flagMiniBall) {
			mc_audioCtrl.BubbleBlow ();
			mc_miniBall.f_CreateMiniBall (_pointBax, md_ball[_idBall].f_Position(), md_ball[_idBall].f_Color());
		}
		// Position and color are read before the object is destroyed and its entry removed.
		md_ball [_idBall].f_Destroy ();							//Уничтожаем объект 
		md_ball.Remove (_idBall);										//Удаляем из памяти 
	}	
}
