/*
 * Places one of three spell-button slots on the left or right side of the screen, turns taps and
 * clicks on it into a spell cast, and leaves drawing to CooldownScript. Callers set the slot
 * index, spell type and hand side before Start. Start measures the screen, builds the rects in
 * screen-relative units and pushes them to the base class. Each OnGUI pass hit-tests touches and
 * the mouse against the slot's area. A hit calls ButtonPressed, which asks CheckSpellType to start
 * the ninja's ranged animation and, if that succeeded, starts the cooldown; base.OnGUI then draws.
 */
using UnityEngine;
using System.Collections.Generic;

public class InGameSpellsScript : CooldownScript 
{
    /* private consts*/
    const int BASE_RATIO = 111;

    /* members*/
    private float   m_normRatioX;
    private float   m_normRatioY;
    protected Texture2D  m_frontFireTexture;
    protected Texture2D  m_greyScaleFireTexture;
    protected Texture2D m_quantityTexture;
    private Rect   m_frontFireRect;
    private Rect   m_greyScaleFireRect;
    private Rect   m_quantityRect;
    /// <summary>
    /// Slot 0 to 2 and side "RIGHT" or "LEFT" are read by Start for layout and by OnGUI for hit
    /// tests, so they must be set before Start. Any other value leaves the rects zero-sized and the
    /// button never reacts to input.
    /// </summary>
    private int     m_index;
    private string  m_spellType;
    private string  m_handPos;
    protected Font    m_myFont;
    protected Font    m_myFontSmall;
    private GUIStyle m_guiStyle;
    private GUIStyle m_guiStyleSmall;
    protected bool m_isShuriken;
	/// <summary>
	/// A separate input delay from CooldownScript's private timer. It is stepped and reset by the
	/// same rule, so taps are accepted from about the time the button appears.
	/// </summary>
	private float m_timer;
    /// <summary>
    /// Found by tag in Start; CheckSpellType starts this object's AnimateRanged coroutines.
    /// </summary>
    private NinjaWizardScript   m_nws;
    private static Dictionary<string, int> cv;

    private bool m_hiRes
    {
        get;set;
    }
    
    void Awake ()
    {
        m_normRatioX = 0;
        m_normRatioY = 0;
        m_hiRes = false;
        m_isShuriken = false;
    }

    private void GetDisplayDimensions()
    {
        // Every position and size is a multiple of these units. For example, x at 7.5 units is
        // 82.5% of the screen width, and y at 3.1 units is 55.8% of the screen height.
        m_normRatioX = Screen.width * 0.11f;
        m_normRatioY = Screen.height * 0.18f;
        // At 480x320 the sum is 52.8 + 57.6 = 110.4, so m_hiRes is false; at 800x480 it is 88 +
        // 86.4 = 174.4, so m_hiRes is true. HiRes selects the narrower 0.75-unit button and the
        // larger font and style.
        m_hiRes = (m_normRatioX + m_normRatioY) > BASE_RATIO;
    }
	
	public void SetPos( int p_index)
	{
		m_index = p_index;
	}
	
	/// <summary>
	/// Expects one of the upper-case names matched in CheckSpellType.
	/// </summary>
	public void SetSpellType( string p_spellType)
	{
		m_spellType = p_spellType;
	}

    /// <summary>
    /// Compared case-sensitively with "RIGHT" and "LEFT".
    /// </summary>
    public void SetHandPos(string p_handPos)
    {
        m_handPos = p_handPos;
    }

