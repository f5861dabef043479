/*
 * Sets the static s_isPressed flag while a touch or the held left mouse button lies on this
 * GUITexture. Awake sizes its inset from screen fractions and Start applies it. Update swaps the
 * pressed and normal textures only when the state changes. While dead, won, in a cutscene or
 * paused, Update leaves s_isPressed unchanged.
 */
using UnityEngine;

public class ButtonLeftHandScript : CommonControllsScript {
	const int BASE_RATIO = 111;

	public static bool s_isPressed = false;
	float m_screenWidth;
	float m_screenHeight;
	private bool m_hiRes { get; set; }
	
	private void NormalizedWH() {
		m_screenWidth = Screen.width * 0.11f;
		m_screenHeight = Screen.height * 0.18f;
		
		// For example, 480x320 gives 52.8 + 57.6 = 110.4, which is not above 111, so it is
		// low-res; 1280x720 gives 270.4, so it is high-res.
		m_hiRes = (m_screenWidth + m_screenHeight) > BASE_RATIO;
	}
	
	private void Awake() {
		m_isSetTexture = false;
		m_isSetTexture2 = false;
		guiController = (GUITexture) GetComponent(typeof(GUITexture) );
		
		m_hiRes = false;
		NormalizedWH();
		
		// Low-res screens get a wider button, 1.35 instead of 1.25 of the width fraction; at
		// 480x320 the inset is 31.2, 17.6, 71.28 by 72.
		m_rect = new Rect(Screen.width - ( m_screenWidth * 8.5f ), Screen.height - ( m_screenHeight * 5.25f ), 
		                  m_hiRes ? ( m_screenWidth * 1.25f ) : ( m_screenWidth * 1.35f ), m_screenHeight * 1.25f);
	}
	
	private void Start() {
		isPause = PauseScript.s_isPause;
		fadeTimer = 0.0f;
		guiController.pixelInset = m_rect;
	}
	
	// Update is called once per frame
	public void Update () {
		if(NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD ||
		   NinjaWizardStats.state == NinjaWizardStats.STATE_WIN ||
		   NinjaWizardStats.state == NinjaWizardStats.STATE_CUTSCENE ||
		   PauseScript.s_isPause) {
			return;
		}
		
		for ( int i = 0; i < Input.touchCount; i++ ) {
			if ( guiController.HitTest( Input.touches[i].position ) ) {
				m_isSetTexture2 = false;
				if (!m_isSetTexture) {
					m_isSetTexture = true;
					guiController.texture = m_DpadHit;
				}
				s_isPressed = true;
				return;
			}
		}
		
		// The mouse counts for as long as it is held on the button, as a touch does.
		if( Input.GetMouseButton(0)) {
			if( guiController.HitTest( Input.mousePosition )) {
				m_isSetTexture2 = false;
				if (!m_isSetTexture) {
					m_isSetTexture = true;
					guiController.texture = m_DpadHit;
				}
				s_isPressed = true;
				return;
			}
		}
		// Releasing the mouse, or holding it off the button, restores the normal picture.
		Reset();
		
		s_isPressed = false;
	}
	
	private void Reset() {
		m_isSetTexture = false;
		
		if(!m_isSetTexture2) {
			m_isSetTexture2 = true;
			guiController.texture = m_Dpad;
		}
		
		guiController.pixelInset = m_rect;
	}
	
	
	public Texture m_DpadHit;
	public Texture m_Dpad;
	private Rect m_rect = new Rect ();
	/// <summary>
	/// Each flag means its texture is the one currently shown, and setting one clears the other, so
	/// textures are assigned only on transitions.
	/// </summary>
	private bool m_isSetTexture;
	private bool m_isSetTexture2;
}
