/*
 * Builds the burst effect for a popped bubble: one randomly rotated splash at _pointBax pushed 5
 * units back in z, then ten random fragments near _vecPos tinted with the given color and parented
 * under the game object, then a chance of a prize.
 */
using UnityEngine;
using System.Collections.Generic;


public class MiniBall : MonoBehaviour {

	public List<GameObject> ml_obj;						//Пузыри( включая призы )
	public GameObject _BaxOR;
	public ControlView mc_controlView;
	public ControlAnimator mc_ContAnimator;
	
	public void f_CreateMiniBall (Vector3 _pointBax, Vector3 _vecPos, Color32 _color){
		Instantiate (_BaxOR, _pointBax+ new Vector3(0,0,5f), Quaternion.Euler (0,0,Random.Range(0,360)));		
		for (int i=0; i<10; i++) {
			GameObject _ball = Instantiate (ml_obj [Random.Range(0, ml_obj.Count)], _vecPos + new Vector3(Random.Range(0.1f, 0.5f),Random.Range(0.1f, 0.5f),-2f), Quaternion.identity) as GameObject;
			_ball.transform.parent = mc_controlView.m_objGame.transform;
			_ball.GetComponent <SpriteRenderer>().color = _color;
			_ball.transform.Rotate (new Vector3(0,0,Random.Range(0,360)));
		}
		mc_ContAnimator.f_CreatePriza (_vecPos);
	}
}
