/*
 * A collectible scroll that ends the level. It spins in place until the player's object touches
 * it, then declares a win, starts the victory sequence and adds ten charges of one spell to saved
 * PlayerPrefs. After pickup, FixedUpdate shrinks it while it lifts toward a point 2.5 units above
 * its start for one second, then moves it upward until three seconds have passed.
 */
using UnityEngine;

public class ScrollScript : MonoBehaviour
{
	public const int TYPE_FIRE = 0;
	public const int TYPE_ICE = 1;
	public const int TYPE_LIGHTNING = 2;
	public const int TYPE_WIND = 3;
	public const int TYPE_HEAL = 4;
	public const int TYPE_SWORD = 5;


	public int type;
	/// <summary>
	/// Static, so shared by every scroll; each scroll's Start clears both flags.
	/// </summary>
	public static bool s_isScrollPlay = false; 
	public static bool s_isPickedUp;
	private float m_timer;
	private bool m_isTaken;
	private Vector3 m_dest;

	private void Start()
	{
		s_isPickedUp = false;
        s_isScrollPlay = false;
		m_isTaken = false;
		m_timer = 0f;
		// Rise target, fixed at spawn along the scroll's own up axis.
		m_dest = transform.position + transform.up * 2.5f;
	}

	private void FixedUpdate()
	{
		transform.Rotate(Vector3.up);
		if (m_isTaken == true)
		{
			m_timer += Time.deltaTime;
			// Scale moves a fixed fraction of the way to zero each step, so it shrinks smoothly
			// without reaching zero exactly.
			transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, Time.deltaTime);
			if (m_timer <= 1f && m_timer > 0f)
			{
				transform.position = Vector3.Lerp(transform.position, m_dest, 0.2f);
				transform.Rotate(Vector3.up * 30f);
			}
			else if (m_timer <=  3f && m_timer > 1f)
			{
				transform.Translate(Time.deltaTime * transform.up * 3f);
			}
		}
	}

	void OnTriggerEnter( Collider p_col )
	{
		// Pickup happens once; later contacts are ignored.
		if (m_isTaken == true)
			return;
		
		// Matches the instantiated player object by name, not by tag or component.
		if (string.CompareOrdinal( p_col.name, "ninjawizard(Clone)") == 0)
		{
            NinjaWizardStats.state = NinjaWizardStats.STATE_WIN;  // winning 
			NinjaWizardStats nws = p_col.GetComponent<NinjaWizardStats>();
			StartCoroutine(nws.PlayVictory());
			m_isTaken = true;
            s_isScrollPlay = true;
			s_isPickedUp = true;
			// GetInt returns 0 for a missing key, so a first pickup stores 10. An unknown type
			// still wins the level but stores nothing.
			switch(type)
			{
			case TYPE_FIRE:
				PlayerPrefs.SetInt("IS_FIRE_PURCHASED", 1);
				PlayerPrefs.SetInt("FIRE_NUM", PlayerPrefs.GetInt("FIRE_NUM") + 10);
				PlayerPrefs.Save();
				break;
			case TYPE_ICE:
				PlayerPrefs.SetInt("IS_ICE_PURCHASED", 1);
				PlayerPrefs.SetInt("ICE_NUM", PlayerPrefs.GetInt("ICE_NUM") + 10);
				PlayerPrefs.Save();
				break;
			case TYPE_LIGHTNING:
				PlayerPrefs.SetInt("IS_LIGHTNING_PURCHASED", 1);
				PlayerPrefs.SetInt("LIGHTNING_NUM", PlayerPrefs.GetInt("LIGHTNING_NUM") + 10);
				PlayerPrefs.Save();
				break;
			case TYPE_WIND:
				PlayerPrefs.SetInt("IS_WIND_PURCHASED", 1);
				PlayerPrefs.SetInt("WIND_NUM", PlayerPrefs.GetInt("WIND_NUM") + 10);
				PlayerPrefs.Save();
				break;
			case TYPE_HEAL:
				PlayerPrefs.SetInt("IS_HEAL_PURCHASED", 1);
				PlayerPrefs.SetInt("HEAL_NUM", PlayerPrefs.GetInt("HEAL_NUM") + 10);
				PlayerPrefs.Save();
				break;
			case TYPE_SWORD:
				PlayerPrefs.SetInt("IS_SWORD_PURCHASED", 1);
				PlayerPrefs.SetInt("SWORD_NUM", PlayerPrefs.GetInt("SWORD_NUM") + 10);
				PlayerPrefs.Save();
				break;
			}
			
		}
	}

}
