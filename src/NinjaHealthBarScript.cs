/*
 * Draws the ninja's health bar as an empty frame with a fill texture over it, and both start in
 * the same screen-relative rectangle. Start takes the life value at that moment as the maximum.
 * FixedUpdate shrinks the fill in proportion to the current life, but only when life changes.
 * OnGUI draws the bar only after a short delay of active play, and it restarts that delay during
 * cutscenes, death, a win or a pause.
 */
using UnityEngine;

public class NinjaHealthBarScript : MonoBehaviour 
{
	// Health bar gfxs
	private Texture2D m_barTexture;
	private Texture2D m_healthTexture;
	
	// Cashed cals
	private Rect m_barRect = new Rect();
	private Rect m_healthRect = new Rect();
	
	private float m_hWidth;
	
	// Values helpers
	private int m_prevLife;
	private int m_life;
	private int m_maxLife;
	
	// Text drawing helper
	private float m_duration;
	
	void Start()
	{
		m_barTexture = Resources.Load("textures/ui/game/lifebarEmptyNinja") as Texture2D;
		m_healthTexture = Resources.Load("textures/ui/game/lifebar") as Texture2D;
		
		// (W - 0.5W) * 0.281 is 0.1405W, so a 320-wide screen puts the bar 44.96 px from the left.
		m_barRect = new Rect((Screen.width - Screen.width*0.5f)*0.281f, 
		                     (Screen.height - Screen.height*0.5f)*0.22f, 
		                      Screen.width*0.2f, Screen.height*0.06f);
		m_healthRect = new Rect((Screen.width - Screen.width*0.5f)*0.281f, 
		                        (Screen.height - Screen.height*0.5f)*0.22f, 
		                         Screen.width*0.2f, Screen.height*0.06f);
		// The full width is kept so every resize scales from the original width and not from an
		// already shrunk one.
		m_hWidth = m_healthRect.width;
		
		m_maxLife = NinjaWizardStats.life;
		
		m_prevLife = m_life;
	}
	
	void FixedUpdate() 
	{
		// Calculating health bar position
		if (m_prevLife != NinjaWizardStats.life)
		{
			m_prevLife = NinjaWizardStats.life;
			
			// Clamping to 1 keeps a sliver of fill at zero life, so with a maximum of 3, a life of
			// 0 still shows a third of the bar.
			if (m_prevLife <= 1)
				m_prevLife = 1;
			
			// For example, a life of 2 out of 3 gives two thirds of the full width.
			m_healthRect.width = (((float)m_prevLife/(float)m_maxLife)*m_hWidth);
		}
	}
	
	void OnGUI() 
	{
		// Drawing health bar
		if (NinjaWizardStats.state == NinjaWizardStats.STATE_CUTSCENE
		    || NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD 
		    || NinjaWizardStats.state == NinjaWizardStats.STATE_WIN
		    || PauseScript.s_isPause)
		{
			// Resetting here makes the bar wait out the full delay again after every interruption.
			m_duration = 0;
		}
		else
		{
			// The delay steps once a frame, on the repaint.
			if (Event.current.type == EventType.Repaint)
				m_duration += 0.5f * Time.deltaTime;
			
			// At 0.5 per second, the bar appears after 0.8 seconds of uninterrupted repaints.
			if (m_duration >= 0.4f)
			{
				GUI.DrawTexture(m_barRect, m_barTexture);
				GUI.DrawTexture(m_healthRect, m_healthTexture);
			}
		}
	}
}
