/*
 * Shows a damage number that rises from 35% of screen height, drawn as a shadow label under a
 * label in one of three colored skins. Properties passes in the color, amount and world position,
 * sets the shared static flag and destroys the object half a second later. OnGUI draws only while
 * that flag is set and projects the world position through the main camera on each call.
 * FixedUpdate moves the text up, and once the flag clears it resets the position, rectangles and
 * fade a single time.
 */
using UnityEngine;

public class DamageScript : MonoBehaviour {

	#region PUBLIC_VARS
	public const string DAMAGE_WHITE = "damageWhite";
	public const string DAMAGE_RED = "damageRed";
	public const string DAMAGE_GREEN = "damageGreen";	
	/// <summary>
	/// Static, so every damage number shares it, and any instance's FixedUpdate can clear it for
	/// all of them.
	/// </summary>
	public static bool s_isDamage = false;

	public GUISkin damageSkin;
	public GUISkin damageSkinRed;
	public GUISkin damageSkinGreen;
	public GUISkin damageSkinShadow;
	#endregion PUBLIC_VARS
	
	private bool procLock2 = false;
	private bool procLock = false;
	private float m_normRatioX;
	private float m_normRatioY;
	private const int BASE_RATIO = 111;
	
	private string m_checkColorDamage;
	
	private bool m_hiRes {get; set;}
	
	private void GetDisplayDimensions() 
	{
		m_normRatioX = Screen.width * 0.110f;
		m_normRatioY = Screen.height * 0.18f;
		// Example: a 640x480 screen gives 70.4 + 86.4 = 156.8, which is above 111, so the larger
		// label styles are used.
		m_hiRes = (m_normRatioX + m_normRatioY) > BASE_RATIO;
	}
	
	private void Awake() 
	{
		GetDisplayDimensions();
	}
	
	private void Start () 
	{
		m_targetY = Screen.height * 0.35f;
	}
	
	public void Properties(string p_color, float p_damage, Vector3 p_damagePos)
	{
		s_isDamage = true;
		m_checkColorDamage = p_color;
		m_damage = p_damage;
		m_damagePos = p_damagePos;
		// The object is removed after 0.5 seconds whether or not the rise has finished.
		Destroy(gameObject, 0.5f);
	}
	
	private Vector3 m_damagePos = new Vector3();
	private float m_targetY;
	
	Rect m_rectSkinShadow = new Rect();
	Rect m_rectSkin = new Rect();
	Vector3 screenPos2 = new Vector3();
	private float m_damage;
	private float m_getHitEffect;

	void OnGUI()
	{
		if(s_isDamage)
		{
			screenPos2 = Camera.main.camera.WorldToScreenPoint(m_damagePos);
			m_rectSkinShadow = new Rect(screenPos2.x+8, m_targetY - 2, 80, 70);
			m_rectSkin = new Rect(screenPos2.x+10, m_targetY, 120, 120);
			
			// This grows once a frame, on the repaint. Alpha stays at 1 or above until the value
			// passes 50 and reaches 0 at 57.
			if (Event.current.type == EventType.Repaint)
				m_getHitEffect += Time.deltaTime * 30f;
			
			GUI.color = new Color(1f, 1f, 1f, 1f - ((m_getHitEffect - 50f)/7f));

			GUI.skin = damageSkinShadow;
			GUI.Label(m_rectSkinShadow, string.Empty+m_damage.ToString(), m_hiRes?"LblDamageShadow":"LblDamageShadowSm");
			
			// A color that matches none of the three constants draws only the shadow label.
			if(m_checkColorDamage == DAMAGE_RED)
			{
				GUI.skin = damageSkinRed;
				GUI.Label(m_rectSkin, string.Empty+m_damage.ToString(), m_hiRes?"LblDamage":"LblDamageSm");
			}else if(m_checkColorDamage == DAMAGE_WHITE)
			{
				GUI.skin = damageSkin;
				GUI.Label(m_rectSkin, string.Empty+m_damage.ToString(), m_hiRes?"LblDamage":"LblDamageSm");
			}else if(m_checkColorDamage == DAMAGE_GREEN)
			{
				GUI.skin = damageSkinGreen;
				GUI.Label(m_rectSkin, string.Empty+m_damage.ToString(), m_hiRes?"LblDamage":"LblDamageSm");
			}
			
			if(!procLock2)
			{
				procLock2 = true;
			}
		}
	}
	
	void FixedUpdate () 
	{
		if(s_isDamage)
		{
			m_targetY -= Time.deltaTime * 100;
			// Falling below -4 ends the rise and clears the shared flag, which stops the drawing
			// in every instance.
			if(m_targetY < -4f)
			{
				m_targetY = Screen.height * 0.35f;
				s_isDamage = false;
			}
			procLock = false;
		}else
		{
			// procLock makes this reset run once per stretch without damage, and it is cleared
			// again while s_isDamage is set.
			if(!procLock)
			{
				m_targetY = Screen.height * 0.35f;
				
				m_rectSkinShadow = new Rect(screenPos2.x+8, m_targetY - 2, 80, 70);
				m_rectSkin = new Rect(screenPos2.x+10, m_targetY, 120, 120);
				
				m_getHitEffect = 0f;
				procLock2 = false;

				procLock = true;
			}
		}
	}
}
