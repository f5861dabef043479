/*
 * Draws a spell button with a cooldown sweep using immediate-mode GUI. InGameSpellsScript calls
 * SetProperties, then SetGUIStyle, and a derived button calls SetDuration to give a fill rate.
 * SetEnable(true) starts a cooldown: FixedUpdate adds the rate per second to m_duration, and OnGUI
 * draws the grey image with the coloured image uncovered in proportion to m_duration. The cooldown
 * ends once m_duration passes 1. Nothing is drawn while the player is dead, has won, is in a
 * cutscene or has paused, and drawing returns only after a short delay.
 */
using UnityEngine;

public class CooldownScript : MonoBehaviour
{
    /* public members */
    public bool    m_isEnabled;

    /* private members*/
    private float m_duration;
    private Texture2D  m_frontText;
    private Texture2D  m_greyScaleText;
    private Rect   m_frontSpellRect;
    private Rect   m_greyScaleSpellRect;
    /// <summary>
    /// Pixel height the front image covers when full; InGameSpellsScript passes the same value as
    /// the front rect's height, so a full cooldown uncovers the whole image.
    /// </summary>
    private float m_normY;
    /// <summary>
    /// Fill rate per second, set by SetDuration; a cooldown lasts 1 / m_time seconds.
    /// </summary>
    private float m_time;
    private Texture2D m_quantityTexture;
    private Rect m_quantityRect;
    private GUIStyle m_guiStyle;
    private Font m_myFont;
    private int m_quantityValue;
    private bool m_isShuriken;
	private float m_timer;

    /* protected functions */
	void Awake()
	{
		m_isEnabled = false;
		m_duration = 0;
	}

	// Use this for initialization
	void Start()
	{
	}

    /* public functions */
    public void SetProperties(Texture2D p_frontText, Texture2D p_greyScaleText, Rect p_frontRect, Rect p_greyScaleRect, float p_normalizedY,
                               Texture2D p_quantityTexture, Rect p_quantityRect, Font p_font)
    {
        m_frontText = p_frontText;
        m_greyScaleText = p_greyScaleText;
        m_frontSpellRect = p_frontRect;
        m_greyScaleSpellRect = p_greyScaleRect;
        m_normY = p_normalizedY;
        m_quantityTexture = p_quantityTexture;
        m_quantityRect = p_quantityRect;
        m_myFont = p_font;
    }

	public void SetEnable(bool p_isEnabled)
	{
		m_isEnabled = p_isEnabled;
	}

	/// <summary>
	/// Sets a rate, not a length: m_duration climbs from 0 to 1 at this many units per second of
	/// game time.
	/// </summary>
	public void SetDuration(float p_duration)
	{
		m_time = p_duration;
	}

    public void SetGUIStyle(GUIStyle p_guiStyle)
    {
        m_guiStyle = p_guiStyle;
        // Copies m_myFont, so SetProperties must run first or the label gets a null font.
        m_guiStyle.font = m_myFont;
    }

    public void SetisShuriken(bool p_isShuriken)
    {
        m_isShuriken = p_isShuriken;
    }

    public void SetQuantityValue(int p_quantityValue)
    {
        m_quantityValue = p_quantityValue;
    }

    /* protected functions */
	protected virtual void FixedUpdate()
	{
		if (m_isEnabled)
		{
			// In FixedUpdate, Time.deltaTime is the fixed step, so this adds m_time per second; at
			// 0.1 the value passes 1 after about 10 s.
			m_duration += Time.deltaTime * m_time;
		}
	}	

	public virtual void OnGUI()
	{
		// Nothing is drawn until SetProperties has supplied both images.
		if (m_frontText == null || m_greyScaleText == null)
			return;

		if (NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD ||
            NinjaWizardStats.state == NinjaWizardStats.STATE_WIN ||
            NinjaWizardStats.state == NinjaWizardStats.STATE_CUTSCENE ||
			PauseScript.s_isPause)
		{
			// Resetting hides the button during these states; after play resumes it stays hidden
			// until the delay has passed.
			m_timer = 0;
		}
		else
		{
			// Half rate against a threshold of 0.4 means the button appears about 0.8 s after play
			// resumes. The timer steps once a frame, on the repaint.
			if (Event.current.type == EventType.Repaint)
				m_timer += Time.deltaTime * 0.5f;
			if (m_timer >= 0.4f)
			{
				//Grey spell
				Graphics.DrawTexture ( m_greyScaleSpellRect, m_greyScaleText, new Rect( 0f, 0f, 1f, 1f), 0, 0, 0, 0);

				if (m_isEnabled) 
				{
					// The end of a cooldown is detected here, at draw time; on that pass the front
					// image is drawn with zero height.
					if (m_duration > 1f) {
						m_duration = 0f;
						m_isEnabled = false;
					}
					float tempDuration = m_duration;
					//grey scale
					float dispPercent = (1f - tempDuration) * m_normY;
					Graphics.DrawTexture (new Rect (m_frontSpellRect.x, m_frontSpellRect.y + dispPercent, m_frontSpellRect.width, m_frontSpellRect.height - dispPercent),
                                      m_frontText,
									  new Rect (0f, 0f, 1f, 1f * tempDuration), 0, 0, 0, 0);

                    // The count badge is drawn in both branches; shuriken buttons show the badge
                    // without a number.
                    GUI.DrawTexture(m_quantityRect, m_quantityTexture);
                    if(!m_isShuriken)
                        GUI.Label(m_quantityRect, "" + m_quantityValue, m_guiStyle);

				} 
				else
				{
					// With no cooldown running, the full coloured image covers the grey one, which
					// marks the spell as ready.
					Graphics.DrawTexture (m_frontSpellRect,
                                      m_frontText,
                                      new Rect(0f, 0f, 1f, 1f), 0, 0, 0, 0);

                    GUI.DrawTexture(m_quantityRect, m_quantityTexture);
                    if (!m_isShuriken)
                        GUI.Label(m_quantityRect, "" + m_quantityValue, m_guiStyle);
				}	
			}
		}
	}
}
