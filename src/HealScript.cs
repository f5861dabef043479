/*
 * Spins the object about y ever faster and destroys it after one second.
 */
using UnityEngine;

public class HealScript : MonoBehaviour {

	private float m_timer;
	
	void Start () 
	{
		m_timer = 0f;
		Destroy(gameObject, 1f);
	}
	void FixedUpdate () 
	{
		m_timer += Time.deltaTime;
		transform.Rotate(new Vector3(0f, m_timer, 0f));
	}
}
