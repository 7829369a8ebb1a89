/*
 * Snaps an object to one screen edge in world space: the bottom-left and top-right screen corners
 * are converted through the main camera, and only the coordinate for the chosen edge is replaced.
 * It runs in Start and again once each time m_autoMovePosition is set, which Update clears.
 */
using UnityEngine;

public class AutoPadding : MonoBehaviour {

	public enum Position { none, left, right, top, down};
	public bool m_autoMovePosition;											//Авто позиция 
	public Position m_position;													//Положение 
	Transform m_trans;																	//Трансформ 
	
	void Start () {
		m_trans = transform;
		
		
		AutoPosition();
	}
	
	//Авто позиция 
	void AutoPosition () {
		Vector3 vecMenNew = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0));
		Vector3 vecMaxNew = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
		
		// With none, no branch matches and the position stays as placed.
		if (m_position == Position.top) m_trans.position = new Vector3 (m_trans.position.x, vecMaxNew.y , m_trans.position.z);
		if (m_position == Position.right) m_trans.position = new Vector3 (vecMaxNew.x, m_trans.position.y, m_trans.position.z);
		if (m_position == Position.down) m_trans.position = new Vector3 (m_trans.position.x, vecMenNew.y , m_trans.position.z);
		if (m_position == Position.left) m_trans.position = new Vector3 (vecMenNew.x, m_trans.position.y, m_trans.position.z);
	}
	
	void Update () {
		if (m_autoMovePosition) {
			AutoPosition ();
			m_autoMovePosition = false;
		}		
	}	
}
