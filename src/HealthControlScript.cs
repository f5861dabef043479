/*
 * Shows the player's remaining lives by swapping the texture on this object's GUITexture. Start
 * sizes and offsets the texture's pixel inset from the screen dimensions once, and Update then
 * picks one of four textures from NinjaWizardStats.life on every frame.
 */
using UnityEngine;

public class HealthControlScript : CommonControllsScript
{
	// Displaying the player health
	private const int BASE_WIDTH  = 320;
	private const int BASE_HEIGHT = 480;
	private const int BASE_RATIO  = 111;

	public Texture2D m_health1;
	public Texture2D m_health2;
	public Texture2D m_health3;
	public Texture2D m_health0;

	private float m_normRatioX;
	private float m_normRatioY;

	private bool m_hiRes {get;set;}

	private Rect m_rect;

	private void GetDisplayDimensions()
	{
		// Getting io device characteristics
		m_normRatioX = Screen.width * 0.11f;
		m_normRatioY = Screen.height * 0.18f;

		// A 320x480 screen gives 35.2 + 86.4 = 121.6, which is above 111, so it counts as hi-res.
		m_hiRes = m_normRatioX + m_normRatioY > BASE_RATIO;
	}

	void Start()
	{
		m_normRatioX= 0;
		m_normRatioY  = 0;

		m_hiRes = false;
		
		GetDisplayDimensions();
		
		guiController = (GUITexture) GetComponent(typeof(GUITexture));
		
		// Hi-res screens get the narrower factor of 1.3 instead of 1.4; the height always uses
		// 0.75 of the Y ratio.
		m_rect = new Rect(Screen.width - m_normRatioX*9.7f, Screen.height - m_normRatioY*6f, m_hiRes	? m_normRatioX*1.3f : m_normRatioX*1.4f, m_normRatioY*0.75f);
		guiController.pixelInset = m_rect;
	}


	void Update()
	{
		// Setting GIU texture
		switch(NinjaWizardStats.life)
		{
		case 3:	guiTexture.texture = m_health3;	break;
	
		case 2:	guiTexture.texture = m_health2;	break;
			
		case 1:	guiTexture.texture = m_health1;	break;
			
		// Any life value outside 0 to 3 leaves the current texture unchanged.
		case 0:	guiTexture.texture = m_health0;	break;
		}
	}

}
