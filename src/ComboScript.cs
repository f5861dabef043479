/*
 * Shows the current hit count as up to three digit textures followed by a combo label, all drawn
 * inside one screen-area group. Each physics step, FixedUpdate calls FireCombo, which acts only
 * when the static hitNumber is nonzero and differs from the last shown value. It then resets the
 * rects, has a spawned ComboNumbersScript turn the count into digit textures, and restarts both
 * timers. Start must run first, since it loads the digit pool and spawns that prefab.
 */
using UnityEngine;

public class ComboScript : MonoBehaviour {
	private Texture2D m_comboUI; //Texture of the combo
	/// <summary>
	/// Static so other scripts can add hits; it is reset to 0 in Start and again when the fade
	/// ends.
	/// </summary>
	public static int hitNumber = 0; // Number of hits
	public int highestCombo = 0; // Highest combo
	private Rect m_comboAreaRect = new Rect(); // Comboboard, that contains the combo
	private Rect m_comboRect = new Rect(); // Combo rect
	private Rect m_numRect1 = new Rect(); // First number rect
	private Rect m_numRect2 = new Rect(); // Second number rect
	private Rect m_numRect3 = new Rect(); // Third number rect
	private float m_xTimer = 0; // To count the time, to move the numbers
	private float m_comboFadeTimer = 0; // To count the time, to fade the combo
	/// <summary>
	/// Keeps the same count from refiring every step, and sets how many digits are laid out and
	/// drawn.
	/// </summary>
	private int m_prevNum = 0; // To store the last combo number
	private bool m_isFire = false; // To fire the combo
	private ComboNumbersScript m_comboNS;

	private void InitRects()
	{
		// Digits sit side by side from NormalizeX(100), with the label after the third; digit
		// width w gives x = base, base+w, base+2w, base+3w.
		m_numRect1 = new Rect(Core.NormalizeX(100),0, NumbersResource.s_numbersComboWidth, NumbersResource.s_numbersComboHeight);
		m_numRect2 = new Rect(Core.NormalizeX(100)+m_numRect1.width, 0, NumbersResource.s_numbersComboWidth, NumbersResource.s_numbersComboHeight);
		m_numRect3 = new Rect(Core.NormalizeX(100)+m_numRect2.width+m_numRect1.width, 0, NumbersResource.s_numbersComboWidth, NumbersResource.s_numbersComboHeight);
		
		m_comboRect = new Rect(Core.NormalizeX(100)+m_numRect1.width + m_numRect2.width + m_numRect3.width,0, Core.NormalizeX(150), Core.NormalizeY(50));
	}

	private void Start () {
		NumbersResource.LoadNumbers();
		m_comboUI = Resources.Load("textures/ui/numbers/combo/hitCombo") as Texture2D;
		m_comboAreaRect = new Rect(Screen.width - Screen.width*0.93f, Screen.height*0.33f, Core.NormalizeX(380), Core.NormalizeY(50)); 
		InitRects();
		highestCombo = 0;
		hitNumber = 0;
		m_xTimer = 0;
		m_prevNum = 0;
		m_isFire = false;
		//Prefab configs
		GameObject go = Instantiate(Resources.Load("prefabs/combonumbers")) as GameObject;
		m_comboNS = go.GetComponent(typeof(ComboNumbersScript)) as ComboNumbersScript;
		m_comboNS.number = 0;
		m_comboNS.rect = m_comboRect;
		m_comboNS.type = 0;

	}

	public void FireCombo()
	{
		//check same value.
		if(m_prevNum == hitNumber || hitNumber == 0)
		{
			return;
		}
		//reset
		InitRects();
		m_comboNS.number = ComboScript.hitNumber;
		m_comboNS.rect = m_comboRect;
		m_comboNS.NumberToImage();	
		m_prevNum =ComboScript.hitNumber;
		m_xTimer = 0;
		m_comboFadeTimer = 0;
		m_isFire = true;
	}

	void FixedUpdate () {
		if(PauseScript.s_isPause)
		{
			return;
		}
		FireCombo();	
		if(m_isFire == false)
		{
			return;
		}
		m_xTimer +=Time.deltaTime;
		// For the first two seconds, each Lerp at 0.1 moves a tenth of the remaining distance; for
		// example, x = 100 heading to 0 becomes 90, then 81.
		if(m_xTimer < 2.0f)
		{
			m_numRect1.x = Mathf.Lerp(m_numRect1.x, 0, 0.1f);
			m_comboRect.x = Mathf.Lerp(m_comboRect.x*1f, (m_numRect1.width), 0.1f);
			if(m_prevNum > 99){
				m_numRect1.x = Mathf.Lerp(m_numRect1.x, 0, 0.1f);
				m_numRect2.x = Mathf.Lerp(m_numRect2.x, m_numRect1.width, 0.1f);
				m_numRect3.x = Mathf.Lerp(m_numRect3.x, m_numRect2.width + m_numRect1.width, 0.1f);
				m_comboRect.x = Mathf.Lerp(m_comboRect.x*1.15f, m_numRect3.width, 0.1f);
			}
			else if(m_prevNum>9)
			{
				m_numRect1.x = Mathf.Lerp(m_numRect1.x, 0, 0.1f);
				m_numRect2.x = Mathf.Lerp(m_numRect2.x, m_numRect1.width, 0.1f);
				m_comboRect.x = Mathf.Lerp(m_comboRect.x*1.1f, m_numRect2.width, 0.1f);
			}

		}
		else if(m_xTimer < 3.0f)
		{
			// From two to three seconds, all rects slide toward NormalizeX(400).
			m_numRect1.x = Mathf.Lerp(m_numRect1.x, Core.NormalizeX(400), 0.17f);
			m_numRect2.x = Mathf.Lerp(m_numRect2.x, Core.NormalizeX(400), 0.17f);
			m_numRect3.x = Mathf.Lerp(m_numRect3.x, Core.NormalizeX(400), 0.17f);
			m_comboRect.x = Mathf.Lerp(m_comboRect.x, Core.NormalizeX(400), 0.17f);
		}
		else
		{
			m_comboFadeTimer +=Time.deltaTime;
			// After about six seconds in total, the combo clears and drawing stops.
			if(m_comboFadeTimer >3.0f)
			{
				hitNumber = 0;
				m_comboFadeTimer = 0;
				m_isFire = false;
			}
		}

		if(hitNumber > highestCombo)
		{
			highestCombo = hitNumber;
		}
	}
	
	private void OnGUI () {
		if(m_isFire == false)
		{
			return;
		}
		GUI.BeginGroup(m_comboAreaRect);
		GUI.DrawTexture(m_comboRect, m_comboUI);
		GUI.DrawTexture(m_numRect1, m_comboNS.numbersTexture[0]);
		// Slots 1 and 2 are null for shorter counts, so these checks use the same 9 and 99
		// thresholds as NumberToImage.
		if(m_prevNum > 9){
			GUI.DrawTexture(m_numRect2, m_comboNS.numbersTexture[1]);
		}
		if(m_prevNum > 99){
			GUI.DrawTexture(m_numRect3, m_comboNS.numbersTexture[2]);
		}
		GUI.EndGroup();
	}
}
