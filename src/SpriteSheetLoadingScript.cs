/*
 * Plays a loading spinner from a 4 by 3 sprite sheet: a coroutine moves the texture under an OnGUI
 * clip group one cell at a time every 0.05 seconds.
 */
using UnityEngine;
using System.Collections;

public class SpriteSheetLoadingScript : MonoBehaviour
{
	Texture2D m_loadingTexture;
	int m_x, m_y;
    Rect m_areaRect = new Rect();
	public Rect m_rect = new Rect();

    void Start()
	{
		m_x = m_y = 0;
		m_loadingTexture = Resources.Load("textures/loading/LoadingCircleTexture") as Texture2D;
		m_areaRect = new Rect(m_loadingTexture.width*0.1f, m_loadingTexture.height*0.1f, m_loadingTexture.width*0.1f, m_loadingTexture.height * 0.1f);
		m_rect = new Rect(0, 0, m_loadingTexture.width * 4 * 0.1f, m_loadingTexture.height * 3 * 0.1f);
		StartCoroutine(MyUpdate());
		
	}
	
	IEnumerator MyUpdate()
    {	
		while(true)
		{
			m_rect.x = m_areaRect.width * -m_x;
			m_rect.y = m_areaRect.height * -m_y;
			m_x++;

			if (m_x == 4)
			{
				m_y++;
				m_x = 0;
			}

			// Resets once frame (2,2) has been shown, so 11 frames play and the fourth cell of the
			// third row never does.
			if (m_y == 2 && m_x == 3)
			{
				m_x = 0;
				m_y = 0;
			}
			yield return new WaitForSeconds(.05f);
		}
    }
	
	void OnGUI()
	{
        // Negative depth draws it above other GUI.
        GUI.depth = -100;
        GUI.BeginGroup(m_areaRect);
        GUI.DrawTexture(m_rect, m_loadingTexture);
        GUI.EndGroup();
	}


}
