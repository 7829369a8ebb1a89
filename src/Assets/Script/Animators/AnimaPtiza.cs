/*
 * Animates a spawned prize piece: Start gives its rigidbody a random upward impulse and schedules
 * destruction after 3.4 seconds, while Update steps through the sprite list on a timer.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimaPtiza : MonoBehaviour {

	public SpriteRenderer m_spRen;											//SpriteRenderer 
	public List<Sprite> ml_sprite;											//Спрайты 
	int m_indexCur = 0;																//Счетчик цикла отображения спрайтов 
	float m_timeStepCur =0;														//Таймер шага 
	float m_timeStep = 0.1f;															//Шаг 
	float m_timeDel =3.4f;																//Ипадает на экране столько
	
	void Start () {
		rigidbody.AddForce (Random.Range(-2.1f, 2.1f),Random.Range(3.4f, 5.5f),1 ,ForceMode.Impulse);
		Destroy (gameObject, m_timeDel);
	}
	
	void Update () {
		m_timeStepCur += Time.deltaTime;
		if (m_timeStepCur > m_timeStep) {
			m_timeStepCur =0;		
			m_spRen.sprite = ml_sprite[m_indexCur];
			m_indexCur ++;
			// Wraps to the first sprite so the frames loop; the list must hold at least one
			// sprite.
			if (m_indexCur == ml_sprite.Count) m_indexCur=0;			
		}
	}
}
