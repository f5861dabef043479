/*
 * Plays the sleeping clip on the child "bear" each physics tick until NinjaTokens.s_bf is
 * positive. From then on it plays the eating clip. On the first such tick it also moves the bear
 * to a fixed local pose and attaches a food prefab as its child.
 */
using UnityEngine;

public class MenuBearScript : MonoBehaviour
{
	private Animation m_anim;
	/// <summary>
	/// Guards the one-time pose and food spawn. It is never reset, so if s_bf drops back to zero
	/// the bear sleeps with the food still attached.
	/// </summary>
	private bool m_isEatingInit;
	private Vector3 m_pos = new Vector3();
	private Vector3 m_eul = new Vector3();
	private Vector3 m_scale = new Vector3();

	void Start()
	{
		m_anim = transform.FindChild("bear").animation;
		m_isEatingInit = false;

		m_pos = new Vector3(-0.8857936f, -0.1115166f, 1.74129f);
		m_eul = new Vector3(0.3531867f, 133.4757f, 358.8036f);
		m_scale = new Vector3(0.4f, 0.4f, 0.4f);
	}

	void FixedUpdate()
	{
		if (NinjaTokens.s_bf > 0)
		{
			if (m_isEatingInit == false)
			{
				transform.localPosition = m_pos;
				transform.localEulerAngles = m_eul;
				transform.localScale = m_scale;

				var go = Instantiate(Resources.Load("prefabs/BearFoodPrefab")) as GameObject;
				go.transform.parent = transform;
				go.transform.localPosition = new Vector3(-0.2936298f, -0.6620221f, 1.142234f);
				go.transform.localEulerAngles = new Vector3(284.8174f, 41.72957f, 135.116f);
				go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				m_isEatingInit = true;
			}
			m_anim.Play("eating");
		}
		else
		{
			m_anim.Play("sleeping");
		}
	}
}
