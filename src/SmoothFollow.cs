/*
 * Moves the camera around the target found under the name mask, choosing its behaviour each
 * LateUpdate from the static NinjaWizardStats.state. In the cutscene state it plays a scripted
 * boss introduction; on a win it moves to FinalCamNode and then orbits; otherwise it runs an eased
 * third-person follow whose framing changes in the static engage mode. It also draws a full-screen
 * fade: a 1x1 texture recoloured by SetScreenOverlayColor and stepped toward a target colour in
 * OnGUI at the rate set by StartFade. Awake must create that texture before any fade call.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
  public float targDis;
  public float targHeight;
  public float targFor;
  public float targSide;
  public float heightDamping;
  public float rotationDamping;
  private float m_engageForward;
  private float m_engageSide;
  private float m_distance;
  private float m_height;
  private Transform target;
  private GUIStyle m_BackgroundStyle = new GUIStyle();
  private Color m_CurrentScreenOverlayColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
  private Color m_TargetScreenOverlayColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
  private Color m_DeltaColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
  /// <summary>
  /// Unity draws lower GUI depths on top, so -1000 keeps the fade above other GUI.
  /// </summary>
  private int m_FadeGUIDepth = -1000;
  private NinjaWizardScript m_nws;
  private Vector3 m_outerNode;
  private Vector3 m_outerNode2;
  private Quaternion m_outerNodeRot2;
  private Transform m_finalCam;
  private float m_finalTimer;
  private Texture2D m_FadeTexture;
  private float m_cutSceneTimer;
  private Vector3 m_cutScenePos1;
  private bool m_isLookAtBoss;
  private Vector3 m_lookEnd;
  private Vector3 m_lookStart;
  private Transform m_bossTrans;
  public static bool s_isEngageMode;
  private bool m_setupFinalCam;

  private void Start()
  {
    this.m_finalTimer = 0.0f;
    this.m_cutSceneTimer = 0.0f;
    this.m_isLookAtBoss = false;
    this.m_engageForward = 3.74f;
    this.m_engageSide = 5.76f;
    this.targFor = 0.0f;
    this.targSide = 0.0f;
    this.m_distance = 3f;
    this.m_height = 1.5f;
    this.targDis = this.m_distance;
    this.targHeight = this.m_height;
    this.heightDamping = 2f;
    this.rotationDamping = 1.5f;
    this.target = GameObject.Find("mask").transform;
    this.m_finalCam = GameObject.Find("FinalCamNode").transform;
    this.m_nws = (NinjaWizardScript) GameObject.FindWithTag("NinjaWizardTag").GetComponent(typeof (NinjaWizardScript));
    this.m_cutScenePos1 = Vector3.zero;
    this.m_bossTrans = null;
    this.m_setupFinalCam = false;
    SmoothFollow.s_isEngageMode = false;
  }

  private void LateUpdate()
  {
    if (PauseScript.s_isPause)
      return;
    if (NinjaWizardStats.state == NinjaWizardStats.STATE_CUTSCENE)
    {
      this.m_cutSceneTimer += Time.deltaTime;
      if (!this.m_nws.m_isCutSceneReached)
      {
        // A zero position marks the first approach frame. The screen turns black and fades clear
        // over 3.5 seconds, and the camera is placed 5 units in front of the boss and 5 up along
        // the target's up axis. With no object tagged BossTag the position stays zero, so this
        // block repeats the next frame.
        if (this.m_cutScenePos1 == Vector3.zero)
        {
          this.SetScreenOverlayColor(new Color(0.0f, 0.0f, 0.0f, 1f));
          this.StartFade(new Color(0.0f, 0.0f, 0.0f, 0.0f), 3.5f);
          if (!(GameObject.FindWithTag("BossTag") == null))
          {
            this.m_bossTrans = GameObject.FindWithTag("BossTag").transform;
            this.m_cutScenePos1 = this.m_bossTrans.position + this.m_bossTrans.forward * 5f + this.target.up * 5f;
          }
        }
        this.transform.LookAt(this.target);
        this.transform.position = this.m_cutScenePos1;
      }
      else if (!this.m_isLookAtBoss)
      {
        // Runs once, when the hero reaches the cutscene point. The camera jumps one unit ahead of
        // the target and takes its rotation, the screen fades in again, and a look point is set 10
        // units below the target to drift toward one unit above the boss.
        this.transform.LookAt(this.target);
        this.m_lookStart = this.target.position + this.target.forward + this.target.up * -10f;
        this.m_lookEnd = this.m_bossTrans.position + this.m_bossTrans.up;
        this.m_isLookAtBoss = true;
        this.transform.position = this.target.position + this.target.forward;
        this.transform.rotation = this.target.rotation;
        this.SetScreenOverlayColor(new Color(0.0f, 0.0f, 0.0f, 1f));
        this.StartFade(new Color(0.0f, 0.0f, 0.0f, 0.0f), 3.5f);
      }
      else
      {
        if (this.m_cutSceneTimer > 14.0)
        {
          NinjaWizardStats.state = NinjaWizardStats.STATE_NORMAL;
          return;
        }
        // The look point moves a small share of the remaining distance each frame, 0.0025 at 60
        // frames a second, so the pan slows as it nears the boss.
        this.m_lookStart = Vector3.Lerp(this.m_lookStart, this.m_lookEnd, Time.deltaTime * 0.15f);
        this.transform.LookAt(this.m_lookStart);
      }
    }
    else if (NinjaWizardStats.state == NinjaWizardStats.STATE_WIN)
    {
      // The win view waits until the timer passes 5.5 seconds, eases toward FinalCamNode until
      // 10.5 seconds, then orbits. The timer stops growing once it reaches 10.5.
      if (this.m_finalTimer > 5.5 && this.m_finalTimer < 10.5)
      {
        if (!this.m_setupFinalCam)
        {
          this.m_finalCam = GameObject.Find("FinalCamNode").transform;
          this.m_setupFinalCam = true;
        }
        this.m_finalTimer += Time.deltaTime;
        this.transform.position = Vector3.Lerp(this.transform.position, this.m_finalCam.position, Time.deltaTime * 1f);
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, this.m_finalCam.rotation, Time.deltaTime * 1f);
      }
      else if (this.m_finalTimer >= 10.5)
      {
        this.transform.RotateAround(this.m_nws.pos, Vector3.up, 0.1f);
      }
      else
      {
        this.m_finalTimer += Time.deltaTime;
      }
    }
    else
    {
      // The follow runs only in the normal, hit and fade states; in any other state, such as dead,
      // the camera stays where it is.
      if (NinjaWizardStats.state != NinjaWizardStats.STATE_NORMAL && NinjaWizardStats.state != NinjaWizardStats.STATE_HIT && NinjaWizardStats.state != NinjaWizardStats.STATE_FADE)
        return;
      float wantedRotationAngle = this.target.eulerAngles.y;
      this.m_height = Mathf.Lerp(this.m_height, this.targHeight, Time.deltaTime * this.heightDamping);
      float wantedHeight = this.target.position.y + this.m_height;
      float currentRotationAngle = this.transform.eulerAngles.y;
      float currentHeight = this.transform.position.y;
      float newRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
      float newHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
      Quaternion newRotation = Quaternion.Euler(0.0f, newRotationAngle, 0.0f);
      // The camera is set on the target, pulled back by m_distance along the eased yaw, and then
      // given the eased height. m_distance itself eases toward targDis: going from 3 toward 6 with
      // heightDamping 2, the first frame at 60 fps moves it 0.1.
      this.transform.position = this.target.position;
      this.m_distance = Mathf.Lerp(this.m_distance, this.targDis, Time.deltaTime * this.heightDamping);
      this.transform.position -= newRotation * Vector3.forward * this.m_distance;
      this.transform.position = new Vector3(this.transform.position.x, newHeight, this.transform.position.z);
      if (SmoothFollow.s_isEngageMode)
      {
        // Engage mode ends once no CommonEnemey objects are left, but the engage targets below
        // still apply for this frame.
        if (Object.FindObjectsOfType(typeof (CommonEnemey)).Length == 0)
          SmoothFollow.s_isEngageMode = false;
        this.targDis = 2.98f;
        this.targHeight = 3.97f;
        this.targFor = 1.33f;
        this.targSide = 0.89f;
        // With zero damping, LerpAngle returns the current yaw, so the camera stops turning with
        // the target while engaged.
        this.rotationDamping = 0.0f;
      }
      else
      {
        this.targDis = 6f;
        this.targHeight = 4.5f;
        this.targFor = 0.0f;
        this.targSide = 0.0f;
        this.rotationDamping = 1.5f;
      }
      this.m_engageForward = Mathf.Lerp(this.m_engageForward, this.targFor, Time.deltaTime * this.heightDamping);
      this.m_engageSide = Mathf.Lerp(this.m_engageSide, this.targSide, Time.deltaTime * this.heightDamping);
      this.transform.LookAt(this.target.transform.position + this.target.transform.forward * this.m_engageForward + this.target.transform.right * this.m_engageSide);
    }
  }

  private void Awake()
  {
    this.m_FadeTexture = new Texture2D(1, 1);
    this.m_BackgroundStyle.normal.background = this.m_FadeTexture;
    this.SetScreenOverlayColor(this.m_CurrentScreenOverlayColor);
  }

  private void OnGUI()
  {
    // The fade steps once a frame, on the repaint; OnGUI also runs for input events.
    if (this.m_CurrentScreenOverlayColor != this.m_TargetScreenOverlayColor && Event.current.type == EventType.Repaint)
    {
      // When the remaining alpha gap is smaller than one step, the colour snaps to the target and
      // the rate is cleared. A 3.5 second fade from 1 to 0 steps about 0.0048 per frame at 60 fps.
      if ((double) Mathf.Abs(this.m_CurrentScreenOverlayColor.a - this.m_TargetScreenOverlayColor.a) < (double) Mathf.Abs(this.m_DeltaColor.a) * (double) Time.deltaTime)
      {
        this.m_CurrentScreenOverlayColor = this.m_TargetScreenOverlayColor;
        this.SetScreenOverlayColor(this.m_CurrentScreenOverlayColor);
        this.m_DeltaColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
      }
      else
        this.SetScreenOverlayColor(this.m_CurrentScreenOverlayColor + this.m_DeltaColor * Time.deltaTime);
    }
    if (this.m_CurrentScreenOverlayColor.a <= 0.0)
      return;
    GUI.depth = this.m_FadeGUIDepth;
    // The label starts 10 pixels left of and above the screen corner and reaches the right and
    // bottom edges.
    GUI.Label(new Rect(-10f, -10f, Screen.width + 10, Screen.height + 10), this.m_FadeTexture, this.m_BackgroundStyle);
  }

  public void SetScreenOverlayColor(Color newScreenOverlayColor)
  {
    this.m_CurrentScreenOverlayColor = newScreenOverlayColor;
    this.m_FadeTexture.SetPixel(0, 0, this.m_CurrentScreenOverlayColor);
    // Apply uploads the changed pixel so the next draw shows it. The target and the rate are left
    // untouched, so a fade in progress carries on from this colour.
    this.m_FadeTexture.Apply();
  }

  public void StartFade(Color newScreenOverlayColor, float fadeDuration)
  {
    if (fadeDuration <= 0.0)
    {
      this.SetScreenOverlayColor(newScreenOverlayColor);
    }
    else
    {
      this.m_TargetScreenOverlayColor = newScreenOverlayColor;
      // This rate applies to every channel: fading alpha from 1 to 0 over 3.5 seconds gives -0.286
      // per second.
      this.m_DeltaColor = (this.m_TargetScreenOverlayColor - this.m_CurrentScreenOverlayColor) / fadeDuration;
    }
  }
}
