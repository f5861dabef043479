/*
 * Runs a spinning token pickup that destroys itself after 10 seconds. When the ninja wizard or the
 * polar bear touches it, it adds one to the saved token count and plays a pickup animation. During
 * the first second it eases toward a point 2.5 units above its start while spinning fast, then
 * drifts upward, and it shrinks throughout until it is destroyed at three seconds.
 */
using UnityEngine;

public class NinjaTokenScript : MonoBehaviour
{
	private Vector3 m_dest = new Vector3();

	private float m_timer;
	private float m_generalTimer;
	private bool m_isTaken;

	void Start()
	{
		m_isTaken = false;
		m_timer = 0;
		m_dest = transform.position + transform.up * 2.5f;
	}

	void FixedUpdate()
	{
		transform.Rotate(Vector3.up);

		m_generalTimer += Time.deltaTime;

		// The 10-second limit also counts time spent animating after pickup.
		if (m_generalTimer > 10)
			Destroy(gameObject);

		if (!m_isTaken)
			return;

		m_timer += Time.deltaTime;

		transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, Time.deltaTime);

		if (m_timer > 3)
		{
			Destroy(gameObject);
		}
		else if (m_timer > 1)
		{
			transform.Translate(Time.deltaTime * transform.up * 3);
		}
		else if (m_timer > 0)
		{
			// It closes 20% of the remaining gap on each fixed step, so the motion slows as it
			// nears the target.
			transform.position = Vector3.Lerp(transform.position, m_dest, 0.2f);
			transform.Rotate(Vector3.up * 30);
		}
	}

	void OnTriggerEnter(Collider p_col)
	{
		// This guard stops a second collision from counting the same token twice.
		if (m_isTaken)
			return;

		if (string.CompareOrdinal(p_col.name, "ninjawizard(Clone)") == 0
			|| string.CompareOrdinal(p_col.name, "polarbear(Clone)") == 0)
		{
			NinjaTokens.isTakenPlay = true;

			// The count is read, incremented and saved right away, so the pickup survives a
			// restart.
			PlayerPrefs.SetInt("NINJA_TOKENS", PlayerPrefs.GetInt("NINJA_TOKENS", 0) + 1);
			PlayerPrefs.Save();

			NinjaTokens.s_ninjaTokens = PlayerPrefs.GetInt("NINJA_TOKENS", 0);

			m_isTaken = true;
		}
	}
}
