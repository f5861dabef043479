/*
 * Leaves the intro for MainMenuScene after 87 seconds or at the first touch.
 */
using UnityEngine;

public class SkipIntroScript : MonoBehaviour
{
	private float m_timer;

	void Start()
	{
		m_timer = 0.0f;
	}

	void FixedUpdate()
	{
		m_timer += Time.deltaTime;
		if (m_timer > 87.0f)
			Application.LoadLevel("MainMenuScene");
		if (Input.touchCount > 0)
			Application.LoadLevel("MainMenuScene");
	}
}
