using UnityEngine;
using System.Collections.Generic;

public class C_BaxAnimator : MonoBehaviour {

	public SpriteRenderer m_spRen;											//SpriteRenderer 
	public List<Sprite> ml_sprite;											//Спрайты 
	int m_indexCur = 0;																//Счетчик цикла отображения спрайтов 
	float m_timeStepCur =0;														//Таймер шага 
	float m_timeStep = 0.03f;														//Шаг 
	bool m_isBax = true;																//Флаг цикла 	
	
	void Start () {		
		// The list needs at least one sprite, shown at once.
		m_spRen.sprite = ml_sprite[m_indexCur];									//Первый цикл выполняем без переборов 
		m_indexCur++;			
	}
	
	//Update is called once per frame
	void Update () {
		if (m_isBax) {
			m_timeStepCur += Time.deltaTime;
			if (m_timeStepCur > m_timeStep) {
				// Reset to zero drops the overshoot, so frames are at least 0.03 s apart.
				m_timeStepCur =0;		
				m_spRen.sprite = ml_sprite[m_indexCur];
				m_indexCur ++;
				if (m_indexCur == ml_sprite.Count) {
					// Destroyed one step after the last sprite; updates stop here.
					Destroy (gameObject, m_timeStep);
					m_isBax = false;
				}
			}
		}
	}
}
