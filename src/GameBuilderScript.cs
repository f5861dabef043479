/*
 * Builds the game scene one step at a time and shows a randomly chosen full-screen tutorial image
 * while it does. Start resets the shared pause and loading flags and picks the image. It then
 * spawns a loading prefab and starts a chain of coroutines: light, ground, hero, camera, border.
 * Each coroutine starts the next after a one-frame wait, and there is an extra second after the
 * camera. The last step destroys the loading object and this builder and sets the public static
 * s_isDoneLoading, which also ends the tutorial drawing.
 */
using System.Collections;
using UnityEngine;

public class GameBuilderScript : MonoBehaviour
{
	private float m_finalCheck;
	private Texture2D m_tutorial00;
	private bool m_isTutorial00;
	private bool m_isTutorial01;
	private bool m_isTutorial02;
	private bool m_isTutorial03;
	private bool m_isTutorial04;
	private GameObject m_loadingGo;
	/// <summary>
	/// Static, so it keeps its value between scene loads. Start clears it because a finished
	/// earlier build would otherwise leave it true.
	/// </summary>
	public static bool s_isDoneLoading = false;
	/// <summary>
	/// Sized once in Start to the screen at that moment. It is not updated if the resolution
	/// changes later.
	/// </summary>
	private Rect m_bgRect = new Rect();

	void Start()
	{
		s_isDoneLoading = false;
		m_finalCheck = 0.0f;
		PauseScript.s_isPause = false;
		m_isTutorial00 = false;
		m_isTutorial01 = false;
		m_isTutorial02 = false;
		m_isTutorial03 = false;
		m_isTutorial04 = false;
		m_bgRect = new Rect(0.0f, 0.0f, Screen.width, Screen.height);
		TutorialRandom();
		// Kept in a field so that LoadBorder can destroy it when the chain ends.
		m_loadingGo = Instantiate(Resources.Load("prefabs/loading/LoadingPrefab")) as GameObject;
		StartCoroutine(LoadLight());
		EvtarelExt.Ads.ChangeAdsPos(48);
	}

	private IEnumerator LoadLight()
	{
		var go = Instantiate(Resources.Load("prefabs/ingameobjects/GameLightPrefab")) as GameObject;
		// Yielding an object that is not a yield instruction resumes the coroutine on the next
		// frame, so each step starts at least one frame after the one before.
		yield return go;
		StartCoroutine(LoadGround());
	}

	private IEnumerator LoadGround()
	{
		var go = Instantiate(Resources.Load("prefabs/ground")) as GameObject;
		go.transform.position = Vector3.zero;
		go.transform.eulerAngles = Vector3.zero;
		go.transform.localScale = Vector3.one;
		yield return go;
		StartCoroutine(LoadNinjaWizard());
	}

	private IEnumerator LoadNinjaWizard()
	{
		var go = Instantiate(Resources.Load("prefabs/ninjawizard")) as GameObject;
		go.transform.position = new Vector3(-34.48704f, 4.203016f, -48.25546f);
		go.transform.eulerAngles = new Vector3(0.0f, 49.30913f, 0.0f);
		go.transform.localScale = Vector3.one;
		yield return go;
		StartCoroutine(LoadCamera());
	}

	private IEnumerator LoadCamera()
	{
		var go = Instantiate(Resources.Load("prefabs/GameCameraPrefab")) as GameObject;
		yield return go;
		// Only the camera step adds this one-second wait before the border is placed.
		yield return new WaitForSeconds(1.0f);
		StartCoroutine(LoadBorder());
	}

	private IEnumerator LoadBorder()
	{
		var go = Instantiate(Resources.Load("prefabs/border")) as GameObject;
		go.transform.position = new Vector3(2.459018f, -2.783203f, 12.68176f);
		go.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
		go.transform.localScale = Vector3.one;
		yield return go;
		// Destroy is deferred to the end of the frame, so the flag below is still set. This is the
		// last step, so stopping this object's coroutines loses nothing.
		Destroy(m_loadingGo);
		Destroy(gameObject);
		s_isDoneLoading = true;
	}

	private void TutorialRandom()
	{
		// The integer Range excludes its maximum, so l_rand is 0 to 4 and every value matches a
		// case. Case n loads image n+1 into the single texture field and sets flag n.
		var l_rand = UnityEngine.Random.Range(0, 5);
		switch (l_rand)
		{
			case 0:
				m_tutorial00 = Resources.Load("textures/ui/imgs/tutorial01") as Texture2D;
				m_isTutorial00 = true;
				break;
			case 1:
				m_tutorial00 = Resources.Load("textures/ui/imgs/tutorial02") as Texture2D;
				m_isTutorial01 = true;
				break;
			case 2:
				m_tutorial00 = Resources.Load("textures/ui/imgs/tutorial03") as Texture2D;
				m_isTutorial02 = true;
				break;
			case 3:
				m_tutorial00 = Resources.Load("textures/ui/imgs/tutorial04") as Texture2D;
				m_isTutorial03 = true;
				break;
			case 4:
				m_tutorial00 = Resources.Load("textures/ui/imgs/tutorial05") as Texture2D;
				m_isTutorial04 = true;
				break;
		}
	}

	void OnGUI()
	{
		// Drawing stops as soon as the flag is set, without waiting for the deferred destroy.
		if (s_isDoneLoading == true)
			return;
		// TutorialRandom sets exactly one flag, and whichever it is, m_tutorial00 already holds
		// the matching image.
		if (m_isTutorial00 == true)
			GUI.DrawTexture(m_bgRect, m_tutorial00);
		else if (m_isTutorial01 == true)
			GUI.DrawTexture(m_bgRect, m_tutorial00);
		else if (m_isTutorial02 == true)
			GUI.DrawTexture(m_bgRect, m_tutorial00);
		else if (m_isTutorial03 == true)
			GUI.DrawTexture(m_bgRect, m_tutorial00);
		else if (m_isTutorial04 == true)
			GUI.DrawTexture(m_bgRect, m_tutorial00);
	}
}
