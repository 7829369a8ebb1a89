/*
 * Flings a burst fragment with a random impulse and destroys it 1.3 seconds later.
 */
using UnityEngine;

public class DestoyMiniBall : MonoBehaviour {

	float m_timeDel= 1.3f;
	
	void Start () {
		rigidbody.AddForce (Random.Range(-3f, 8f), Random.Range(4.4f, 13f), 1, ForceMode.Impulse);
		Destroy (gameObject, m_timeDel);
	}
}
