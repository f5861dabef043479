/*
 * Shows an on-screen button as a GUITexture sized from the screen, and publishes whether it is
 * held through the static s_isPressed. Awake measures the screen and builds the rectangle, Start
 * applies it, and each Update tests every touch and then the left mouse button against the
 * texture. A hit swaps in the pressed picture; otherwise Reset restores the normal one. The two
 * texture flags let each swap happen once per change rather than every frame.
 */
using UnityEngine;

public class Button : CommonControllsScript
{
  private const int BASE_RATIO = 111;
  private float m_screenWidth;
  private float m_screenHeight;
  public Texture m_DpadHit;
  public Texture m_Dpad;
  private Rect m_rect;
  private bool m_isSetTexture;
  private bool m_isSetTexture2;
  public static bool s_isPressed;

  private bool m_hiRes { get; set; }

  private void NormalizedWH()
  {
    this.m_screenWidth = Screen.width * 0.11f;
    this.m_screenHeight = Screen.height * 0.18f;
    // The screen counts as high resolution when the two scaled sides add up to more than 111. A
    // 1280 by 720 screen gives 140.8 plus 129.6, so it does; 480 by 320 gives 110.4, so it does
    // not.
    this.m_hiRes = (double) this.m_screenWidth + (double) this.m_screenHeight > BASE_RATIO;
  }

  private void Awake()
  {
    this.m_isSetTexture = false;
    this.m_isSetTexture2 = false;
    this.guiController = (GUITexture) this.GetComponent(typeof (GUITexture));
    this.m_hiRes = false;
    this.NormalizedWH();
    this.m_rect = new Rect(Screen.width - this.m_screenWidth * 2f, Screen.height - this.m_screenHeight * 5.25f, this.m_hiRes ? this.m_screenWidth * 1.25f : this.m_screenWidth * 1.35f, this.m_screenHeight * 1.25f);
  }

  private void Start()
  {
    this.isPause = PauseScript.s_isPause;
    this.fadeTimer = 0.0f;
    this.guiController.pixelInset = this.m_rect;
  }

  private void Reset()
  {
    this.m_isSetTexture = false;
    if (!this.m_isSetTexture2)
    {
      this.m_isSetTexture2 = true;
      this.guiController.texture = this.m_Dpad;
    }
    this.guiController.pixelInset = this.m_rect;
  }

  public void Update()
  {
    // In these states Update returns before touching s_isPressed, so the flag keeps the value it
    // had on the last frame that ran.
    if (NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD || NinjaWizardStats.state == NinjaWizardStats.STATE_WIN || (NinjaWizardStats.state == NinjaWizardStats.STATE_CUTSCENE || PauseScript.s_isPause))
      return;
    for (int index = 0; index < Input.touchCount; ++index)
    {
      if (this.guiController.HitTest(Input.touches[index].position))
      {
        this.m_isSetTexture2 = false;
        if (!this.m_isSetTexture)
        {
          this.m_isSetTexture = true;
          this.guiController.texture = this.m_DpadHit;
        }
        Button.s_isPressed = true;
        return;
      }
    }
    // The mouse counts for as long as it is held on the button, as a touch does.
    if (Input.GetMouseButton(0))
    {
      if (this.guiController.HitTest(Input.mousePosition))
      {
        this.m_isSetTexture2 = false;
        if (!this.m_isSetTexture)
        {
          this.m_isSetTexture = true;
          this.guiController.texture = this.m_DpadHit;
        }
        Button.s_isPressed = true;
        return;
      }
    }
    // Releasing the mouse, or holding it off the button, restores the normal picture.
    this.Reset();
    Button.s_isPressed = false;
  }
}