    protected virtual void Start ()
    {
        m_nws = GameObject.FindWithTag("NinjaWizardTag").GetComponent(typeof(NinjaWizardScript)) as NinjaWizardScript;

        // Must run before the rects below, because they all scale by these units.
        GetDisplayDimensions();

        m_guiStyle = new GUIStyle();
        m_guiStyle.alignment = TextAnchor.MiddleCenter ;
        // Padding nudges the count text inside the badge; the small style uses less padding.
        m_guiStyle.padding.top = 5;
        m_guiStyle.padding.left = 4;

        m_guiStyleSmall = new GUIStyle();
        m_guiStyleSmall.alignment = TextAnchor.MiddleCenter;
        m_guiStyleSmall.padding.top = 2;
        m_guiStyleSmall.padding.left = 2;
        
        // GUI rects measure y down from the top. Right-side slots step left and down from index 0
        // to 2, and left-side slots mirror them from the left edge. Front and grey rects are
        // identical, so the coloured image lies exactly over the grey one.
        if (m_handPos == "RIGHT")
        {
            switch (m_index)
            {
            case 0:
                m_frontFireRect = new Rect(m_normRatioX * 7.5f, m_normRatioY * 3.1f, m_hiRes ? m_normRatioX * 0.75f :  m_normRatioX * 0.85f, m_normRatioY * 0.75f);
                m_greyScaleFireRect = new Rect(m_normRatioX * 7.5f, m_normRatioY * 3.1f, m_hiRes ? m_normRatioX * 0.75f :  m_normRatioX * 0.85f, m_normRatioY * 0.75f);
                // The badge sits 0.3 units to the right of and 0.5 units below the button's
                // corner.
                m_quantityRect = new Rect(m_normRatioX * 7.8f, m_normRatioY * 3.6f, m_hiRes ? m_normRatioX * 0.45f :  m_normRatioX * 0.5f, m_normRatioY * 0.3f);
                break;
            case 1:
                m_frontFireRect = new Rect(m_normRatioX * 6.5f, m_normRatioY * 3.4f, m_hiRes ? m_normRatioX * 0.75f :  m_normRatioX * 0.85f, m_normRatioY * 0.75f);
                m_greyScaleFireRect = new Rect(m_normRatioX * 6.5f, m_normRatioY * 3.4f, m_hiRes ? m_normRatioX * 0.75f :  m_normRatioX * 0.85f, m_normRatioY * 0.75f);
                m_quantityRect = new Rect(m_normRatioX * 6.8f, m_normRatioY * 3.9f, m_hiRes ? m_normRatioX * 0.45f :  m_normRatioX * 0.5f, m_normRatioY * 0.3f);
                break;
            case 2:
                m_frontFireRect = new Rect(m_normRatioX * 6.2f, m_normRatioY * 4.4f, m_hiRes ? m_normRatioX * 0.75f :  m_normRatioX * 0.85f, m_normRatioY * 0.75f);
                m_greyScaleFireRect = new Rect(m_normRatioX * 6.2f, m_normRatioY * 4.4f, m_hiRes ? m_normRatioX * 0.75f :  m_normRatioX * 0.85f, m_normRatioY * 0.75f);
                m_quantityRect = new Rect(m_normRatioX * 6.5f, m_normRatioY * 4.9f, m_hiRes ? m_normRatioX * 0.45f :  m_normRatioX * 0.5f, m_normRatioY * 0.3f);
                break;
            }
        }
        else if (m_handPos == "LEFT")
        {
            switch (m_index)
            {
                
            case 0:
                m_frontFireRect = new Rect(m_normRatioX * 0.75f, m_normRatioY * 3.1f, m_hiRes ? m_normRatioX * 0.75f :  m_normRatioX * 0.85f, m_normRatioY * 0.75f);
                m_greyScaleFireRect = new Rect(m_normRatioX * 0.75f, m_normRatioY * 3.1f, m_hiRes ? m_normRatioX * 0.75f :  m_normRatioX * 0.85f, m_normRatioY * 0.75f);
                m_quantityRect = new Rect(m_normRatioX * 0.75f, m_normRatioY * 3.6f, m_hiRes ? m_normRatioX * 0.45f :  m_normRatioX * 0.5f, m_normRatioY * 0.3f);
                break;
            case 1:
                m_frontFireRect = new Rect(m_normRatioX * 1.75f, m_normRatioY * 3.4f, m_hiRes ? m_normRatioX * 0.75f :  m_normRatioX * 0.85f, m_normRatioY * 0.75f);
                m_greyScaleFireRect = new Rect(m_normRatioX * 1.75f, m_normRatioY * 3.4f, m_hiRes ? m_normRatioX * 0.75f :  m_normRatioX * 0.85f, m_normRatioY * 0.75f);
                m_quantityRect = new Rect(m_normRatioX * 1.65f, m_normRatioY * 3.9f, m_hiRes ? m_normRatioX * 0.45f :  m_normRatioX * 0.5f, m_normRatioY * 0.3f);
                break;
            case 2:
                m_frontFireRect = new Rect(m_normRatioX * 2.05f, m_normRatioY * 4.4f, m_hiRes ? m_normRatioX * 0.75f :  m_normRatioX * 0.85f, m_normRatioY * 0.75f);
                m_greyScaleFireRect = new Rect(m_normRatioX * 2.05f, m_normRatioY * 4.4f, m_hiRes ? m_normRatioX * 0.75f :  m_normRatioX * 0.85f, m_normRatioY * 0.75f);
                m_quantityRect = new Rect(m_normRatioX * 2.05f, m_normRatioY * 4.9f, m_hiRes ? m_normRatioX * 0.45f :  m_normRatioX * 0.5f, m_normRatioY * 0.3f);
                break;
            }
        }

        // The reveal range equals the button height (0.75 Y units). SetProperties must come before
        // SetGUIStyle, which copies the font stored here onto the style.
        SetProperties(m_frontFireTexture, m_greyScaleFireTexture, m_frontFireRect, m_greyScaleFireRect, m_normRatioY * 0.75f,
                      m_quantityTexture, m_quantityRect, m_hiRes ? m_myFont : m_myFontSmall);
        SetGUIStyle(m_hiRes ? m_guiStyle : m_guiStyleSmall);
        SetisShuriken(m_isShuriken);
    }

