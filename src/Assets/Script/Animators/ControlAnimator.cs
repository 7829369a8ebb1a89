/*
 * Spawns a random prize at a burst point with a 13% chance (Random.Range(0,100) gives 0–99, so
 * 0–12 pass), parents it under the game object and plays a prize sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlAnimator : MonoBehaviour {

	public ControlView mc_controlView;
	public List<GameObject> ml_objPtiza;						//Пуляющие шарики 
	
	//Создаем ptiza
	public void f_CreatePriza (Vector3 _vecPos){
		if (Random.Range (0, 100) <13) {
			GameObject _ball = Instantiate (ml_objPtiza [Random.Range(0, ml_objPtiza.Count)], _vecPos + new Vector3(0,0,-2f), Quaternion.identity) as GameObject;
			_ball.transform.parent = mc_controlView.m_objGame.transform;
			mc_controlView.mc_audio.f_Play_Prize();
		}
	}
}
