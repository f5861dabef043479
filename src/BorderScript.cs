/*
 * Destroys whatever object collides with this border or enters its trigger.
 */
using UnityEngine;

public class BorderScript : MonoBehaviour {
	private void OnCollisionEnter(Collision p_col) {
		Destroy(p_col.gameObject);
	}
	private void OnTriggerEnter(Collider p_col) {
		Destroy(p_col.gameObject);
	}
}
