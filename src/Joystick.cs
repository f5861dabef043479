using UnityEngine;

/// <summary>
/// Thumbstick that turns a drag on its GUITexture into the static position, each axis in [-1, 1].
/// Only one finger drives it at a time.
/// </summary>
public class Joystick : CommonControllsScript
{
	/// <summary>
	/// Static, so every Joystick instance writes to this same value.
	/// </summary>
	public static Vector2 position;	// [-1, 1] in x,y
	public Vector2 deadZone = Vector2.zero;
	public Rect touchZone;
	public bool normalize = false; 	// Normalize output after the dead-zone?
	public int tapCount;			// Current tap count [0-2] (0 = no tap)



	private int lastFingerId = -1;	// Finger last used for this joystick
	private float tapTimeWindow;	// How much time there is left for a tap to occur
	private Rect defaultRect;

	private Boundary guiBoundary = new Boundary();
	private Vector2 guiTouchOffset;
	private Vector2 guiCenter;
	private Rect tmprect;

	private float m_screenWidth = 0;
	private float m_screenHeight = 0;
	
	#region PUBLIC_VARS
	/// <summary>
	/// The m_ dpad hit.
	/// </summary>
	public Texture m_DpadHit = null;
	/// <summary>
	/// The m_ dpad.
	/// </summary>
	public Texture m_Dpad = null;
	#endregion
	
	private bool m_isSetTexture = false;
	private bool m_isSetTexture2 = false;

	private Rect m_rect = new Rect();
	private const int BASE_RATIO = 111;
	private static float tapTimeDelta = 0.3f;
	
	private bool m_hiRes {get; set;}
	/// <summary>
	/// Example at 1280x720: width 140.8 and height 129.6, sum 270.4 &gt; 111, so hi-res.
	/// </summary>
	private void NormalizedWH() 
	{
		m_screenWidth = Screen.width * 0.110f;
		m_screenHeight = Screen.height * 0.18f;
		m_hiRes = (m_screenWidth + m_screenHeight) > BASE_RATIO;
	}

	public void Start()
	{
		isPause = PauseScript.s_isPause;
		fadeTimer = 0.0f;

		m_isSetTexture = false;
		m_isSetTexture2 = false;

		guiController = (GUITexture) GetComponent(typeof(GUITexture));
		m_hiRes = false;
		NormalizedWH();
		// At 1280x720: x = 1280 - 140.8*8.5 = 83.2, y = 720 - 129.6*5.25 = 39.6, size 176 x 162
		// (hi-res).
		m_rect = new Rect(Screen.width-m_screenWidth * 8.5f, Screen.height - m_screenHeight * 5.25f,
						m_hiRes?m_screenWidth*1.25f:m_screenWidth*1.35f, m_screenHeight*1.25f);
		guiController.pixelInset = m_rect;
		defaultRect = guiController.pixelInset;


		guiTouchOffset.x = defaultRect.width * 0.5f;
		// Cache the center of the GUI, since it doesn't change
		guiCenter.x = defaultRect.x + guiTouchOffset.x;

		guiTouchOffset.y = defaultRect.height * 0.5f;
		// Cache the center of the GUI, since it doesn't change
		guiCenter.y = defaultRect.y + guiTouchOffset.y;

		//joystick처럼 중앙다이얼을 움직일떄 경계
		guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;
		// The inset origin may move half a width or height either side of its default, which keeps
		// position within [-1, 1].
		guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
		guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
		guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;
	}
	
	public void ResetJoystick()
	{
		m_isSetTexture = false;
		// The texture is set back to m_Dpad only on the first reset after Start.
		if(!m_isSetTexture2)
		{
			m_isSetTexture2 = true;
		
			// Release the finger control and set the joystick back to the default position
			guiController.texture = m_Dpad;
		}
		guiController.pixelInset = defaultRect;
		lastFingerId = -1;
		position = Vector2.zero;
	}

	public bool IsFingerDown()
	{
		return (lastFingerId != -1);
	}

	public void Update()
	{
		// While paused nothing runs, so position keeps its last value and the tap window does not
		// count down.
		if(PauseScript.s_isPause)
		{
			return;
		}

		int count = Input.touchCount;
		// Adjust the tap time window while it still available
		if (tapTimeWindow > 0)
		{
			tapTimeWindow -= Time.deltaTime;	
		}
		else
			tapCount = 0;

		// Detect all fingers
		if (count == 0)
		{
			// With no touches at all, the stick resets every frame and reports zero.
			ResetJoystick();
			return;
		}
		else
		{
			for(int i = 0; i < count; i ++)
			{
				Touch t = Input.touches[i];
				// Offset by half the size so the inset is centred on the finger.
				Vector2 p = t.position - guiTouchOffset;
				
				bool isFingerHittingJoystick = false;
				if (guiController.HitTest(t.position)) isFingerHittingJoystick = true; 

				if(isFingerHittingJoystick)
				{
					// Any finger that lands on the pad and is not the tracked one takes over
					// tracking and counts as a tap.
					if (lastFingerId == -1 || lastFingerId != t.fingerId)
					{
						lastFingerId = t.fingerId;

						// Accumulate taps if it is within the time window
						if (tapTimeWindow > 0)
							tapCount ++;
						else
						{
							tapCount = 1;
							tapTimeWindow = tapTimeDelta;
						}
					}								
				}
				// The tracked finger keeps steering after it leaves the pad; it is only clamped to
				// guiBoundary.
				if (lastFingerId == t.fingerId)
				{	
					// Override the tap count with what the iPhone SDK reports if it is greater
					// This is a workaround, since the iPhone SDK does not currently track taps
					// for multiple touches
					if (t.tapCount > tapCount)
						tapCount = t.tapCount;

					tmprect = guiController.pixelInset;
					tmprect.x = Mathf.Clamp(p.x, guiBoundary.min.x, guiBoundary.max.x);
					tmprect.y = Mathf.Clamp(p.y, guiBoundary.min.y, guiBoundary.max.y);
					guiController.pixelInset = tmprect;
					
					// The knob is moved for this frame's position first and then released.
					if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
						ResetJoystick();
				}
			}
		}
		// This is the offset from the default origin divided by half the size. Example: 176 wide,
		// moved 44 px right gives 0.5.
		position.x = (guiController.pixelInset.x + guiTouchOffset.x - guiCenter.x) / guiTouchOffset.x;
		position.y = (guiController.pixelInset.y + guiTouchOffset.y - guiCenter.y) / guiTouchOffset.y;

		// Dead zone / Normalize handling
		float absoluteX = Mathf.Abs(position.x);
		float absoluteY = Mathf.Abs(position.y);
		
		// Keep deadZone below 1, since the rescale divides by 1 - deadZone. Example: deadZone 0.2
		// and input 0.6 give (0.6-0.2)/0.8 = 0.5.
		if (absoluteX < deadZone.x)
		{
			// Report the joystick as being at the center if it is within the dead zone
			position.x = 0;
		}
		else if (normalize)
		{
			// Rescale the output after taking the dead zone into account
			position.x = Mathf.Sign(position.x) * (absoluteX - deadZone.x) / (1 - deadZone.x);
		}

		if (absoluteY < deadZone.y)
		{
			// Report the joystick as being at the center if it is within the dead zone
			position.y = 0;
		}
		else if (normalize)
		{
			// Rescale the output after taking the dead zone into account
			position.y = Mathf.Sign(position.y) * (absoluteY - deadZone.y) / (1 - deadZone.y);
		}
	}
}
