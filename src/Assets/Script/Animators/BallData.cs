using UnityEngine;

/// <summary>
/// One rising ball, moved and removed by MovingUP through its id.
/// </summary>
public class BallData : MonoBehaviour {

	int m_idBall;																				//ID стекла 
	Transform m_trans;																	//Трансформ 
	float m_speed;																			//скорость 
	public bool m_isWiggle;																	//Флаг пересечения 
	float m_wiggleStep = 0;																	//Случайная функция на смещение для пересечений  
	float m_wiggle =0;																	//Случайная функция на смещение для пересечений  
	float m_wigglePhase =0;																//Случайная функция на смещение для пересечений 
	public Color m_color;							//Цвет 
	MovingUP mc_movingUP;																//Скрипт 
	
	//Создание шарика 
	public void f_CreateBall (MovingUP _movingUP, int _idBall,float _speed){
		mc_movingUP = _movingUP;
		m_idBall = _idBall;															//Запись ID шарика 
		m_trans = transform;														//трансформ 
		if (m_isWiggle) 	m_speed = _speed; 				//Скорость 
		else m_speed = _speed;															//Скорость 
		m_wiggle = Random.Range (0, 0.89f);
		m_wigglePhase = Random.Range(-1f,1f);
		// Sideways amplitude per frame; it is not scaled by deltaTime.
		m_wiggleStep = Random.Range (0.0034f,0.0089f);
	}
	
	//Движение вверх 
	public void f_movingUp (float _timeWiggle){
		// Sideways shift stays within plus or minus m_wiggleStep, e.g. step 0.005 with cosine 0.5
		// moves 0.0025; vertical speed is per second.
		if (m_isWiggle) m_trans.Translate (m_wiggleStep * Mathf.Cos (_timeWiggle+m_wigglePhase), Time.deltaTime * m_speed, 0);
		else m_trans.Translate (0, Time.deltaTime * m_speed, 0);
	}
	
	//Если оказался высоко - его нужно уничтожить 
	public bool f_IsDestroy (){
		// Only reports the ball; MovingUP removes it after its loop finishes.
		if (m_trans.localPosition.y > 7) return true;
		return false;
	}
	
	//Уничтожение   
	public void f_Destroy (){		
		Destroy (this.gameObject);
	}
	
	//Отдать ID 
	public int f_GetIdBall(){ return m_idBall;}
	
	//Получить позицию 
	public Vector3 f_Position(){ return m_trans.localPosition;}
	
	//Получить цвета 
	public Color f_Color (){ return m_color;}
	
	//Попадание на шарик бакса 
	void OnTriggerEnter (Collider col){
		// Any trigger contact counts as a pop; the burst point is moved 6 units toward negative z.
		mc_movingUP.m_countBallBaxx ++;
		mc_movingUP.f_DestroyBall (m_idBall,f_Position() + new Vector3(0,0,-6f),true);
	}
}
