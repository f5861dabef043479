/*
 * Draws a boss life bar with an icon. The green fill is anchored at its right edge and shrinks
 * from the left as the boss loses life. FixedUpdate finds BossStats on this object and takes its
 * life at that moment as the maximum. After that it resizes the fill only when life changes. OnGUI
 * draws only during play, after a short delay that restarts on pause or on the listed player
 * states.
 */
using UnityEngine;

public class HealthBarScript : MonoBehaviour
{
	private Texture2D m_barTexture;
	private Texture2D m_healthTexture;
	private Texture2D m_bossIconTexture;
	private float m_hWidth;
	private int m_prevLife;
	private int m_maxLife;
	private BossStats m_bs;
	private float m_duration;
	private float m_placeHolderRect;
	private Rect m_barRect = new Rect();
	private Rect m_healthRect = new Rect();
	private Rect m_bossIconRect = new Rect();

	void Start()
	{
		m_barTexture = Resources.Load("textures/ui/game/bossLifebarEmpty") as Texture2D;
		m_healthTexture = Resources.Load("textures/ui/game/bossLifebarGreen") as Texture2D;
		m_bossIconTexture = Resources.Load("textures/ui/game/bossIcon") as Texture2D;
		// Screen.width - Screen.width * 0.5 is half the width, so x is 0.42 of the width and y is
		// 0.11 of the height. For example, a 1000x600 screen gives x 420, y 66 and a 350x36 bar.
		m_barRect = new Rect( (Screen.width - Screen.width * 0.5f) * 0.84f, (Screen.height - Screen.height * 0.5f) * 0.22f, Screen.width * 0.35f, Screen.height * 0.06f );
		m_healthRect = new Rect( (Screen.width - Screen.width * 0.5f) * 0.84f, (Screen.height - Screen.height * 0.5f) * 0.22f, Screen.width * 0.35f, Screen.height * 0.06f );
		// By the same arithmetic, the icon sits at 0.75 of the width and 0.05 of the height.
		m_bossIconRect = new Rect( (Screen.width - Screen.width * 0.5f) * 1.5f, (Screen.height - Screen.height * 0.5f) * 0.1f, Screen.width * 0.12f, Screen.height * 0.21f );
		// The full width and left edge are stored so that each change can recompute the fill from
		// them.
		m_hWidth = m_healthRect.width;
		m_placeHolderRect = m_healthRect.x;
		m_duration = 0.0f;
	}

	void FixedUpdate()
	{
		if (m_bs == null)
		{
			m_bs = transform.GetComponent(typeof(BossStats)) as BossStats;
			if (m_bs == null)
				return;
			// The maximum is the life read on the first tick that BossStats is found.
			m_maxLife = m_bs.life;
			m_prevLife = m_bs.life;
		}
		if (m_prevLife != m_bs.life)
		{
			m_prevLife = m_bs.life;
			// Life at or below 1 is drawn as 1, so the fill width never reaches zero or goes
			// negative.
			if (m_prevLife <= 1)
				m_prevLife = 1;
			// Example: max 500, life 250 and a 350-wide bar give width 175, and x moves right by
			// 175. The right edge stays fixed.
			m_healthRect.width = ((float)m_prevLife / (float)m_maxLife) * m_hWidth;
			m_healthRect.x = m_placeHolderRect + (m_hWidth - m_healthRect.width);
		}
	}

	void OnGUI()
	{
		if (NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD || NinjaWizardStats.state == NinjaWizardStats.STATE_WIN || NinjaWizardStats.state == NinjaWizardStats.STATE_CUTSCENE || PauseScript.s_isPause == true)
		{
			m_duration = 0.0f;
		}
		else
		{
			// Half of real time, so the bar shows about 0.2 s after it is allowed; a pause or
			// states 2, 4 and 5 reset it. It steps once a frame, on the repaint.
			if (Event.current.type == EventType.Repaint)
				m_duration += Time.deltaTime * 0.5f;
			if (m_duration >= 0.1f)
			{
				// The fill is drawn first so the empty-bar frame drawn after it sits on top.
				GUI.DrawTexture(m_healthRect, m_healthTexture);
				GUI.DrawTexture(m_barRect, m_barTexture);
				GUI.DrawTexture(m_bossIconRect, m_bossIconTexture);
			}
		}
	}
}
