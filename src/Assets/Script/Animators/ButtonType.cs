/*
 * Gives a button a press pulse and reports its type: f_StartScale, called from ControlView's click
 * handler, starts a shrink toward 0.92 followed by a grow back to 1, both in steps of 0.01 per
 * frame.
 */
using UnityEngine;

public class ButtonType : MonoBehaviour {

	public Enums.ButType m_butType;														//тип кнопки 
	Transform m_trans;																	//трансформ 
	bool m_isDown = false;																//Флаг нажатия 
	bool m_isScale = true;																//Жаться или разжиматься 
	float m_step = 0.01f;																	//Шаг сжатия 
	float m_minScale = 0.92f;															//Минимальный скейл 
	
	void Start () {
		m_trans = transform;
	}
	
	void Update () {
		if (m_isDown) {
			if (m_trans.localScale.x > m_minScale && m_isScale) m_trans.localScale = new Vector3 (m_trans.localScale.x - m_step, m_trans.localScale.y - m_step, 1);
			else if (m_trans.localScale.x < m_minScale && m_isScale) m_isScale = false;
			if (m_trans.localScale.x < 1f && !m_isScale) m_trans.localScale = new Vector3 (m_trans.localScale.x + m_step, m_trans.localScale.y + m_step, 1);
			else if (m_trans.localScale.x >= 1f && !m_isScale) m_isDown = false;
		}
	}	
	
	//Старт эффекта 
	public Enums.ButType f_StartScale (){
		m_isScale = true; m_isDown = true;
		return m_butType;																						//Определяем тип кнопки 
	}
}