    /* private functions */
    void Update ()
    {

        
    }

    /// <summary>
    /// Maps the type string to a spell, starts NinjaWizardScript.AnimateRanged as a coroutine
    /// hosted on this component, and returns whether it did. Counted spells need at least one token
    /// in NinjaTokens, and TORNADO casts SPELL_WIND. An unknown or null type returns false.
    /// </summary>
    private bool CheckSpellType()
    {
        bool isValidChoice = false;
        switch (m_spellType)
        {
        case "FIRE" :
            if (NinjaTokens.s_fire > 0)
            {
                StopCoroutine("m_nws.AnimateRanged");
                StartCoroutine(m_nws.AnimateRanged(NinjaWizardStats.SPELL_FIRE));
                isValidChoice = true;
            }
            break;
        case "SWORD" :
            if (NinjaTokens.s_sword > 0)
            {
                StopCoroutine("m_nws.AnimateRanged");
                StartCoroutine(m_nws.AnimateRanged(NinjaWizardStats.SPELL_SWORD));
                isValidChoice = true;
            }
            break;
        case "HEAL" :
            if (NinjaTokens.s_heal > 0)
            {
                StopCoroutine("m_nws.AnimateRanged");
                StartCoroutine(m_nws.AnimateRanged(NinjaWizardStats.SPELL_HEAL));
                isValidChoice = true;
            }
            break;
        case "ICE" :
            if (NinjaTokens.s_ice > 0)
            {
                StopCoroutine("m_nws.AnimateRanged");
                StartCoroutine(m_nws.AnimateRanged(NinjaWizardStats.SPELL_ICE));
                isValidChoice = true;
            }
            break;
        case "LIGHTNING" :
            if (NinjaTokens.s_lightning > 0)
            {
                StopCoroutine("m_nws.AnimateRanged");
                StartCoroutine(m_nws.AnimateRanged(NinjaWizardStats.SPELL_LIGHTNING));
                isValidChoice = true;
            }
            break;
        case "SHURIKEN" :
            // Shuriken has no token check, so it can always be cast once its cooldown ends.
            StopCoroutine("m_nws.AnimateRanged");
            StartCoroutine(m_nws.AnimateRanged(NinjaWizardStats.SPELL_SHURIKEN));
            isValidChoice = true;
            break;
        case "TORNADO" :
            if (NinjaTokens.s_tornado > 0)
            {
                StopCoroutine("m_nws.AnimateRanged");
                StartCoroutine(m_nws.AnimateRanged(NinjaWizardStats.SPELL_WIND));
                isValidChoice = true;
            }
            break;
        }

        return isValidChoice;
    }

