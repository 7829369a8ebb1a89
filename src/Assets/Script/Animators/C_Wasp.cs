/*
 * Drives a wasp across the screen during play. f_StartWasp, called when the game page opens,
 * clears any run and after a random 0–8 s delay starts a coroutine. The coroutine places the wasp
 * at the left edge at a random height, waits, then moves it toward x = -m_pos.x while bobbing it.
 * On arrival it hides the wasp and calls f_StartWasp again 3–8 s later. Update loops the sprites
 * independently.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_Wasp : MonoBehaviour {

	public GameObject _objWasp;
	public SpriteRenderer m_spRen;											//SpriteRenderer 
	public List<Sprite> ml_sprite;											//Спрайты 
	public ControlView mc_ControlView;
	Transform m_trans;
	int m_indexCur = 0;																//Счетчик цикла отображения спрайтов 
	float m_timeStepCur =0;														//Таймер шага 
	Vector3 m_pos;
	float m_timeStep = 0.1f;															//Шаг 		
	
	void Start () {		
		m_pos = Camera.main.ScreenToWorldPoint (Vector3.zero);
		m_trans = _objWasp.transform;
	}
	
	void Update () {		
		m_timeStepCur += Time.deltaTime;
		if (m_timeStepCur > m_timeStep) {
			m_timeStepCur =0;		
			m_spRen.sprite = ml_sprite[m_indexCur];
			m_indexCur ++;
			if (m_indexCur == ml_sprite.Count) m_indexCur=0;			
		}
	}
	
	public void f_StartWasp (){
		if (mc_ControlView.me_selPage == Enums.SelPage.game) {
			f_StopWasp ();
			Invoke ("WaspMoving", Random.Range(0,8f));			
		}
	}
	
	public void f_StopWasp (){
		mc_ControlView.mc_audio.f_Play_Wasp (false);
		_objWasp.SetActive (false);
		StopCoroutine ("WaspMoving2");
	}
	
	void WaspMoving (){
		StartCoroutine ("WaspMoving2");
	}
	
	IEnumerator WaspMoving2 () {
		_objWasp.SetActive (true);
		mc_ControlView.mc_audio.f_Play_Wasp (true);
		float _step = 0;
		float _speed = Random.Range (2.1f, 4.4f);
		// Range runs from half a unit above the bottom to three quarters of its mirror: with the
		// bottom at y = -5, heights fall between -4.5 and 3.75.
		float _posY = Random.Range (m_pos.y+0.5f, m_pos.y*-0.75f);
		m_trans.localPosition = new Vector3 (m_pos.x, _posY, m_trans.localPosition.z);
		yield return new WaitForSeconds (Random.Range (0.55f, 2.1f));
		while (m_trans.localPosition.x < -m_pos.x) {
			_step += Time.deltaTime;			
			// Moves at 4.4 units per second while y swings ±0.5 around _posY.
			m_trans.localPosition = new Vector3 (Mathf.MoveTowards(m_trans.localPosition.x, -m_pos.x, Time.deltaTime * 4.4f), _posY + 0.5f * Mathf.Cos (_step*3f), m_trans.localPosition.z);
			yield return null;
		}
		_objWasp.SetActive (false);
		mc_ControlView.mc_audio.f_Play_Wasp (false);
		Invoke ("f_StartWasp", Random.Range(3f, 8f));
	}
}