    /// <summary>
    /// Presses are ignored during a cooldown, so several hits in one frame, from many touches or
    /// repeated OnGUI passes, cast only once. A failed cast, such as one with no tokens, leaves the
    /// button idle without starting a cooldown.
    /// </summary>
    void ButtonPressed()
    {
		if (m_isEnabled == false)
		{
	        if (CheckSpellType())
				SetEnable(true);
		}
    }
	
	public override void OnGUI()
    {
        // Same states as CooldownScript.OnGUI, so input is refused while the button is hidden.
        if (NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD ||
            NinjaWizardStats.state == NinjaWizardStats.STATE_WIN ||
            NinjaWizardStats.state == NinjaWizardStats.STATE_CUTSCENE ||
			PauseScript.s_isPause)
		{
			m_timer = 0;
		}
		else
		{
			// The timer steps once a frame, on the repaint.
			if (Event.current.type == EventType.Repaint)
				m_timer += Time.deltaTime * 0.5f;
			// Input is checked only after the delay, so taps while the button is hidden do
			// nothing.
			if (m_timer >= 0.4f)
			{
				// Touch and mouse y grows upward from the bottom, so each check flips the GUI rect
				// with Screen.height. Example at 800x480, right slot 0: x must lie strictly
				// between 660 and 726 and y between 147.36 and 212.16. The hit box is 0.75 units
				// wide whatever m_hiRes is. Touches in every phase count, so a finger held on the
				// button casts again when the cooldown ends.
				for (int i = 0; i < Input.touchCount; i++)
				{
					if (m_handPos == "RIGHT")
					{
						switch(m_index)
						{
						case 0 :
							if ( Input.touches[i].position.x > m_normRatioX * 7.5f)
							{
								if (Input.touches[i].position.x < m_normRatioX * 7.5f + m_normRatioX * 0.75f)
								{
									if (Input.touches[i].position.y < Screen.height - m_normRatioY * 3.1f)
									{
										if (Input.touches[i].position.y > Screen.height - m_normRatioY * 3.1f - m_normRatioY * 0.75f)
										{
											ButtonPressed();
										}
									}
								}
							}
							break;
						case 1 :
							if (Input.touches[i].position.x > m_normRatioX * 6.5f)
							{
								if (Input.touches[i].position.x < m_normRatioX * 6.5f + m_normRatioX * 0.75f)
								{
									if (Input.touches[i].position.y < Screen.height - m_normRatioY * 3.4f)
									{
										if (Input.touches[i].position.y > Screen.height - m_normRatioY * 3.4f - m_normRatioY * 0.75f)
										{
											ButtonPressed();
										}
									}
								}
							}
							break;
						case 2 :
							if (Input.touches[i].position.x > m_normRatioX * 6.2f)
							{
								if (Input.touches[i].position.x < m_normRatioX * 6.2f + m_normRatioX * 0.75f)
								{
									if (Input.touches[i].position.y < Screen.height - m_normRatioY * 4.4f)
									{
										if (Input.touches[i].position.y > Screen.height - m_normRatioY * 4.4f - m_normRatioY * 0.75f)
										{
											ButtonPressed();
										}
									}
								}
							}
							break;
						}
					}
					else if (m_handPos == "LEFT")
					{
						switch(m_index)
						{
						case 0 :
							if ( Input.touches[i].position.x > m_normRatioX * 0.75f)
							{
							if (Input.touches[i].position.x < m_normRatioX * 0.75f + m_normRatioX * 0.75f)
							{
								if (Input.touches[i].position.y < Screen.height - m_normRatioY * 3.1f)
								{
									if (Input.touches[i].position.y > Screen.height - m_normRatioY * 3.1f - m_normRatioY * 0.75f)
									{
										ButtonPressed();
									}
								}
							}
							}
							break;
						case 1 :
							if (Input.touches[i].position.x > m_normRatioX * 1.75f)
							{
							if (Input.touches[i].position.x < m_normRatioX * 1.75f + m_normRatioX * 0.75f)
							{
								if (Input.touches[i].position.y < Screen.height - m_normRatioY * 3.4f)
								{
									if (Input.touches[i].position.y > Screen.height - m_normRatioY * 3.4f - m_normRatioY * 0.75f)
									{
										ButtonPressed();
									}
								}
							}
							}
							break;
						case 2 :
							if (Input.touches[i].position.x > m_normRatioX * 2.05f)
							{
							if (Input.touches[i].position.x < m_normRatioX * 2.05f + m_normRatioX * 0.75f)
							{
								if (Input.touches[i].position.y < Screen.height - m_normRatioY * 4.4f)
								{
									if (Input.touches[i].position.y > Screen.height - m_normRatioY * 4.4f - m_normRatioY * 0.75f)
									{
										ButtonPressed();
									}
								}
							}
							}
							break;
						}
					}
				}
				
				// GetMouseButtonDown stays true for the whole frame, and the guard in
				// ButtonPressed keeps one click to one cast across OnGUI passes.
				if (Input.GetMouseButtonDown(0))
				{
					if (m_handPos == "RIGHT")
					{
						switch(m_index)
						{
						case 0 :
							if ( Input.mousePosition.x > m_normRatioX * 7.5f)
							{
								if (Input.mousePosition.x < m_normRatioX * 7.5f + m_normRatioX * 0.75f)
								{
									if (Input.mousePosition.y < Screen.height - m_normRatioY * 3.1f)
									{
										if (Input.mousePosition.y > Screen.height - m_normRatioY * 3.1f - m_normRatioY * 0.75f)
										{
											ButtonPressed();
										}
									}
								}
							}
							break;
						case 1 :
							if (Input.mousePosition.x > m_normRatioX * 6.5f)
							{
								if (Input.mousePosition.x < m_normRatioX * 6.5f + m_normRatioX * 0.75f)
								{
									if (Input.mousePosition.y < Screen.height - m_normRatioY * 3.4f)
									{
										if (Input.mousePosition.y > Screen.height - m_normRatioY * 3.4f - m_normRatioY * 0.75f)
										{
											ButtonPressed();
										}
									}
								}
							}
							break;
						case 2 :
							if (Input.mousePosition.x > m_normRatioX * 6.2f)
							{
								if (Input.mousePosition.x < m_normRatioX * 6.2f + m_normRatioX * 0.75f)
								{
									if (Input.mousePosition.y < Screen.height - m_normRatioY * 4.4f)
									{
										if (Input.mousePosition.y > Screen.height - m_normRatioY * 4.4f - m_normRatioY * 0.75f)
										{
											ButtonPressed();
										}
									}
								}
							}
							break;
						}
					}
					else if (m_handPos == "LEFT")
					{
						switch(m_index)
						{
						case 0 :
							if ( Input.mousePosition.x > m_normRatioX * 0.75f)
							{
								if (Input.mousePosition.x < m_normRatioX * 0.75f + m_normRatioX * 0.75f)
								{
									if (Input.mousePosition.y < Screen.height - m_normRatioY * 3.1f)
									{
										if (Input.mousePosition.y > Screen.height - m_normRatioY * 3.1f - m_normRatioY * 0.75f)
										{
											ButtonPressed();
										}
									}
								}
							}
							break;
						case 1 :
							if (Input.mousePosition.x > m_normRatioX * 1.75f)
							{
								if (Input.mousePosition.x < m_normRatioX * 1.75f + m_normRatioX * 0.75f)
								{
									if (Input.mousePosition.y < Screen.height - m_normRatioY * 3.4f)
									{
										if (Input.mousePosition.y > Screen.height - m_normRatioY * 3.4f - m_normRatioY * 0.75f)
										{
											ButtonPressed();
										}
									}
								}
							}
							break;
						case 2 :
							if (Input.mousePosition.x > m_normRatioX * 2.05f)
							{
								if (Input.mousePosition.x < m_normRatioX * 2.05f + m_normRatioX * 0.75f)
								{
									if (Input.mousePosition.y < Screen.height - m_normRatioY * 4.4f)
									{
										if (Input.mousePosition.y > Screen.height - m_normRatioY * 4.4f - m_normRatioY * 0.75f)
										{
											ButtonPressed();
										}
									}
								}
							}
							break;
						}
					}
				}
			}
		}
		
        // Runs after input handling, so a press in this pass already draws as an active cooldown;
        // the base applies its own state checks.
        base.OnGUI();
    }
}
