/*
 * Runs a game's main menu with Unity's immediate-mode GUI: a main page, a spells shop and an
 * options panel. Each panel is drawn by GUI calls whose positions follow invisible GameObjects
 * that iTween slides on and off screen. Awake creates those anchors, reads localized prompt
 * strings and loads the stored launch record. Start then loads token counts from PlayerPrefs,
 * slides the main page in, and runs the first-run, launch-counter and sound checks. Each
 * FixedUpdate turns anchor positions into GUI coordinates and handles the Android back key, while
 * OnGUI draws the panels that the m_isShop and m_isSetting flags allow and reacts to clicks.
 */
using UnityEngine;

public class MainMenuGuiScript : SettingsScript
{				
	/// <summary>
	/// Drawn unchanged in the top-left corner by OnGUI using m_versionStyle; being a private const,
	/// only this class reads it.
	/// </summary>
	private const string VERSION = "08.16.1.0.001";
	/// <summary>
	/// Threshold that GetDisplayDimensions compares the sum of the two normalized ratios against to
	/// decide m_hiRes.
	/// </summary>
	private const int BASE_RATIO = 111;
	/// <summary>
	/// Created in Awake with black text and passed explicitly to the version label, so that label
	/// does not take its look from bbSkin.
	/// </summary>
	private GUIStyle m_versionStyle;
	
#region //GUIRESOLUTIONS
	/// <summary>
	/// Scale units for the GUI: 11% of the screen width and 18% of the screen height. RectHW and
	/// OnGUI size rectangles as multiples of these, so on an 800x480 screen one X unit is 88 pixels
	/// and one Y unit is 86.4.
	/// </summary>
	private float m_normRatioX;
	private float m_normRatioY;
	/// <summary>
	/// True when the screen counts as large; OnGUI uses it to pick between full and small style
	/// variants such as LblBestTime and LblBestTimeSmall, or IconDDQty and IconDDQtySm.
	/// </summary>
	private bool m_hiRes{get;set;}
	/// <summary>
	/// Reads the screen size once, from Awake. Example: 800x480 gives 88 + 86.4 = 174.4, above 111,
	/// so m_hiRes is true; 480x320 gives 52.8 + 57.6 = 110.4, so it stays false. Nothing recomputes
	/// these later, so the sizes RectHW caches follow the resolution seen at Awake.
	/// </summary>
	private void GetDisplayDimensions()
	{
		m_normRatioX = Screen.width * 0.11f;
		m_normRatioY = Screen.height * 0.18f;
		m_hiRes = (m_normRatioX + m_normRatioY) > BASE_RATIO;
	}
#endregion
	
#region //MENUEADS
	/// <summary>
	/// In-memory copy of the stored launch record. InitEvtarelAds and LoadEvtarel fill it in Awake;
	/// CheckFreeApp, CheckStarPlayer and CheckRankingCounter read it in Start, and each of them
	/// saves the whole struct through SaveEvtarelApp when it changes a field.
	/// </summary>
	private EvtarelSaveAdsManagerScript.MainProperties m_evtarelAppProps;
	
	/// <summary>
	/// Zeroes the props before LoadEvtarel overwrites them with the stored copy.
	/// </summary>
	private void InitEvtarelAds()
	{
		m_evtarelAppProps.isLaunch = 0;
		m_evtarelAppProps.rankingCounter = 0;
		m_evtarelAppProps.isFreeApp = 0;
	}
	
	private void LoadEvtarel()
	{
		m_evtarelAppProps = EvtarelSaveAdsManagerScript.RestoreEvtarelApp();							
		// Only a flag left at 1 by an earlier run counts. The cleared value is saved again when
		// Start's checks call SaveEvtarelApp.
		if (m_evtarelAppProps.isLaunch == 1)
		{
			// Counting the launch here, in Awake, lets CheckRankingCounter see the new value
			// during the same launch. Starting from a stored counter and flag of 0, the first
			// launch counts nothing, the second through fifth raise the counter to 1, 2, 3 and 4,
			// and the fifth one brings up the prompt.
			m_evtarelAppProps.rankingCounter++;
			m_evtarelAppProps.isLaunch = 0;
		}
	}
#endregion
	
#region //SOUND
	/// <summary>
	/// Assigned to GUI.skin in OnGUI. The style names passed to GUI.Label, GUI.Button and GUI.Box
	/// there, such as BtnStart or IconDD, are looked up in this skin, so each one must exist in it.
	/// </summary>
	public GUISkin 		 bbSkin; //gui skinner
	
	/// <summary>
	/// Empty GameObjects created in Awake and used only as animation anchors. iTween slides their x
	/// position, and XYPosGameObject turns that x into the left edge of the matching GUI rectangle.
	/// Nothing renders the anchors; the controls you see are drawn by OnGUI.
	/// </summary>
	GameObject 	m_tweenObjectBtn;
	GameObject 	m_tweenObjectBtn1;
	GameObject 	m_tweenObjectBtn2;
	GameObject 	m_tweenObjectBtn3;
	GameObject 	m_tweenObjectLbl;
	
	GameObject 	m_tweenObjNinja;
	GameObject 	m_tweenObjWizard;
	
	GameObject 	m_tweenObjLblSpell;
	GameObject 	m_tweenObjBtnSpellDD;
	GameObject 	m_tweenObjBtnSpellDA;
	GameObject 	m_tweenObjBtnSpellDM;
	GameObject 	m_tweenObjBtnSpellBF;
	GameObject 	m_tweenObjBtnSpellNT;
	
	GameObject 	m_tweenObjBtnSpellFire;
	GameObject 	m_tweenObjBtnSpellGS;
	GameObject 	m_tweenObjBtnSpellHeal;
	GameObject 	m_tweenObjBtnSpellIce;
	GameObject 	m_tweenObjBtnSpellLightning;
	GameObject 	m_tweenObjBtnSpellTornado;
	
	/// <summary>
	/// Each spell has two anchors: the plain icon and the ...Qty icon that shows a count. SpellsIn
	/// brings only one of the pair on screen, chosen by the spell's IS_..._PURCHASED pref. The
	/// other one keeps its off-screen position.
	/// </summary>
	GameObject 	m_tweenObjLblSpellDDIcon;
	GameObject 	m_tweenObjLblSpellDAIcon;
	GameObject 	m_tweenObjLblSpellDMIcon;
	GameObject 	m_tweenObjLblSpellBFIcon;
	
	GameObject 	m_tweenObjLblSpellFireIcon;
	GameObject 	m_tweenObjLblSpellGSIcon;
	GameObject 	m_tweenObjLblSpellHealIcon;
	GameObject 	m_tweenObjLblSpellIceIcon;
	GameObject 	m_tweenObjLblSpellLightningIcon;
	GameObject 	m_tweenObjLblSpellShurikenIcon;
	GameObject 	m_tweenObjLblSpellTornadoIcon;
	
	GameObject 	m_tweenObjLblSpellDDIconQty;
	GameObject 	m_tweenObjLblSpellDAIconQty;
	GameObject 	m_tweenObjLblSpellDMIconQty;
	GameObject 	m_tweenObjLblSpellBFIconQty;
	
	GameObject 	m_tweenObjLblSpellFireIconQty;
	GameObject 	m_tweenObjLblSpellGSIconQty;
	GameObject 	m_tweenObjLblSpellHealIconQty;
	GameObject 	m_tweenObjLblSpellIceIconQty;
	GameObject 	m_tweenObjLblSpellLightningIconQty;
	GameObject 	m_tweenObjLblSpellShurikenIconQty;
	GameObject 	m_tweenObjLblSpellTornadoIconQty;
	
	GameObject 	m_tweenObjLblSpellNTIcon;
	GameObject 	m_tweenObjBtnSpellBack;
	
	/// <summary>
	/// Options panel anchors. BGM, SFX and hand choice each have two buttons that share one
	/// on-screen spot. OptionsIn and the OnGUI toggles keep one button of each pair there and push
	/// the other to -0.25 of the width.
	/// </summary>
	GameObject 	m_tweenObjLblOption;
	GameObject 	m_tweenObjBtnOptionBgmON;
	GameObject 	m_tweenObjBtnOptionBgmOFF;
	GameObject 	m_tweenObjBtnOptionSfxON;
	GameObject 	m_tweenObjBtnOptionSfxOFF;
	GameObject 	m_tweenObjBtnOption3;
	GameObject 	m_tweenObjBtnOptionLeftHand;
	GameObject 	m_tweenObjBtnOptionRightHand;
	GameObject 	m_tweenObjBtnOptionBack;
	
	#region //moreapps button
	/// <summary>
	/// Anchors for the row of extra main-page buttons; MainMenuIn and MainMenuOut move them
	/// together with the rest of the main page.
	/// </summary>
	GameObject 	m_tweenObjMoreApps;
	GameObject 	m_tweenObjSendFeedback;
	GameObject 	m_tweenObjBuyFull;
	GameObject 	m_tweenObjFB;
	GameObject 	m_tweenObjTW;
	#endregion
	
	/// <summary>
	/// Prompt texts looked up in Awake through LocalizedResource. Every showAlert call in this
	/// class uses m_ALERT as the title and m_ALERT_YES and m_ALERT_NO as the button labels; the
	/// other fields are message bodies.
	/// </summary>
	private string m_ALERT;
	private string m_ALERT_DD;
	private string m_ALERT_DA;
	private string m_ALERT_DM;
	private string m_ALERT_BF;
	private string m_ALERT_NT;
	private string m_ALERT_FIRST;
	private string m_ALERT_RATE;
	private string m_ALERT_SEND;
	private string m_ALERT_BUYFULL;
	private string m_ALERT_BUYFULL2;
	private string m_ALERT_RESET;
	private string m_ALERT_BUY_TOKEN;
	private string m_ALERT_YES;
	private string m_ALERT_NO;
	
	/// <summary>
	/// Public statics set in Awake so other classes can read these localized messages; this class
	/// does not read them again after setting them.
	/// </summary>
	public static string NETWORK_ERROR;
	public static string UNREACHABLE;
	
	private string m_ALERT_FIRE;
	private string m_ALERT_GS;
	private string m_ALERT_HEAL;
	private string m_ALERT_ICE;
	private string m_ALERT_LIGHTNING;
	private string m_ALERT_TORNADO;
	
	/// <summary>
	/// AudioSource added to the main camera in Awake. Start gives it the looping menu clip, and
	/// CheckFreeApp, CheckSounds and the options toggles start and stop it.
	/// </summary>
	AudioSource m_Bgm;
	
	/// <summary>
	/// Applies the stored SOUND_BGM and SOUND_SFX settings to PauseScript's static flags and starts
	/// the music when BGM is 1. A missing key reads as 0, so sound is off by default unless
	/// CheckFreeApp has just written 1 on a first run. A stored value other than 0 or 1 matches
	/// neither branch and leaves the flag as it was. Writing back the value just read also stores
	/// the key if it was missing.
	/// </summary>
	private void CheckSounds()
	{
		if(PlayerPrefs.GetInt("SOUND_BGM", 0) == 0)
		{
			PlayerPrefs.SetInt("SOUND_BGM", 0);
			PlayerPrefs.Save();
			PauseScript.s_isBgm = false;
		}
		else if(PlayerPrefs.GetInt("SOUND_BGM", 0) == 1)
		{
			PlayerPrefs.SetInt("SOUND_BGM", 1);
			PlayerPrefs.Save();
			PauseScript.s_isBgm = true;
			m_Bgm.Play();
		}
		
		if(PlayerPrefs.GetInt("SOUND_SFX", 0) == 0)
		{
			PlayerPrefs.SetInt("SOUND_SFX", 0);
			PlayerPrefs.Save();
			PauseScript.s_isSfx = false;
		}
		else if(PlayerPrefs.GetInt("SOUND_SFX", 0) == 1)
		{	
			PlayerPrefs.SetInt("SOUND_SFX", 1);
			PlayerPrefs.Save();
			PauseScript.s_isSfx = true;
		}
	}
#endregion
	
#region //bestscore
	
	/// <summary>
	/// Best time parts read by CheckBestTime and shown by OnGUI joined with colons.
	/// </summary>
	private int m_min;
	private int m_sec;
	private int m_mil;
	private bool m_isBestTime;
	
	/// <summary>
	/// GetInt without a default returns 0 for a missing key, so a fresh install counts as having no
	/// recorded time. In that case m_isBestTime is set, and OnGUI draws the -- : -- : --
	/// placeholder. After Awake resets the flag to false, only this method sets it, and nothing
	/// clears it again.
	/// </summary>
	private void CheckBestTime()
	{
		m_min = PlayerPrefs.GetInt("TIME_MIN");
		m_sec = PlayerPrefs.GetInt("TIME_SEC");
		m_mil = PlayerPrefs.GetInt("TIME_MIL");
		if(PlayerPrefs.GetInt("TIME_MIN") == 0 && PlayerPrefs.GetInt("TIME_SEC") == 0 && PlayerPrefs.GetInt("TIME_MIL") == 0)
		{
			m_isBestTime = true;
		}	
	}
#endregion
	
#region //freeapp
	/// <summary>
	/// First-run setup, guarded by isFreeApp in the stored record. It stores SelectedShuriken as
	/// the first selected spell, turns both sound settings on, starts the music and shows the
	/// first-run prompt with listener state 7. It then sets isFreeApp to 1 and saves, so the block
	/// runs once per stored record. It runs before CheckSounds in Start, so CheckSounds reads the
	/// 1s just written.
	/// </summary>
	private void CheckFreeApp()
	{
		
		if(m_evtarelAppProps.isFreeApp == 0)
		{
			PlayerPrefs.SetString("SELECTED_SPELLS1", "SelectedShuriken");
			PlayerPrefs.SetInt("SOUND_BGM", 1);
			PlayerPrefs.SetInt("SOUND_SFX", 1);
			PlayerPrefs.Save();
			m_Bgm.Play();
			EtceteraAndroid.showAlert("" + m_ALERT, "" + m_ALERT_FIRST, "" + m_ALERT_YES, "" + m_ALERT_NO);
			EtceteraAndroidEventListener.state = 7;
			m_evtarelAppProps.isFreeApp = 1;
			EvtarelSaveAdsManagerScript.SaveEvtarelApp(m_evtarelAppProps);
		}
	}
	
	/// <summary>
	/// Sets isLaunch to 1 and saves it, so LoadEvtarel on the next launch counts this run.
	/// </summary>
	private void CheckStarPlayer()
	{
		
		// Skips the save when the flag is already 1. LoadEvtarel clears it on every load, so in
		// practice it saves once per launch.
		if(m_evtarelAppProps.isLaunch == 0)
		{
			m_evtarelAppProps.isLaunch = 1;
			EvtarelSaveAdsManagerScript.SaveEvtarelApp(m_evtarelAppProps);
		}
	}
#endregion
	
#region //rankingprompt
	/// <summary>
	/// Shows the counter prompt with listener state 9 once the counter raised by LoadEvtarel is
	/// exactly 4. It then stores -1, so five more counted launches (-1 up to 4) pass before the
	/// prompt comes back. A value above 4 never matches this test.
	/// </summary>
	private void CheckRankingCounter()
	{
		if(m_evtarelAppProps.rankingCounter == 4)
		{
			EtceteraAndroid.showAlert("" + m_ALERT, "" + m_ALERT_RATE, "" + m_ALERT_YES, "" + m_ALERT_NO);
			EtceteraAndroidEventListener.state = 9;
			m_evtarelAppProps.rankingCounter = -1;
			EvtarelSaveAdsManagerScript.SaveEvtarelApp(m_evtarelAppProps);
		}
	}
#endregion
	
	/// <summary>
	/// Set when the spells or options panel opens and cleared on the way back. While it is true,
	/// the Spells and Options buttons ignore clicks, so the two panels cannot be opened together.
	/// </summary>
	private bool m_isOption;
	/// <summary>
	/// While true, the Start, Spells and Options buttons ignore clicks and BackSpells does nothing.
	/// </summary>
	private bool m_isReset;
	/// <summary>
	/// When true, BackSpells moves out only the first group of spell controls instead of calling
	/// SpellsOut.
	/// </summary>
	private bool m_isSpellsSecPage;
	
#region //transition
	/// <summary>
	/// Slides the main page on screen and sets android_state to MAIN_MENU, which makes later
	/// back-key presses in FixedUpdate do nothing. Delays from 0.15 to 0.65 s stagger the pieces so
	/// they arrive one after another. Example on an 800-pixel-wide screen: the Start anchor goes to
	/// x = 464, and XYPosGameObject subtracts 0.25 of the width, so the button is drawn from x =
	/// 264.
	/// </summary>
	private void MainMenuIn()
	{
		android_state = MAIN_MENU;
		iTween.MoveTo(m_tweenObjNinja, iTween.Hash("x", (Screen.width * 0.44f), "time", 0.3, "easeType", "easeInExpo", "loopType", "none", "delay", .15));
		iTween.MoveTo(m_tweenObjWizard, iTween.Hash("x", -(Screen.width * 0.587f), "time", 0.3, "easeType", "easeInExpo", "loopType", "none", "delay", .15));
		
		iTween.MoveTo(m_tweenObjectBtn, iTween.Hash("x", m_hiRes ? (Screen.width * 0.58f) : (Screen.width * 0.58f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
		iTween.MoveTo(m_tweenObjectBtn1, iTween.Hash("x", m_hiRes ? (Screen.width * 0.75f) : (Screen.width * 0.75f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.35));
		iTween.MoveTo(m_tweenObjectBtn2, iTween.Hash("x", m_hiRes ? (Screen.width * 0.58f) : (Screen.width * 0.58f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.45));
		iTween.MoveTo(m_tweenObjectBtn3, iTween.Hash("x", m_hiRes ? (Screen.width * 0.75f) : (Screen.width * 0.75f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.55));
		iTween.MoveTo(m_tweenObjectLbl, iTween.Hash("x", (Screen.width * 0.33f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.65));
		
		iTween.MoveTo(m_tweenObjMoreApps, iTween.Hash("x", m_hiRes ? (Screen.width * 1.07f) : (Screen.width * 1.08f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.55));
		iTween.MoveTo(m_tweenObjSendFeedback, iTween.Hash("x", m_hiRes ? (Screen.width * 1.15f) : (Screen.width * 1.16f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.55));
		iTween.MoveTo(m_tweenObjBuyFull, iTween.Hash("x", m_hiRes ? (Screen.width * 0.99f) : (Screen.width * 0.99f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.55));
		iTween.MoveTo(m_tweenObjFB, iTween.Hash("x", m_hiRes ? (Screen.width * 0.33f) : (Screen.width * 0.34f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.65));
		iTween.MoveTo(m_tweenObjTW, iTween.Hash("x", m_hiRes ? (Screen.width * 0.42f) : (Screen.width * 0.43f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.65));
	}
	
	/// <summary>
	/// Moves the main-page anchors to negative x so their GUI rectangles leave the screen. The
	/// Start button ends at -0.25W - 0.25W = -0.5W, which is -400 on an 800-wide screen. The Wizard
	/// anchor goes right instead, to 1.0W, and XYPosGameObject's +1.0W offset turns that into 2.0W,
	/// past the right edge. Callers pair this with SpellsIn or OptionsIn, whose later delays let
	/// this page leave first.
	/// </summary>
	private void MainMenuOut()
	{
		iTween.MoveTo(m_tweenObjNinja, iTween.Hash("x", -(Screen.width * 0.33f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.25));
		iTween.MoveTo(m_tweenObjWizard, iTween.Hash("x", (Screen.width * 1.0f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.25));
		
		iTween.MoveTo(m_tweenObjectBtn, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.25));
		iTween.MoveTo(m_tweenObjectBtn1, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.35));
		iTween.MoveTo(m_tweenObjectBtn2, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.45));
		iTween.MoveTo(m_tweenObjectBtn3, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.55));
		iTween.MoveTo(m_tweenObjectLbl, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.65));
		
		iTween.MoveTo(m_tweenObjMoreApps, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.45));
		iTween.MoveTo(m_tweenObjSendFeedback, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.45));
		iTween.MoveTo(m_tweenObjBuyFull, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.45));
		iTween.MoveTo(m_tweenObjFB, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.65));
		iTween.MoveTo(m_tweenObjTW, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.65));
	}
	
	/// <summary>
	/// Brings the shop page in after MainMenuOut, with delays of 0.45 to 0.85 s. All shop buttons
	/// come in. For each spell it reads the purchase pref and moves either the ...Qty anchor or the
	/// plain icon anchor to the same column. The pref keys do not all follow the anchor names:
	/// tornado uses IS_WIND_PURCHASED and the GS anchors use IS_SWORD_PURCHASED, matching the keys
	/// in BuyItemSpell and SpellsOut.
	/// </summary>
	private void SpellsIn()
	{
		iTween.MoveTo(m_tweenObjLblSpell, iTween.Hash("x", (Screen.width * 1.01f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.65));
		iTween.MoveTo(m_tweenObjBtnSpellBack, iTween.Hash("x", (Screen.width * 0.3f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.65));
		iTween.MoveTo(m_tweenObjBtnSpellDD, iTween.Hash("x", m_hiRes ? (Screen.width * 0.5f) : (Screen.width * 0.5f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		iTween.MoveTo(m_tweenObjBtnSpellDA, iTween.Hash("x", m_hiRes ? (Screen.width * 0.65f) : (Screen.width * 0.65f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		iTween.MoveTo(m_tweenObjBtnSpellDM, iTween.Hash("x", m_hiRes ? (Screen.width * 0.55f) : (Screen.width * 0.55f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		iTween.MoveTo(m_tweenObjBtnSpellBF, iTween.Hash("x", m_hiRes ? (Screen.width * 0.65f) : (Screen.width * 0.65f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		iTween.MoveTo(m_tweenObjBtnSpellNT, iTween.Hash("x", m_hiRes ? (Screen.width * 0.77f) : (Screen.width * 0.77f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.65));
		
		iTween.MoveTo(m_tweenObjBtnSpellFire, iTween.Hash("x", m_hiRes ? (Screen.width * 0.955f) : (Screen.width * 0.955f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.85));
		iTween.MoveTo(m_tweenObjBtnSpellIce, iTween.Hash("x", m_hiRes ? (Screen.width * 1.064f) : (Screen.width * 1.064f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.85));
		iTween.MoveTo(m_tweenObjBtnSpellLightning, iTween.Hash("x", m_hiRes ? (Screen.width * 1.18f) : (Screen.width * 1.18f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.85));
		iTween.MoveTo(m_tweenObjBtnSpellTornado, iTween.Hash("x", m_hiRes ? (Screen.width * 0.84f) : (Screen.width * 0.84f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.85));
		iTween.MoveTo(m_tweenObjBtnSpellHeal, iTween.Hash("x", m_hiRes ? (Screen.width * 0.955f) : (Screen.width * 0.955f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.85));
		iTween.MoveTo(m_tweenObjBtnSpellGS, iTween.Hash("x", m_hiRes ? (Screen.width * 1.067f) : (Screen.width * 1.067f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.85));
		
		// Missing purchase keys read as 0, so a spell that was never flagged shows its plain icon,
		// not its count.
		if(PlayerPrefs.GetInt("IS_DD_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellDDIconQty, iTween.Hash("x", m_hiRes ? (Screen.width * 0.47f) : (Screen.width * 0.47f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.45));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellDDIcon, iTween.Hash("x", m_hiRes ? (Screen.width * 0.47f) : (Screen.width * 0.47f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.45));
		}
		
		if(PlayerPrefs.GetInt("IS_DA_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellDAIconQty, iTween.Hash("x", m_hiRes ? (Screen.width * 0.62f) : (Screen.width * 0.62f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.45));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellDAIcon, iTween.Hash("x", m_hiRes ? (Screen.width * 0.62f) : (Screen.width * 0.62f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.45));
		}
		
		if(PlayerPrefs.GetInt("IS_DM_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellDMIconQty, iTween.Hash("x", m_hiRes ? (Screen.width * 0.52f) : (Screen.width * 0.52f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.45));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellDMIcon, iTween.Hash("x", m_hiRes ? (Screen.width * 0.52f) : (Screen.width * 0.52f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.45));
		}
		
		if(PlayerPrefs.GetInt("IS_BF_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellBFIconQty, iTween.Hash("x", m_hiRes ? (Screen.width * 0.62f) : (Screen.width * 0.62f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.45));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellBFIcon, iTween.Hash("x", m_hiRes ? (Screen.width * 0.62f) : (Screen.width * 0.62f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.45));
		}
		
		//shuriken
		if(PlayerPrefs.GetInt("IS_SHURIKEN_PURCHASED", 0) == 1)
		{
			// Start writes IS_SHURIKEN_PURCHASED as 1 on every launch, so this branch is the one
			// taken and the shuriken count icon comes in.
			iTween.MoveTo(m_tweenObjLblSpellShurikenIconQty, iTween.Hash("x", m_hiRes ? (Screen.width * 0.8f) : (Screen.width * 0.8f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellShurikenIcon, iTween.Hash("x", m_hiRes ? (Screen.width * 0.8f) : (Screen.width * 0.8f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
		}
		
		if(PlayerPrefs.GetInt("IS_FIRE_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellFireIconQty, iTween.Hash("x", m_hiRes ? (Screen.width * 0.915f) : (Screen.width * 0.915f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellFireIcon, iTween.Hash("x", m_hiRes ? (Screen.width * 0.915f) : (Screen.width * 0.915f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
		}
		
		if(PlayerPrefs.GetInt("IS_ICE_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellIceIconQty, iTween.Hash("x", m_hiRes ? (Screen.width * 1.03f) : (Screen.width * 1.03f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellIceIcon, iTween.Hash("x", m_hiRes ? (Screen.width * 1.03f) : (Screen.width * 1.03f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
		}
		
		if(PlayerPrefs.GetInt("IS_LIGHTNING_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellLightningIconQty, iTween.Hash("x", m_hiRes ? (Screen.width * 1.147f) : (Screen.width * 1.147f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellLightningIcon, iTween.Hash("x", m_hiRes ? (Screen.width * 1.147f) : (Screen.width * 1.147f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
		}
		
		if(PlayerPrefs.GetInt("IS_WIND_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellTornadoIconQty, iTween.Hash("x", m_hiRes ? (Screen.width * 0.8f) : (Screen.width * 0.8f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellTornadoIcon, iTween.Hash("x", m_hiRes ? (Screen.width * 0.8f) : (Screen.width * 0.8f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
		}
		
		if(PlayerPrefs.GetInt("IS_HEAL_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellHealIconQty, iTween.Hash("x", m_hiRes ? (Screen.width * 0.915f) : (Screen.width * 0.915f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellHealIcon, iTween.Hash("x", m_hiRes ? (Screen.width * 0.915f) : (Screen.width * 0.915f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
		}
		
		if(PlayerPrefs.GetInt("IS_SWORD_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellGSIconQty, iTween.Hash("x", m_hiRes ? (Screen.width * 1.03f) : (Screen.width * 1.03f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellGSIcon, iTween.Hash("x", m_hiRes ? (Screen.width * 1.03f) : (Screen.width * 1.03f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
		}
		
		iTween.MoveTo(m_tweenObjLblSpellNTIcon, iTween.Hash("x", (Screen.width * 0.78f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.7));
	}
	
	/// <summary>
	/// Instant move (time and delay 0) to -0.25 of the width. The -0.40W offset in XYPosGameObject
	/// then places the control at -0.65W, off screen. BuyItemSpell uses it to hide a plain spell
	/// icon.
	/// </summary>
	private void SpellsIconOut(GameObject p_tweenObjSpellOut)
	{
		iTween.MoveTo(p_tweenObjSpellOut, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
	}
	
	/// <summary>
	/// Instant move to one of seven shop columns chosen by p_xState: 0 → 0.47, 1 → 0.62, 2 → 0.52,
	/// 3 → 0.915, 4 → 1.03, 5 → 1.147 and 6 → 0.8 of the screen width. Spells drawn in the same
	/// column share a state, which is why BuyItemSpell passes 1 for both DA and BF, 3 for fire and
	/// heal, and 4 for ice and sword. Any other value leaves targetX at 0, which XYPosGameObject
	/// turns into -0.40W, off screen.
	/// </summary>
	private void SpellsIconIn(GameObject p_tweenObjSpellIn, int p_xState)
	{
		float targetX = 0;
		switch(p_xState)
		{
			case 0:
			targetX = m_hiRes ? (Screen.width * 0.47f) : (Screen.width * 0.47f);
			break;
			
			case 1:
			targetX = m_hiRes ? (Screen.width * 0.62f) : (Screen.width * 0.62f);
			break;
			
			case 2:
			targetX = m_hiRes ? (Screen.width * 0.52f) : (Screen.width * 0.52f);					
			break;
			
			case 3:
			targetX = m_hiRes ? (Screen.width * 0.915f) : (Screen.width * 0.915f);					
			break;
			
			case 4:
			targetX = m_hiRes ? (Screen.width * 1.03f) : (Screen.width * 1.03f);					
			break;
			
			case 5:
			targetX = m_hiRes ? (Screen.width * 1.147f) : (Screen.width * 1.147f);					
			break;
			
			case 6:
			targetX = m_hiRes ? (Screen.width * 0.8f) : (Screen.width * 0.8f);					
			break;
		}
		iTween.MoveTo(p_tweenObjSpellIn, iTween.Hash("x", targetX,"time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
	}
	
	/// <summary>
	/// Reverse of SpellsIn: moves the shop anchors to negative x and picks the Qty or plain icon
	/// from the same purchase prefs that SpellsIn read. The spells label goes to -0.55W, and its
	/// -1.0W GUI offset puts it at -1.55W. Delays of 0.2 to 0.75 s let the buttons leave before the
	/// label.
	/// </summary>
	private void SpellsOut()
	{
		iTween.MoveTo(m_tweenObjLblSpell, iTween.Hash("x", -(Screen.width * 0.55f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.75));
		iTween.MoveTo(m_tweenObjBtnSpellBack, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.25));
		iTween.MoveTo(m_tweenObjBtnSpellDD, iTween.Hash("x", -(Screen.width * 0.4f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.2));
		iTween.MoveTo(m_tweenObjBtnSpellDA, iTween.Hash("x", -(Screen.width * 0.4f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.2));
		iTween.MoveTo(m_tweenObjBtnSpellDM, iTween.Hash("x", -(Screen.width * 0.45f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.2));
		iTween.MoveTo(m_tweenObjBtnSpellBF, iTween.Hash("x", -(Screen.width * 0.4f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.2));
		iTween.MoveTo(m_tweenObjBtnSpellNT, iTween.Hash("x", -(Screen.width * 0.38f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
		iTween.MoveTo(m_tweenObjBtnSpellFire, iTween.Hash("x", -(Screen.width * 0.4f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.4));
		iTween.MoveTo(m_tweenObjBtnSpellIce, iTween.Hash("x", -(Screen.width * 0.4f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.4));
		iTween.MoveTo(m_tweenObjBtnSpellLightning, iTween.Hash("x", -(Screen.width * 0.45f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.4));
		iTween.MoveTo(m_tweenObjBtnSpellTornado, iTween.Hash("x", -(Screen.width * 0.4f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.4));
		iTween.MoveTo(m_tweenObjBtnSpellHeal, iTween.Hash("x", -(Screen.width * 0.4f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.4));
		iTween.MoveTo(m_tweenObjBtnSpellGS, iTween.Hash("x", -(Screen.width * 0.4f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.4));
		
		if(PlayerPrefs.GetInt("IS_DD_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellDDIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellDDIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
		}
		
		if(PlayerPrefs.GetInt("IS_DA_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellDAIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellDAIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
		}
		
		if(PlayerPrefs.GetInt("IS_DM_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellDMIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellDMIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
		}
		
		if(PlayerPrefs.GetInt("IS_BF_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellBFIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellBFIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
		}
		
		//shuriken
		if(PlayerPrefs.GetInt("IS_SHURIKEN_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellShurikenIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellShurikenIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		}
		
		if(PlayerPrefs.GetInt("IS_FIRE_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellFireIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellFireIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		}
		
		if(PlayerPrefs.GetInt("IS_ICE_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellIceIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellIceIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		}
		
		if(PlayerPrefs.GetInt("IS_LIGHTNING_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellLightningIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellLightningIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		}
		
		if(PlayerPrefs.GetInt("IS_WIND_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellTornadoIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellTornadoIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		}
		
		if(PlayerPrefs.GetInt("IS_HEAL_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellHealIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellHealIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		}
		
		if(PlayerPrefs.GetInt("IS_SWORD_PURCHASED", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjLblSpellGSIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		}
		else
		{
			iTween.MoveTo(m_tweenObjLblSpellGSIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
		}
		
		iTween.MoveTo(m_tweenObjLblSpellNTIcon, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.6));
	}
	
	/// <summary>
	/// Slides the options panel in. For each two-button setting it moves only the button matching
	/// the stored value: SOUND_BGM or SOUND_SFX at 0 brings the OFF button and anything else the ON
	/// one; LEFT_HAND at 1 brings the left-hand button and anything else the right-hand one.
	/// Missing keys read as 0.
	/// </summary>
	private void OptionsIn()
	{
		iTween.MoveTo(m_tweenObjLblOption, iTween.Hash("x", (Screen.width * 0.95f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.65));
		iTween.MoveTo(m_tweenObjBtnOptionBack, iTween.Hash("x", (Screen.width * 0.33f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.65));
		if(PlayerPrefs.GetInt("SOUND_BGM", 0) == 0)
		{
			iTween.MoveTo(m_tweenObjBtnOptionBgmOFF, iTween.Hash("x", (Screen.width * 0.45f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.75));
		}
		else
		{
			iTween.MoveTo(m_tweenObjBtnOptionBgmON, iTween.Hash("x", (Screen.width * 0.45f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.75));
		}
		
		if(PlayerPrefs.GetInt("SOUND_SFX", 0) == 0)
		{
			iTween.MoveTo(m_tweenObjBtnOptionSfxOFF, iTween.Hash("x", (Screen.width * 0.7f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.85));
		}
		else
		{
			iTween.MoveTo(m_tweenObjBtnOptionSfxON, iTween.Hash("x", (Screen.width * 0.7f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.85));	
		}
		
		iTween.MoveTo(m_tweenObjBtnOption3, iTween.Hash("x", (Screen.width * 0.95f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.95));
		
		if(PlayerPrefs.GetInt("LEFT_HAND", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjBtnOptionLeftHand, iTween.Hash("x", (Screen.width * 0.68f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 1.1));
		}
		else
		{
			iTween.MoveTo(m_tweenObjBtnOptionRightHand, iTween.Hash("x", (Screen.width * 0.68f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 1.1));
		}
	}
	
	/// <summary>
	/// Reads the same prefs as OptionsIn, so it moves out the button of each pair that is on
	/// screen. The OnGUI toggles change the pref and swap the visible button together, which keeps
	/// this choice in step.
	/// </summary>
	private void OptionsOut()
	{
		iTween.MoveTo(m_tweenObjLblOption, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.55));
		iTween.MoveTo(m_tweenObjBtnOptionBack, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
		if(PlayerPrefs.GetInt("SOUND_BGM", 0) == 0)
		{
			iTween.MoveTo(m_tweenObjBtnOptionBgmOFF, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
		}
		else
		{
			iTween.MoveTo(m_tweenObjBtnOptionBgmON, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
		}
			
		if(PlayerPrefs.GetInt("SOUND_SFX", 0) == 0)
		{
			iTween.MoveTo(m_tweenObjBtnOptionSfxOFF, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.35));
		}
		else
		{
			iTween.MoveTo(m_tweenObjBtnOptionSfxON, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.35));	
		}
		
		iTween.MoveTo(m_tweenObjBtnOption3, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.45));
		
		if(PlayerPrefs.GetInt("LEFT_HAND", 0) == 1)
		{
			iTween.MoveTo(m_tweenObjBtnOptionLeftHand, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.5));
		}
		else
		{
			iTween.MoveTo(m_tweenObjBtnOptionRightHand, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.5));
		}
	}
#endregion
	
#region //Purchasing
	/// <summary>
	/// Handles a click on a shop item in three steps. If the item's IS_..._PURCHASED pref is 0 or
	/// missing, it only shows that item's prompt and stores p_etcListenerState. Otherwise, if
	/// NINJA_TOKENS is below p_itemPrice, it shows the token prompt with state 4. Otherwise it adds
	/// one to the item's count pref, subtracts the price, saves, swaps the icons and raises the
	/// NinjaTokens statics. Example: 7 tokens at price 5 leave 2 and add one to the count; the next
	/// click finds 2 &lt; 5 and prompts.
	/// </summary>
	private void BuyItemSpell(string p_ITEM_PURCHASED, string p_alertMsg, int p_etcListenerState, string p_ITEM_NUM, int p_itemPrice, string p_itemTokenType, string p_spellType)
	{
		if(PlayerPrefs.GetInt("" + p_ITEM_PURCHASED, 0) == 0)
		{
			EtceteraAndroid.showAlert("" + m_ALERT, "" + p_alertMsg, "" + m_ALERT_YES, "" + m_ALERT_NO);
			EtceteraAndroidEventListener.state = p_etcListenerState;
		}
		else if(PlayerPrefs.GetInt("NINJA_TOKENS", 0) < p_itemPrice)
		{
			EtceteraAndroid.showAlert("" + m_ALERT, "" + m_ALERT_BUY_TOKEN, "" + m_ALERT_YES, "" + m_ALERT_NO);
			EtceteraAndroidEventListener.state = 4;
		}
		else
		{
			// The test above guarantees a balance of at least p_itemPrice here, so subtracting the
			// price leaves it at 0 or more.
			PlayerPrefs.SetInt("" + p_ITEM_NUM, PlayerPrefs.GetInt("" + p_ITEM_NUM, 0) + 1);
			PlayerPrefs.SetInt("NINJA_TOKENS", PlayerPrefs.GetInt("NINJA_TOKENS", 0) - p_itemPrice);
			PlayerPrefs.Save();
			
			// p_spellType picks which icon pair to swap. An unknown string matches no case and
			// skips the swap, but the purchase written above still stands.
			switch(p_spellType)
			{
				case "doubledamage":
				SpellsIconOut(m_tweenObjLblSpellDDIcon);
				SpellsIconIn(m_tweenObjLblSpellDDIconQty, 0);
				break;
				
				case "doubleattack":
				SpellsIconOut(m_tweenObjLblSpellDAIcon);
				SpellsIconIn(m_tweenObjLblSpellDAIconQty, 1);
				break;
				
				case "doublemovement":
				SpellsIconOut(m_tweenObjLblSpellDMIcon);
				SpellsIconIn(m_tweenObjLblSpellDMIconQty, 2);
				break;
				
				case "bearfood":
				SpellsIconOut(m_tweenObjLblSpellBFIcon);
				SpellsIconIn(m_tweenObjLblSpellBFIconQty, 1);
				break;
				
				case "fire":
				SpellsIconOut(m_tweenObjLblSpellFireIcon);
				SpellsIconIn(m_tweenObjLblSpellFireIconQty, 3);
				break;
				
				case "ice":
				SpellsIconOut(m_tweenObjLblSpellIceIcon);
				SpellsIconIn(m_tweenObjLblSpellIceIconQty, 4);
				break;
				
				case "lightning":
				SpellsIconOut(m_tweenObjLblSpellLightningIcon);
				SpellsIconIn(m_tweenObjLblSpellLightningIconQty, 5);
				break;
				
				case "tornado":
				SpellsIconOut(m_tweenObjLblSpellTornadoIcon);
				SpellsIconIn(m_tweenObjLblSpellTornadoIconQty, 6);
				break;
				
				case "heal":
				SpellsIconOut(m_tweenObjLblSpellHealIcon);
				SpellsIconIn(m_tweenObjLblSpellHealIconQty, 3);
				break;
				
				case "sword":
				SpellsIconOut(m_tweenObjLblSpellGSIcon);
				SpellsIconIn(m_tweenObjLblSpellGSIconQty, 4);
				break;
			}

			// The balance static is reread from PlayerPrefs so it matches storage. The per-item
			// static below is raised by one alongside the count pref written above, so OnGUI shows
			// both new values right away.
			NinjaTokens.s_ninjaTokens = PlayerPrefs.GetInt("NINJA_TOKENS", 0);
			switch(p_itemTokenType)
			{
				case "DD":
				NinjaTokens.s_dd++;
				break;
				
				case "DA":
				NinjaTokens.s_da++;
				break;
				
				case "DM":
				NinjaTokens.s_dm++;
				break;
				
				case "BF":
				NinjaTokens.s_bf++;
				break;
				
				case "FIRE":
				NinjaTokens.s_fire++;
				break;
				
				case "ICE":
				NinjaTokens.s_ice++;
				break;
				
				case "LIGHTNING":
				NinjaTokens.s_lightning++;
				break;
				
				case "TORNADO":
				NinjaTokens.s_tornado++;
				break;
				
				case "HEAL":
				NinjaTokens.s_heal++;
				break;
				
				case "SWORD":
				NinjaTokens.s_sword++;
				break;
			}
		}	
	}
	
	
#endregion	
	
#region //android back key
	/// <summary>
	/// Closes the shop and slides the main page back; it does nothing while m_isReset is true. It
	/// clears m_isOption, which re-enables the Spells and Options buttons; callers clear m_isShop
	/// themselves afterwards. With m_isSpellsSecPage set, it moves out only the label, back button,
	/// token controls and the four first-group spells, then clears the flag. Otherwise SpellsOut
	/// moves the whole shop.
	/// </summary>
	private void BackSpells()
	{
		if(m_isReset == false)
		{
			m_isOption = false;
			if(m_isSpellsSecPage == true)
			{
				m_isSpellsSecPage = false;					
				iTween.MoveTo(m_tweenObjLblSpell, iTween.Hash("x", -(Screen.width * 0.55f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.75));
				iTween.MoveTo(m_tweenObjBtnSpellBack, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.25));
				iTween.MoveTo(m_tweenObjBtnSpellNT, iTween.Hash("x", -(Screen.width * 0.38f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
				
				iTween.MoveTo(m_tweenObjBtnSpellDD, iTween.Hash("x", -(Screen.width * 0.4f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.2));
				iTween.MoveTo(m_tweenObjBtnSpellDA, iTween.Hash("x", -(Screen.width * 0.4f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.2));
				iTween.MoveTo(m_tweenObjBtnSpellDM, iTween.Hash("x", -(Screen.width * 0.45f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.2));
				iTween.MoveTo(m_tweenObjBtnSpellBF, iTween.Hash("x", -(Screen.width * 0.4f), "time", 0.4, "easeType", "easeInExpo", "loopType", "none", "delay", 0.2));
				
				if(PlayerPrefs.GetInt("IS_DD_PURCHASED", 0) == 1)
				{
					iTween.MoveTo(m_tweenObjLblSpellDDIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
				}
				else
				{
					iTween.MoveTo(m_tweenObjLblSpellDDIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
				}
				
				if(PlayerPrefs.GetInt("IS_DA_PURCHASED", 0) == 1)
				{
					iTween.MoveTo(m_tweenObjLblSpellDAIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
				}
				else
				{
					iTween.MoveTo(m_tweenObjLblSpellDAIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
				}
				
				if(PlayerPrefs.GetInt("IS_DM_PURCHASED", 0) == 1)
				{
					iTween.MoveTo(m_tweenObjLblSpellDMIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
				}
				else
				{
					iTween.MoveTo(m_tweenObjLblSpellDMIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
				}
				
				if(PlayerPrefs.GetInt("IS_BF_PURCHASED", 0) == 1)
				{
					iTween.MoveTo(m_tweenObjLblSpellBFIconQty, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
				}
				else
				{
					iTween.MoveTo(m_tweenObjLblSpellBFIcon, iTween.Hash("x", -(Screen.width * 0.25f),"time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.4));
				}
				
				iTween.MoveTo(m_tweenObjLblSpellNTIcon, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0.4, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
				
				MainMenuIn();
			}
			else
			{
				SpellsOut();
				MainMenuIn();	
			}
		}
	}
#endregion
	
#region //GUI ButtonLabels
	/// <summary>
	/// Which panels OnGUI draws: m_isShop adds the spells shop and m_isSetting adds the options
	/// panel. Both start false in Awake. The Spells and Options buttons set them, and the back
	/// paths clear them.
	/// </summary>
	private bool m_isShop;
	private bool m_isSetting;
	
	/// <summary>
	/// Control sizes cached by RectHW as multiples of the normalized ratios. The digits in each
	/// name give the multiplier: m_xSize13 is 1.3 × m_normRatioX and m_ySize050 is 0.5 ×
	/// m_normRatioY.
	/// </summary>
	private float m_xSize3;
	private float m_ySize11;
	private float m_xSize45;
	private float m_xSize13;
	private float m_ySize13;
	private float m_xSize070;
	private float m_ySize070;
	private float m_ySize050;
	private float m_xSize090;
	private float m_ySize090;
	private float m_xSize075;
	private float m_ySize065;
	private float m_xSize1;
	private float m_ySize1;

	/// <summary>
	/// Unity calls this once per GUI event, several times a frame. Each GUI.Button call both draws
	/// its control and returns true during the event in which it was clicked. Every rectangle
	/// position comes from fields that XYPosGameObject refreshes in FixedUpdate, so the controls
	/// follow the iTween anchors. Controls that look hidden are still drawn, only off screen.
	/// </summary>
	private void OnGUI()
	{
		//GUISkin Button!
		GUI.Label(new Rect(10, 0, 200, 50), VERSION, m_versionStyle);
		// Set after the version label, so only the controls below take bbSkin styles.
		GUI.skin = bbSkin;
		// The main page is drawn unless both flags are true. Opening a panel sets only one of
		// them, because m_isOption blocks opening the other. So the main-page controls keep being
		// drawn, and MainMenuOut hides them by moving them off screen, not this test.
		if(m_isShop == false || m_isSetting == false)
		{
			GUI.Label(new Rect(xPosNinja, yPosNinja, m_xSize3, m_ySize11), "", "LblNinja");
			GUI.Label(new Rect(xPosWizard, yPosWizard, m_xSize45, m_ySize11), "", "LblWizard");
			
			// A click here is ignored while m_isReset is true.
			if(GUI.Button(new Rect(xPosBtn, yPosBtn, m_xSize13, m_ySize13), "", "BtnStart") && m_isReset == false)
			{
				// Billing is stopped before the scene change only when
				// InAppBillingScript.s_isReady is 1.
				if(InAppBillingScript.s_isReady == 1)
				{
					IABAndroid.stopBillingService();
				}
				// Loading the game scene destroys this menu, and OnDestroy then removes the anchor
				// objects.
				Application.LoadLevel("GameScene");
			}
			// Opening the shop. m_isOption blocks the Options button until the shop closes, and
			// android_state SPELLS routes the back key to BackSpells. MainMenuOut and SpellsIn
			// start together, and their delays order the slide.
			if(GUI.Button(new Rect(xPosBtn1, yPosBtn1, m_xSize13, m_ySize13), "", "BtnSpells") && m_isOption == false && m_isReset == false)
			{
				m_isOption = true;							
				m_isShop = true;
				android_state = SPELLS;
				MainMenuOut();
				SpellsIn();
				FlurryManager.FlurryStoreEvent();
			}
			// Same pattern as the Spells button, but it sets m_isSetting and android_state OPTION,
			// so the back key runs the options exit in FixedUpdate.
			if(GUI.Button(new Rect(xPosBtn2, yPosBtn2, m_xSize13, m_ySize13),"", "BtnOption") && m_isOption == false && m_isReset == false)
			{
				m_isOption = true;	
				m_isSetting = true;
				android_state = OPTION;
				MainMenuOut();
				OptionsIn();
			}
			// From here the buttons form an else-if chain: in the event where one reports a click,
			// the ones after it are not drawn or checked. Reset only shows its prompt with
			// listener state 6; it does not check m_isReset or m_isOption.
			if(GUI.Button(new Rect(xPosBtn3, yPosBtn3, m_xSize13, m_ySize13),"", "BtnReset")) //resets game
			{
				EtceteraAndroid.showAlert("" + m_ALERT, "" + m_ALERT_RESET, "" + m_ALERT_YES, "" + m_ALERT_NO);
				EtceteraAndroidEventListener.state = 6;
			}
			else if(GUI.Button(new Rect(xPosMoreApps, yPosMoreApps, m_xSize070, m_ySize070),"", "BtnMoreApps"))
			{
				EvtarelAdsManagerScript.EvtarelMoreApps();
			}
			
			else if(GUI.Button(new Rect(xPosSendFeedback, yPosSendFeedback, m_xSize070, m_ySize070),"", "BtnSendFB"))
			{
				// Send and buy-full only show their prompts, with states 10 and 8; nothing else
				// changes in this class.
				EtceteraAndroid.showAlert("" + m_ALERT, "" + m_ALERT_SEND, "" + m_ALERT_YES, "" + m_ALERT_NO);
				EtceteraAndroidEventListener.state = 10;
			}
			
			else if(GUI.Button(new Rect(xPosBuyFull, yPosBuyFull, m_xSize070, m_ySize070),"", "BtnBuyFull"))
			{
				// The message body joins two localized strings with a newline.
				EtceteraAndroid.showAlert("" + m_ALERT, "" + m_ALERT_BUYFULL + "\n" + m_ALERT_BUYFULL2, "" + m_ALERT_YES, "" + m_ALERT_NO);
				EtceteraAndroidEventListener.state = 8;
			}
			else if(GUI.Button(new Rect(xPosFB, yPosFB, m_xSize075, m_ySize065),"", "BtnFb"))
			{
				Facebook();
			}
			else if(GUI.Button(new Rect(xPosTW, yPosTW, m_xSize075, m_ySize065),"", "BtnTw"))
			{
				Twitter();
			}
			
			
			
			// Placeholder shown when CheckBestTime found no stored time. The label is 2.5 by 0.55
			// normalized units, which is 220 by 47.52 pixels on an 800x480 screen.
			if(m_isBestTime == true)
			{
				GUI.Label(new Rect(xPosLbl, yPosLbl, m_normRatioX * 2.5f, m_normRatioY * 0.55f), "-- : -- : --", m_hiRes ? "LblBestTime" : "LblBestTimeSmall");
			}
			else
			{
				// The parts are joined without padding, so m_min 1, m_sec 5 and m_mil 30 show as 1
				// : 5 : 30.
				GUI.Label(new Rect(xPosLbl, yPosLbl, m_normRatioX * 2.5f, m_normRatioY * 0.55f), "" + m_min + " : " + m_sec + " : "+ m_mil, m_hiRes ? "LblBestTime" : "LblBestTimeSmall");
			}
		}
		// Shop panel. The price buttons form one else-if chain, and the icon buttons below are
		// separate ifs. A purchasable item can be bought from its price button or its icon, and
		// both pass BuyItemSpell the same arguments.
		if(m_isShop == true)
		{
			GUI.Label(new Rect(xPosLblSpells, yPosLblSpells, m_normRatioX * 8.8f, m_normRatioY * 4.5f), "", "BgShop");
			// BackSpells slides the pages and clears m_isOption; clearing m_isShop here stops the
			// shop from being drawn.
			if(GUI.Button(new Rect(xPosBtnSpells, yPosBtnSpells, m_xSize1, m_ySize1),"", "BtnBack"))
			{
				BackSpells();
				m_isShop = false;
			}
			else if(GUI.Button(new Rect(xPosBtnSpellDD, yPosBtnSpellDD, m_xSize070, m_ySize050),"", m_hiRes ? "BtnSpellHolder" : "BtnSpellHolderSm"))
			{
				// Arguments, in order: purchase-flag pref, prompt text, listener state, count
				// pref, price in tokens, NinjaTokens counter to raise, and icon pair to swap. DD,
				// DA, DM and BF each cost 5 and use states 0 to 3.
				BuyItemSpell("IS_DD_PURCHASED", m_ALERT_DD, 0, "DD_NUM", 5, "DD", "doubledamage");
			}
			else if(GUI.Button(new Rect(xPosBtnSpellDA, yPosBtnSpellDA, m_xSize070, m_ySize050),"", m_hiRes ? "BtnSpellHolder" : "BtnSpellHolderSm"))
			{
				BuyItemSpell("IS_DA_PURCHASED", m_ALERT_DA, 1, "DA_NUM", 5, "DA", "doubleattack");
			}
			else if(GUI.Button(new Rect(xPosBtnSpellDM, yPosBtnSpellDM, m_xSize070, m_ySize050),"", m_hiRes ? "BtnSpellHolder" : "BtnSpellHolderSm"))
			{
				BuyItemSpell("IS_DM_PURCHASED", m_ALERT_DM, 2, "DM_NUM", 5, "DM", "doublemovement");
			}
			else if(GUI.Button(new Rect(xPosBtnSpellBF, yPosBtnSpellBF, m_xSize070, m_ySize050),"", m_hiRes ? "BtnSpellHolder" : "BtnSpellHolderSm"))
			{
				BuyItemSpell("IS_BF_PURCHASED", m_ALERT_BF, 3, "BF_NUM", 5, "BF", "bearfood");
			}
			else if(GUI.Button(new Rect(xPosBtnSpellNT, yPosBtnSpellNT, m_normRatioX * 1.1f, m_ySize11),"", "BtnNT"))
			{
				// The NT button buys nothing itself; it only shows its prompt with listener state
				// 5.
				EtceteraAndroid.showAlert("" + m_ALERT, "" + m_ALERT_NT, "" + m_ALERT_YES, "" + m_ALERT_NO);
				EtceteraAndroidEventListener.state = 5;
			}
			else if(GUI.Button(new Rect(xPosBtnSpellFire, yPosBtnSpellFire, m_xSize070, m_ySize050),"", m_hiRes ? "BtnPrice2" : "BtnPrice2"))
			{
				// Fire costs 2 and uses state 11; the items after it use states 12 to 16. The
				// number in each BtnPrice style name matches the price passed, for example
				// BtnPrice1 for lightning at 1 token.
				BuyItemSpell("IS_FIRE_PURCHASED", m_ALERT_FIRE, 11, "FIRE_NUM", 2, "FIRE", "fire");
			}
			else if(GUI.Button(new Rect(xPosBtnSpellGS, yPosBtnSpellGS, m_xSize070, m_ySize050),"", m_hiRes ? "BtnPrice4" : "BtnPrice4"))
			{
				BuyItemSpell("IS_SWORD_PURCHASED", m_ALERT_GS, 12, "SWORD_NUM", 4, "SWORD", "sword");
			}
			else if(GUI.Button(new Rect(xPosBtnSpellHeal, yPosBtnSpellHeal, m_xSize070, m_ySize050),"", m_hiRes ? "BtnSpellHolder" : "BtnSpellHolderSm"))
			{
				BuyItemSpell("IS_HEAL_PURCHASED", m_ALERT_HEAL, 13, "HEAL_NUM", 5, "HEAL", "heal");
			}
			else if(GUI.Button(new Rect(xPosBtnSpellIce, yPosBtnSpellIce, m_xSize070, m_ySize050),"", m_hiRes ? "BtnPrice2" : "BtnPrice2"))
			{
				BuyItemSpell("IS_ICE_PURCHASED", m_ALERT_ICE, 14, "ICE_NUM", 2, "ICE", "ice");
			}
			else if(GUI.Button(new Rect(xPosBtnSpellLightning, yPosBtnSpellLightning, m_xSize070, m_ySize050),"", m_hiRes ? "BtnPrice1" : "BtnPrice1"))
			{
				BuyItemSpell("IS_LIGHTNING_PURCHASED", m_ALERT_LIGHTNING, 15, "LIGHTNING_NUM", 1, "LIGHTNING", "lightning");
			}
			else if(GUI.Button(new Rect(xPosBtnSpellTornado, yPosBtnSpellTornado, m_xSize070, m_ySize050),"", m_hiRes ? "BtnPrice3" : "BtnPrice3"))
			{
				BuyItemSpell("IS_WIND_PURCHASED", m_ALERT_TORNADO, 16, "WIND_NUM", 3, "TORNADO", "tornado");
			}
			
			if(GUI.Button(new Rect(xPosBtnSpellDDIcon, yPosBtnSpellDDIcon, m_xSize090, m_ySize090),"", "IconDD"))
			{
				BuyItemSpell("IS_DD_PURCHASED", m_ALERT_DD, 0, "DD_NUM", 5, "DD", "doubledamage");
			}
			
			if(GUI.Button(new Rect(xPosBtnSpellDAIcon, yPosBtnSpellDAIcon, m_xSize090, m_ySize090),"", "IconDA"))
			{
				BuyItemSpell("IS_DA_PURCHASED", m_ALERT_DA, 1, "DA_NUM", 5, "DA", "doubleattack");
			}
			if(GUI.Button(new Rect(xPosBtnSpellDMIcon, yPosBtnSpellDMIcon, m_xSize090, m_ySize090),"", "IconDM"))
			{
				BuyItemSpell("IS_DM_PURCHASED", m_ALERT_DM, 2, "DM_NUM", 5, "DM", "doublemovement");
			}
			if(GUI.Button(new Rect(xPosBtnSpellBFIcon, yPosBtnSpellBFIcon, m_xSize090, m_ySize090),"", "IconBF"))
			{
				BuyItemSpell("IS_BF_PURCHASED", m_ALERT_BF, 3, "BF_NUM", 5, "BF", "bearfood");
			}
			
			// Counts shown beside the spells come from the NinjaTokens statics. Start loads them
			// from PlayerPrefs and BuyItemSpell raises them, so the numbers change on screen right
			// after a purchase.
			GUI.Box(new Rect(xPosBtnSpellDDIconQty, yPosBtnSpellDDIconQty, m_xSize090, m_ySize090), "" + NinjaTokens.s_dd, m_hiRes ? "IconDDQty" : "IconDDQtySm");
			GUI.Box(new Rect(xPosBtnSpellDAIconQty, yPosBtnSpellDAIconQty, m_xSize090, m_ySize090), "" + NinjaTokens.s_da, m_hiRes ? "IconDAQty" : "IconDAQtySm");
			GUI.Box(new Rect(xPosBtnSpellDMIconQty, yPosBtnSpellDMIconQty, m_xSize090, m_ySize090), "" + NinjaTokens.s_dm, m_hiRes ? "IconDMQty" : "IconDMQtySm");
			GUI.Box(new Rect(xPosBtnSpellBFIconQty, yPosBtnSpellBFIconQty, m_xSize090, m_ySize090), "" + NinjaTokens.s_bf, m_hiRes ? "IconBFQty" : "IconBFQtySm");
			
			// Current token balance; BuyItemSpell refreshes it from PlayerPrefs after each
			// purchase.
			GUI.Box(new Rect(xPosBtnSpellNTIcon, yPosBtnSpellNTIcon, m_normRatioX * 1.5f, m_ySize050), "" + NinjaTokens.s_ninjaTokens, m_hiRes ? "BgNT" : "BgNTSmall");
			
			if(GUI.Button(new Rect(xPosBtnSpellFireIcon, yPosBtnSpellFireIcon, m_xSize090, m_ySize090),"", "IconFire"))
			{
				BuyItemSpell("IS_FIRE_PURCHASED", m_ALERT_FIRE, 11, "FIRE_NUM", 2, "FIRE", "fire");
			}
			if(GUI.Button(new Rect(xPosBtnSpellGSIcon, yPosBtnSpellGSIcon, m_xSize090, m_ySize090),"", "IconGS"))
			{
				BuyItemSpell("IS_SWORD_PURCHASED", m_ALERT_GS, 12, "SWORD_NUM", 4, "SWORD", "sword");
			}
			if(GUI.Button(new Rect(xPosBtnSpellHealIcon, yPosBtnSpellHealIcon, m_xSize090, m_ySize090),"", "IconHeal"))
			{
				BuyItemSpell("IS_HEAL_PURCHASED", m_ALERT_HEAL, 13, "HEAL_NUM", 5, "HEAL", "heal");
			}
			if(GUI.Button(new Rect(xPosBtnSpellIceIcon, yPosBtnSpellIceIcon, m_xSize090, m_ySize090),"", "IconIce"))
			{
				BuyItemSpell("IS_ICE_PURCHASED", m_ALERT_ICE, 14, "ICE_NUM", 2, "ICE", "ice");
			}
			if(GUI.Button(new Rect(xPosBtnSpellLightningIcon, yPosBtnSpellLightningIcon, m_xSize090, m_ySize090),"", "IconLightning"))
			{
				BuyItemSpell("IS_LIGHTNING_PURCHASED", m_ALERT_LIGHTNING, 15, "LIGHTNING_NUM", 1, "LIGHTNING", "lightning");
			}
			
			// Shuriken has no BuyItemSpell call in this class: its plain icon is drawn as a Box,
			// and its count icon below carries no number.
			GUI.Box(new Rect(xPosBtnSpellShurikenIcon, yPosBtnSpellShurikenIcon, m_xSize090, m_ySize090),"", "IconShuriken");
			if(GUI.Button(new Rect(xPosBtnSpellTornadoIcon, yPosBtnSpellTornadoIcon, m_xSize090, m_ySize090),"", "IconTornado"))
			{
				BuyItemSpell("IS_WIND_PURCHASED", m_ALERT_TORNADO, 16, "WIND_NUM", 3, "TORNADO", "tornado");
			}
			
			if(GUI.Button(new Rect(xPosBtnSpellFireIconQty, yPosBtnSpellFireIconQty, m_xSize090, m_ySize090),"" + NinjaTokens.s_fire, m_hiRes ? "IconFireQty" : "IconFireQtySm"))
			{
			}
			if(GUI.Button(new Rect(xPosBtnSpellGSIconQty, yPosBtnSpellGSIconQty, m_xSize090, m_ySize090),"" + NinjaTokens.s_sword, m_hiRes ? "IconGSQty" : "IconGSQtySm"))
			{
			}
			if(GUI.Button(new Rect(xPosBtnSpellHealIconQty, yPosBtnSpellHealIconQty, m_xSize090, m_ySize090),"" + NinjaTokens.s_heal, m_hiRes ? "IconHealQty" : "IconHealQtySm"))
			{
			}
			if(GUI.Button(new Rect(xPosBtnSpellIceIconQty, yPosBtnSpellIceIconQty, m_xSize090, m_ySize090),"" + NinjaTokens.s_ice, m_hiRes ? "IconIceQty" : "IconIceQtySm"))
			{
			}
			if(GUI.Button(new Rect(xPosBtnSpellLightningIconQty, yPosBtnSpellLightningIconQty, m_xSize090, m_ySize090),"" + NinjaTokens.s_lightning, m_hiRes ? "IconLightningQty" : "IconLightningQtySm"))
			{
			}
			if(GUI.Button(new Rect(xPosBtnSpellShurikenIconQty, yPosBtnSpellShurikenIconQty, m_normRatioX * 0.93f, m_normRatioY * 0.93f),"", m_hiRes ? "IconShurikenQty" : "IconShurikenQtySm"))
			{
			}			
			if(GUI.Button(new Rect(xPosBtnSpellTornadoIconQty, yPosBtnSpellTornadoIconQty, m_xSize090, m_ySize090),"" + NinjaTokens.s_tornado, m_hiRes ? "IconTornadoQty" : "IconTornadoQtySm"))
			{
			}
		}
		// Options panel; its buttons also form an else-if chain.
		if(m_isSetting == true)
		{
			GUI.Label(new Rect(xPosLblOptions, yPosLblOptions, m_normRatioX * 8f, m_normRatioY * 4.5f), "", "BgOption");
			// Closes options directly. It clears both flags, which re-enables the Spells and
			// Options buttons, and swaps the panel for the main page. FixedUpdate's OPTION case
			// runs the same steps for the back key.
			if(GUI.Button(new Rect(xPosBtnOptions, yPosBtnOptions, m_xSize1, m_ySize1),"", "BtnBack"))
			{
				m_isOption = false;
				m_isSetting = false;
				OptionsOut();
				MainMenuIn();
			}
			else if(GUI.Button(new Rect(xPosBtnOptions1, yPosBtnOptions1, m_xSize1, m_ySize1),"", "BtnBgmOn"))
			{
				// BgmOn is the button shown while music is on, so clicking it turns music off. It
				// stores 0, clears PauseScript.s_isBgm and stops the music. It then instantly
				// moves the OFF button to the same x (0.45 of the width) and sends the ON button
				// away. The BgmOff branch below is its mirror.
				PlayerPrefs.SetInt("SOUND_BGM", 0);
				PlayerPrefs.Save();
				PauseScript.s_isBgm = false;
				m_Bgm.Stop();
				iTween.MoveTo(m_tweenObjBtnOptionBgmOFF, iTween.Hash("x", (Screen.width * 0.45f), "time", 0f, "easeType", "easeInExpo", "loopType", "none", "delay", 0f));
				iTween.MoveTo(m_tweenObjBtnOptionBgmON, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0f));
			}
			else if(GUI.Button(new Rect(xPosBtnOptionsOFF, yPosBtnOptionsOFF, m_xSize1, m_ySize1),"", "BtnBgmOff"))
			{
				// Mirror of the branch above: stores 1, sets the flag, starts the music and swaps
				// the buttons back.
				PlayerPrefs.SetInt("SOUND_BGM", 1);
				PlayerPrefs.Save();
				PauseScript.s_isBgm = true;
				m_Bgm.Play();
				iTween.MoveTo(m_tweenObjBtnOptionBgmON, iTween.Hash("x", (Screen.width * 0.45f), "time", 0f, "easeType", "easeInExpo", "loopType", "none", "delay", 0f));
				iTween.MoveTo(m_tweenObjBtnOptionBgmOFF, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0f));
			}
			else if(GUI.Button(new Rect(xPosBtnOptions2, yPosBtnOptions2, m_xSize1, m_ySize1),"", "BtnSfxOn"))
			{
				// Same swap for sound effects at 0.7 of the width. Only the pref and
				// PauseScript.s_isSfx change, because no AudioSource call is made for effects
				// here.
				PlayerPrefs.SetInt("SOUND_SFX", 0);
				PlayerPrefs.Save();
				PauseScript.s_isSfx = false;
				iTween.MoveTo(m_tweenObjBtnOptionSfxOFF, iTween.Hash("x", (Screen.width * 0.7f), "time", 0f, "easeType", "easeInExpo", "loopType", "none", "delay", 0f));
				iTween.MoveTo(m_tweenObjBtnOptionSfxON, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0f));
			}
			else if(GUI.Button(new Rect(xPosBtnOptionsSfxOFF, yPosBtnOptionsSfxOFF, m_xSize1, m_ySize1),"", "BtnSfxOff"))
			{
				PlayerPrefs.SetInt("SOUND_SFX", 1);
				PlayerPrefs.Save();
				PauseScript.s_isSfx = true;
				iTween.MoveTo(m_tweenObjBtnOptionSfxON, iTween.Hash("x", (Screen.width * 0.7f), "time", 0f, "easeType", "easeInExpo", "loopType", "none", "delay", 0f));
				iTween.MoveTo(m_tweenObjBtnOptionSfxOFF, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0f));
			}
			else if(GUI.Button(new Rect(xPosBtnOptions3, yPosBtnOptions3, m_xSize1, m_ySize1),"", "BtnIntro"))
			{
				// Loads the intro scene; like the Start button, this ends the menu scene.
				Application.LoadLevel("IntroScene");
			}
			else if(GUI.Button(new Rect(xPosBtnOptionsLeftHand, yPosBtnOptionsLeftHand, m_xSize3, m_normRatioY * 1.65f),"", "BtnLeftHand"))
			{
				// The left-hand button is the one shown when LEFT_HAND is 1, so clicking it
				// switches to right-handed. It brings the right-hand button in, sends itself away,
				// and stores LEFT_HAND 0 and RIGHT_HAND 1. The branch below is its mirror, so the
				// two keys are written as an opposite pair.
				iTween.MoveTo(m_tweenObjBtnOptionRightHand, iTween.Hash("x", (Screen.width * 0.68f), "time", 0f, "easeType", "easeInExpo", "loopType", "none", "delay", 0f));
				iTween.MoveTo(m_tweenObjBtnOptionLeftHand, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0f));
				
				PlayerPrefs.SetInt("LEFT_HAND", 0);
				PlayerPrefs.SetInt("RIGHT_HAND", 1);
				PlayerPrefs.Save();
			}
			else if(GUI.Button(new Rect(xPosBtnOptionsRightHand, yPosBtnOptionsRightHand, m_xSize3, m_normRatioY * 1.65f),"", "BtnRightHand"))
			{
				iTween.MoveTo(m_tweenObjBtnOptionLeftHand, iTween.Hash("x", (Screen.width * 0.68f), "time", 0f, "easeType", "easeInExpo", "loopType", "none", "delay", 0f));
				iTween.MoveTo(m_tweenObjBtnOptionRightHand, iTween.Hash("x", -(Screen.width * 0.25f), "time", 0f, "easeType", "easeOutExpo", "loopType", "none", "delay", 0f));
				
				PlayerPrefs.SetInt("LEFT_HAND", 1);
				PlayerPrefs.SetInt("RIGHT_HAND", 0);
				PlayerPrefs.Save();
			}
		}
	}
#endregion
	
	
#region //XYPosition
	
	/// <summary>
	/// GUI rectangle origins in screen pixels. XYPosGameObject rewrites them each FixedUpdate from
	/// the anchors' x and fixed fractions of the screen height.
	/// </summary>
	private float xPosNinja;
	private float yPosNinja;
	private float xPosWizard;
	private float yPosWizard;
	
	private float xPosBtn;
	private float yPosBtn;
	private float xPosBtn1;
	private float yPosBtn1;
	private float xPosBtn2;
	private float yPosBtn2;
	private float xPosBtn3;
	private float yPosBtn3;
	
	private float xPosLbl;
	private float yPosLbl;
	
	private float xPosLblSpells;
	private float yPosLblSpells;
	private float xPosBtnSpells;
	private float yPosBtnSpells;
	private float xPosBtnSpellDD;
	private float yPosBtnSpellDD;
	private float xPosBtnSpellDA;
	private float yPosBtnSpellDA;
	private float xPosBtnSpellDM;
	private float yPosBtnSpellDM;
	private float xPosBtnSpellBF;
	private float yPosBtnSpellBF;
	private float xPosBtnSpellNT;
	private float yPosBtnSpellNT;
	
	private float xPosBtnSpellDDIcon;
	private float yPosBtnSpellDDIcon;
	private float xPosBtnSpellDAIcon;
	private float yPosBtnSpellDAIcon;
	private float xPosBtnSpellDMIcon;
	private float yPosBtnSpellDMIcon;
	private float xPosBtnSpellBFIcon;
	private float yPosBtnSpellBFIcon;
	private float xPosBtnSpellNTIcon;
	private float yPosBtnSpellNTIcon;
	
	private float xPosBtnSpellDDIconQty;
	private float yPosBtnSpellDDIconQty;
	private float xPosBtnSpellDAIconQty;
	private float yPosBtnSpellDAIconQty;
	private float xPosBtnSpellDMIconQty;
	private float yPosBtnSpellDMIconQty;
	private float xPosBtnSpellBFIconQty;
	private float yPosBtnSpellBFIconQty;
	
	private float xPosBtnSpellFire;
	private float yPosBtnSpellFire;
	private float xPosBtnSpellGS;
	private float yPosBtnSpellGS;
	private float xPosBtnSpellHeal;
	private float yPosBtnSpellHeal;
	private float xPosBtnSpellIce;
	private float yPosBtnSpellIce;
	private float xPosBtnSpellLightning;
	private float yPosBtnSpellLightning;
	private float xPosBtnSpellTornado;
	private float yPosBtnSpellTornado;
	
	private float xPosBtnSpellFireIcon;
	private float yPosBtnSpellFireIcon;
	private float xPosBtnSpellGSIcon;
	private float yPosBtnSpellGSIcon;
	private float xPosBtnSpellHealIcon;
	private float yPosBtnSpellHealIcon;
	private float xPosBtnSpellIceIcon;
	private float yPosBtnSpellIceIcon;
	private float xPosBtnSpellLightningIcon;
	private float yPosBtnSpellLightningIcon;
	private float xPosBtnSpellShurikenIcon;
	private float yPosBtnSpellShurikenIcon;
	private float xPosBtnSpellTornadoIcon;
	private float yPosBtnSpellTornadoIcon;
	
	private float xPosBtnSpellFireIconQty;
	private float yPosBtnSpellFireIconQty;
	private float xPosBtnSpellGSIconQty;
	private float yPosBtnSpellGSIconQty;
	private float xPosBtnSpellHealIconQty;
	private float yPosBtnSpellHealIconQty;
	private float xPosBtnSpellIceIconQty;
	private float yPosBtnSpellIceIconQty;
	private float xPosBtnSpellLightningIconQty;
	private float yPosBtnSpellLightningIconQty;
	private float xPosBtnSpellShurikenIconQty;
	private float yPosBtnSpellShurikenIconQty;
	private float xPosBtnSpellTornadoIconQty;
	private float yPosBtnSpellTornadoIconQty;
	
	private float xPosLblOptions;
	private float yPosLblOptions;
	private float xPosBtnOptions;
	private float yPosBtnOptions;
	private float xPosBtnOptions1;
	private float yPosBtnOptions1;
	private float xPosBtnOptionsOFF;
	private float yPosBtnOptionsOFF;
	private float xPosBtnOptions2;
	private float yPosBtnOptions2;
	private float xPosBtnOptionsSfxOFF;
	private float yPosBtnOptionsSfxOFF;
	private float xPosBtnOptions3;
	private float yPosBtnOptions3;
	private float xPosBtnOptionsLeftHand;
	private float yPosBtnOptionsLeftHand;
	private float xPosBtnOptionsRightHand;
	private float yPosBtnOptionsRightHand;
	
	private float xPosMoreApps;
	private float yPosMoreApps;
	private float xPosSendFeedback;
	private float yPosSendFeedback;
	private float xPosBuyFull;
	private float yPosBuyFull;
	private float xPosFB;
	private float yPosFB;
	private float xPosTW;
	private float yPosTW;
	
	/// <summary>
	/// Converts anchor positions into GUI coordinates. Awake creates the anchors at the scene root,
	/// so the x that iTween moves is the localPosition.x read here. Only x is tweened, so y stays 0
	/// and each y below is a plain fraction of the screen height. Each x subtracts a per-control
	/// offset: the Start anchor at 0.58W is drawn at 0.33W, 264 on 800 pixels. A fresh anchor at 0
	/// gives -0.25W, off screen, until its In method moves it.
	/// </summary>
	private void XYPosGameObject()
	{
		xPosNinja = m_tweenObjNinja.transform.localPosition.x - (Screen.width * 0.33f);
		yPosNinja = m_tweenObjNinja.transform.localPosition.y + (Screen.height * 0.05f);
		
		xPosWizard = m_tweenObjWizard.transform.localPosition.x + (Screen.width * 1.0f);
		yPosWizard = m_tweenObjWizard.transform.localPosition.y + (Screen.height * 0.05f);
		
		xPosBtn = m_tweenObjectBtn.transform.localPosition.x - (Screen.width * 0.25f);
		yPosBtn = m_tweenObjectBtn.transform.localPosition.y + (Screen.height * 0.28f);
		xPosBtn1 = m_tweenObjectBtn1.transform.localPosition.x - (Screen.width * 0.25f);
		yPosBtn1 = m_tweenObjectBtn1.transform.localPosition.y + (Screen.height * 0.28f);
		xPosBtn2 = m_tweenObjectBtn2.transform.localPosition.x - (Screen.width * 0.25f);
		yPosBtn2 = m_tweenObjectBtn2.transform.localPosition.y + (Screen.height * 0.54f);
		xPosBtn3 = m_tweenObjectBtn3.transform.localPosition.x - (Screen.width * 0.25f);
		yPosBtn3 = m_tweenObjectBtn3.transform.localPosition.y + (Screen.height * 0.54f);
		
		xPosLbl = m_tweenObjectLbl.transform.localPosition.x - (Screen.width * 0.3f); 
		yPosLbl = m_tweenObjectLbl.transform.localPosition.y + (Screen.height * 0.77f);
		
		// The spells and options labels use larger offsets, 1.0W and 0.9W, because their anchors
		// stop past the right edge at 1.01W and 0.95W. That places the labels at 0.01W and 0.05W.
		xPosLblSpells = m_tweenObjLblSpell.transform.localPosition.x - (Screen.width * 1f);
		yPosLblSpells = m_tweenObjLblSpell.transform.localPosition.y + (Screen.height * 0.03f);
		xPosBtnSpells = m_tweenObjBtnSpellBack.transform.localPosition.x - (Screen.width * 0.25f);
		yPosBtnSpells = m_tweenObjBtnSpellBack.transform.localPosition.y + (Screen.height * 0.1f);
		
		xPosBtnSpellDD = m_tweenObjBtnSpellDD.transform.localPosition.x - (Screen.width * 0.42f);
		yPosBtnSpellDD = m_tweenObjBtnSpellDD.transform.localPosition.y + (Screen.height * 0.45f);
		xPosBtnSpellDA = m_tweenObjBtnSpellDA.transform.localPosition.x - (Screen.width * 0.42f);
		yPosBtnSpellDA = m_tweenObjBtnSpellDA.transform.localPosition.y + (Screen.height * 0.45f);
		xPosBtnSpellDM = m_tweenObjBtnSpellDM.transform.localPosition.x - (Screen.width * 0.47f);
		yPosBtnSpellDM = m_tweenObjBtnSpellDM.transform.localPosition.y + (Screen.height * 0.7f);
		xPosBtnSpellBF = m_tweenObjBtnSpellBF.transform.localPosition.x - (Screen.width * 0.42f);
		yPosBtnSpellBF = m_tweenObjBtnSpellBF.transform.localPosition.y + (Screen.height * 0.7f);
		xPosBtnSpellNT = m_tweenObjBtnSpellNT.transform.localPosition.x - (Screen.width * 0.38f);
		yPosBtnSpellNT = m_tweenObjBtnSpellNT.transform.localPosition.y + (Screen.height * 0.1f);
		
		xPosBtnSpellDDIcon = m_tweenObjLblSpellDDIcon.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellDDIcon = m_tweenObjLblSpellDDIcon.transform.localPosition.y + (Screen.height * 0.29f);
		xPosBtnSpellDAIcon = m_tweenObjLblSpellDAIcon.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellDAIcon = m_tweenObjLblSpellDAIcon.transform.localPosition.y + (Screen.height * 0.29f);
		xPosBtnSpellDMIcon = m_tweenObjLblSpellDMIcon.transform.localPosition.x - (Screen.width * 0.45f);
		yPosBtnSpellDMIcon = m_tweenObjLblSpellDMIcon.transform.localPosition.y + (Screen.height * 0.54f);
		xPosBtnSpellBFIcon = m_tweenObjLblSpellBFIcon.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellBFIcon = m_tweenObjLblSpellBFIcon.transform.localPosition.y + (Screen.height * 0.54f);
		xPosBtnSpellNTIcon = m_tweenObjLblSpellNTIcon.transform.localPosition.x - (Screen.width * 0.25f);
		yPosBtnSpellNTIcon = m_tweenObjLblSpellNTIcon.transform.localPosition.y + (Screen.height * 0.15f);
		
		xPosBtnSpellDDIconQty = m_tweenObjLblSpellDDIconQty.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellDDIconQty = m_tweenObjLblSpellDDIconQty.transform.localPosition.y + (Screen.height * 0.29f);
		xPosBtnSpellDAIconQty = m_tweenObjLblSpellDAIconQty.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellDAIconQty = m_tweenObjLblSpellDAIconQty.transform.localPosition.y + (Screen.height * 0.29f);
		xPosBtnSpellDMIconQty = m_tweenObjLblSpellDMIconQty.transform.localPosition.x - (Screen.width * 0.45f);
		yPosBtnSpellDMIconQty = m_tweenObjLblSpellDMIconQty.transform.localPosition.y + (Screen.height * 0.54f);
		xPosBtnSpellBFIconQty = m_tweenObjLblSpellBFIconQty.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellBFIconQty = m_tweenObjLblSpellBFIconQty.transform.localPosition.y + (Screen.height * 0.54f);
		
		xPosBtnSpellFire = m_tweenObjBtnSpellFire.transform.localPosition.x - (Screen.width * 0.42f);
		yPosBtnSpellFire = m_tweenObjBtnSpellFire.transform.localPosition.y + (Screen.height * 0.45f);
		xPosBtnSpellGS = m_tweenObjBtnSpellGS.transform.localPosition.x - (Screen.width * 0.42f);
		yPosBtnSpellGS = m_tweenObjBtnSpellGS.transform.localPosition.y + (Screen.height * 0.7f);
		xPosBtnSpellHeal = m_tweenObjBtnSpellHeal.transform.localPosition.x - (Screen.width * 0.42f);
		yPosBtnSpellHeal = m_tweenObjBtnSpellHeal.transform.localPosition.y + (Screen.height * 0.7f);
		xPosBtnSpellIce = m_tweenObjBtnSpellIce.transform.localPosition.x - (Screen.width * 0.42f);
		yPosBtnSpellIce = m_tweenObjBtnSpellIce.transform.localPosition.y + (Screen.height * 0.45f);
		xPosBtnSpellLightning = m_tweenObjBtnSpellLightning.transform.localPosition.x - (Screen.width * 0.42f);
		yPosBtnSpellLightning = m_tweenObjBtnSpellLightning.transform.localPosition.y + (Screen.height * 0.45f);
		xPosBtnSpellTornado = m_tweenObjBtnSpellTornado.transform.localPosition.x - (Screen.width * 0.42f);
		yPosBtnSpellTornado = m_tweenObjBtnSpellTornado.transform.localPosition.y + (Screen.height * 0.7f);
		
		xPosBtnSpellFireIcon = m_tweenObjLblSpellFireIcon.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellFireIcon = m_tweenObjLblSpellFireIcon.transform.localPosition.y + (Screen.height * 0.29f);
		xPosBtnSpellGSIcon = m_tweenObjLblSpellGSIcon.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellGSIcon = m_tweenObjLblSpellGSIcon.transform.localPosition.y + (Screen.height * 0.54f);
		xPosBtnSpellHealIcon = m_tweenObjLblSpellHealIcon.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellHealIcon = m_tweenObjLblSpellHealIcon.transform.localPosition.y + (Screen.height * 0.54f);
		xPosBtnSpellIceIcon = m_tweenObjLblSpellIceIcon.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellIceIcon = m_tweenObjLblSpellIceIcon.transform.localPosition.y + (Screen.height * 0.29f);
		xPosBtnSpellLightningIcon = m_tweenObjLblSpellLightningIcon.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellLightningIcon = m_tweenObjLblSpellLightningIcon.transform.localPosition.y + (Screen.height * 0.29f);
		xPosBtnSpellShurikenIcon = m_tweenObjLblSpellShurikenIcon.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellShurikenIcon = m_tweenObjLblSpellShurikenIcon.transform.localPosition.y + (Screen.height * 0.29f);
		xPosBtnSpellTornadoIcon = m_tweenObjLblSpellTornadoIcon.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellTornadoIcon = m_tweenObjLblSpellTornadoIcon.transform.localPosition.y + (Screen.height * 0.54f);
		
		xPosBtnSpellFireIconQty = m_tweenObjLblSpellFireIconQty.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellFireIconQty = m_tweenObjLblSpellFireIconQty.transform.localPosition.y + (Screen.height * 0.29f);
		xPosBtnSpellGSIconQty = m_tweenObjLblSpellGSIconQty.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellGSIconQty = m_tweenObjLblSpellGSIconQty.transform.localPosition.y + (Screen.height * 0.54f);
		xPosBtnSpellHealIconQty = m_tweenObjLblSpellHealIconQty.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellHealIconQty = m_tweenObjLblSpellHealIconQty.transform.localPosition.y + (Screen.height * 0.54f);
		xPosBtnSpellIceIconQty = m_tweenObjLblSpellIceIconQty.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellIceIconQty = m_tweenObjLblSpellIceIconQty.transform.localPosition.y + (Screen.height * 0.29f);
		xPosBtnSpellLightningIconQty = m_tweenObjLblSpellLightningIconQty.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellLightningIconQty = m_tweenObjLblSpellLightningIconQty.transform.localPosition.y + (Screen.height * 0.29f);
		xPosBtnSpellShurikenIconQty = m_tweenObjLblSpellShurikenIconQty.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellShurikenIconQty = m_tweenObjLblSpellShurikenIconQty.transform.localPosition.y + (Screen.height * 0.29f);
		xPosBtnSpellTornadoIconQty = m_tweenObjLblSpellTornadoIconQty.transform.localPosition.x - (Screen.width * 0.40f);
		yPosBtnSpellTornadoIconQty = m_tweenObjLblSpellTornadoIconQty.transform.localPosition.y + (Screen.height * 0.54f);
		
		xPosLblOptions = m_tweenObjLblOption.transform.localPosition.x - (Screen.width * 0.9f);
		yPosLblOptions = m_tweenObjLblOption.transform.localPosition.y + (Screen.height * 0.03f);
		xPosBtnOptions = m_tweenObjBtnOptionBack.transform.localPosition.x - (Screen.width * 0.25f);
		yPosBtnOptions = m_tweenObjBtnOptionBack.transform.localPosition.y + (Screen.height * 0.1f);
		xPosBtnOptions1 = m_tweenObjBtnOptionBgmON.transform.localPosition.x - (Screen.width * 0.25f);
		yPosBtnOptions1 = m_tweenObjBtnOptionBgmON.transform.localPosition.y + (Screen.height * 0.25f);
		xPosBtnOptionsOFF = m_tweenObjBtnOptionBgmOFF.transform.localPosition.x - (Screen.width * 0.25f);
		yPosBtnOptionsOFF = m_tweenObjBtnOptionBgmOFF.transform.localPosition.y + (Screen.height * 0.25f);
		xPosBtnOptions2 = m_tweenObjBtnOptionSfxON.transform.localPosition.x - (Screen.width * 0.25f);
		yPosBtnOptions2 = m_tweenObjBtnOptionSfxON.transform.localPosition.y + (Screen.height * 0.25f);
		xPosBtnOptionsSfxOFF = m_tweenObjBtnOptionSfxOFF.transform.localPosition.x - (Screen.width * 0.25f);
		yPosBtnOptionsSfxOFF = m_tweenObjBtnOptionSfxOFF.transform.localPosition.y + (Screen.height * 0.25f);
		xPosBtnOptions3 = m_tweenObjBtnOption3.transform.localPosition.x - (Screen.width * 0.25f);
		yPosBtnOptions3 = m_tweenObjBtnOption3.transform.localPosition.y + (Screen.height * 0.25f);
		xPosBtnOptionsLeftHand = m_tweenObjBtnOptionLeftHand.transform.localPosition.x - (Screen.width * 0.35f);
		yPosBtnOptionsLeftHand = m_tweenObjBtnOptionLeftHand.transform.localPosition.y + (Screen.height * 0.45f);
		xPosBtnOptionsRightHand = m_tweenObjBtnOptionRightHand.transform.localPosition.x - (Screen.width * 0.35f);
		yPosBtnOptionsRightHand = m_tweenObjBtnOptionRightHand.transform.localPosition.y + (Screen.height * 0.45f);
		
		xPosMoreApps = m_tweenObjMoreApps.transform.localPosition.x - (Screen.width * 0.25f);
		yPosMoreApps = m_tweenObjMoreApps.transform.localPosition.y + (Screen.height * 0.63f);
		xPosSendFeedback = m_tweenObjSendFeedback.transform.localPosition.x - (Screen.width * 0.25f);
		yPosSendFeedback = m_tweenObjSendFeedback.transform.localPosition.y + (Screen.height * 0.63f);
		xPosBuyFull = m_tweenObjBuyFull.transform.localPosition.x - (Screen.width * 0.25f);
		yPosBuyFull = m_tweenObjBuyFull.transform.localPosition.y + (Screen.height * 0.63f);
		xPosFB = m_tweenObjFB.transform.localPosition.x - (Screen.width * 0.3f);
		yPosFB = m_tweenObjFB.transform.localPosition.y + (Screen.height * 0.63f);
		xPosTW = m_tweenObjTW.transform.localPosition.x - (Screen.width * 0.3f);
		yPosTW = m_tweenObjTW.transform.localPosition.y + (Screen.height * 0.63f);
	}
	
	/// <summary>
	/// Caches control sizes from the normalized ratios. It is called once at the end of Start,
	/// after Awake has run GetDisplayDimensions. On 800x480 the main buttons, at 1.3 units, come
	/// out 114.4 by 112.32 pixels.
	/// </summary>
	private void RectHW()
	{
		m_xSize3 = m_normRatioX * 3;
		m_ySize11 = m_normRatioY * 1.1f;
		m_xSize45 = m_normRatioX * 4.5f;
		m_xSize13 = m_normRatioX * 1.3f;
		m_ySize13 = m_normRatioY * 1.3f;
		m_xSize070 = m_normRatioX * 0.7f;
		m_ySize070 = m_normRatioY * 0.7f;
		m_ySize050 = m_normRatioY * 0.5f;
		m_xSize090 = m_normRatioX * 0.9f;
		m_ySize090 = m_normRatioY * 0.9f;
		m_xSize075 = m_normRatioX * 0.75f;
		m_ySize065 = m_normRatioY * 0.65f;
		m_xSize1 = m_normRatioX * 1;
		m_ySize1 = m_normRatioY * 1;
	}
#endregion
	
	/// <summary>
	/// Runs after Awake, so the anchors, strings, AudioSource and stored launch record already
	/// exist. It loads the token balance and per-spell counts into the NinjaTokens statics that
	/// OnGUI shows and marks shuriken as purchased. Then it sets up the music, slides the main page
	/// in and runs the stored-state checks.
	/// </summary>
	private void Start()
	{
		NinjaTokens.s_ninjaTokens = PlayerPrefs.GetInt("NINJA_TOKENS", 0);
		NinjaTokens.s_bf = PlayerPrefs.GetInt("BF_NUM", 0);
		NinjaTokens.s_dd = PlayerPrefs.GetInt("DD_NUM", 0);
		NinjaTokens.s_da = PlayerPrefs.GetInt("DA_NUM", 0);
		NinjaTokens.s_dm = PlayerPrefs.GetInt("DM_NUM", 0);
		NinjaTokens.s_fire = PlayerPrefs.GetInt("FIRE_NUM", 0);
		NinjaTokens.s_sword = PlayerPrefs.GetInt("SWORD_NUM", 0);
		NinjaTokens.s_heal = PlayerPrefs.GetInt("HEAL_NUM", 0);
		NinjaTokens.s_ice = PlayerPrefs.GetInt("ICE_NUM", 0);
		NinjaTokens.s_lightning = PlayerPrefs.GetInt("LIGHTNING_NUM", 0);
		NinjaTokens.s_tornado = PlayerPrefs.GetInt("WIND_NUM", 0);
		// Written on every Start, so SpellsIn and SpellsOut take the shuriken count-icon branch.
		PlayerPrefs.SetInt("IS_SHURIKEN_PURCHASED", 1);
		
		
		// The clip has to be set before CheckFreeApp and CheckSounds below, either of which may
		// call Play.
		m_Bgm.audio.clip = Resources.Load("audio/bgm/MainMenuBgm") as AudioClip;
		m_Bgm.audio.loop = true;
		
		MainMenuIn();
		CheckBestTime();
		// Order matters here. CheckFreeApp writes the first-run sound settings that CheckSounds
		// then applies. CheckStarPlayer's save stores the counter that LoadEvtarel raised in
		// Awake, and CheckRankingCounter reads that same counter.
		CheckFreeApp();
		CheckStarPlayer();
		CheckRankingCounter();
		CheckSounds();
		RectHW();
	}
	
	/// <summary>
	/// Prepares what Start and OnGUI use: the version style, cleared flags, the anchor objects,
	/// localized strings, the music AudioSource, the screen ratios, the LoadSettings call, a
	/// default hand setting and the stored launch record.
	/// </summary>
	private void Awake()
	{
		m_versionStyle = new GUIStyle();
		m_versionStyle.normal.textColor = Color.black;
		
		m_normRatioX = 0;
		m_normRatioY = 0;
		m_hiRes = false;
		m_isOption = false;
		m_isReset = false;
		m_isBestTime = false;
		m_isSpellsSecPage = false;
		m_isShop = false;
		m_isSetting = false;
		
		// new GameObject places each anchor at the scene root at the origin. XYPosGameObject
		// therefore sees x 0 for each one, and every control starts off screen until an In method
		// moves its anchor. Nothing in this class looks the anchors up by their names.
		m_tweenObjNinja = new GameObject("Ninja Label");
		m_tweenObjWizard = new GameObject("Wizard Label");
		
		m_tweenObjectBtn = new GameObject("Start Button");
		m_tweenObjectBtn1 = new GameObject("Spells Button");
		m_tweenObjectBtn2 = new GameObject("Options Button");
		m_tweenObjectBtn3 = new GameObject("Reset Button");
		m_tweenObjectLbl = new GameObject("Best Time");
		m_tweenObjLblSpell = new GameObject("Spells Label");
		
		m_tweenObjBtnSpellDD = new GameObject("Double Damage Button");
		m_tweenObjBtnSpellDA = new GameObject("Double Attack Button");
		m_tweenObjBtnSpellDM = new GameObject("Double Movement Button");
		m_tweenObjBtnSpellBF = new GameObject("Double Bear Food Button");
		m_tweenObjBtnSpellNT = new GameObject("Double NinjaToken Button");
		
		m_tweenObjBtnSpellFire = new GameObject();
		m_tweenObjBtnSpellGS = new GameObject();
		m_tweenObjBtnSpellHeal = new GameObject();
		m_tweenObjBtnSpellIce = new GameObject();
		m_tweenObjBtnSpellLightning = new GameObject();
		m_tweenObjBtnSpellTornado = new GameObject();
		
		m_tweenObjLblSpellDDIcon = new GameObject();
		m_tweenObjLblSpellDAIcon = new GameObject();
		m_tweenObjLblSpellDMIcon = new GameObject();
		m_tweenObjLblSpellBFIcon = new GameObject();
		
		m_tweenObjLblSpellFireIcon = new GameObject();
		m_tweenObjLblSpellGSIcon = new GameObject();
		m_tweenObjLblSpellHealIcon = new GameObject();
		m_tweenObjLblSpellIceIcon = new GameObject();
		m_tweenObjLblSpellLightningIcon = new GameObject();
		m_tweenObjLblSpellShurikenIcon = new GameObject();
		m_tweenObjLblSpellTornadoIcon = new GameObject();
		
		m_tweenObjLblSpellDDIconQty = new GameObject();
		m_tweenObjLblSpellDAIconQty = new GameObject();
		m_tweenObjLblSpellDMIconQty = new GameObject();
		m_tweenObjLblSpellBFIconQty = new GameObject();
		
		m_tweenObjLblSpellFireIconQty = new GameObject();
		m_tweenObjLblSpellGSIconQty = new GameObject();
		m_tweenObjLblSpellHealIconQty = new GameObject();
		m_tweenObjLblSpellIceIconQty = new GameObject();
		m_tweenObjLblSpellLightningIconQty = new GameObject();
		m_tweenObjLblSpellShurikenIconQty = new GameObject();
		m_tweenObjLblSpellTornadoIconQty = new GameObject();
		
		m_tweenObjLblSpellNTIcon = new GameObject("Ninja Token BG");
		m_tweenObjBtnSpellBack = new GameObject("Spell Back Button");
		
		m_tweenObjLblOption = new GameObject("Options Label");
		m_tweenObjBtnOptionBgmON = new GameObject("Bgm On Btn");
		m_tweenObjBtnOptionBgmOFF = new GameObject("Bgm Off Btn");
		m_tweenObjBtnOptionSfxON = new GameObject("Sfx On Btn");
		m_tweenObjBtnOptionSfxOFF = new GameObject("Sfx Off Btn");
		m_tweenObjBtnOption3 = new GameObject("Intro Btn");
		m_tweenObjBtnOptionLeftHand = new GameObject("Lefthand Btn");
		m_tweenObjBtnOptionRightHand = new GameObject("Righthand Btn");
		m_tweenObjBtnOptionBack = new GameObject("Option Back Btn");
		
		m_tweenObjMoreApps = new GameObject("More Apps");
		m_tweenObjSendFeedback = new GameObject("SendFeedBack");
		m_tweenObjBuyFull = new GameObject("Buy FullGames");
		m_tweenObjFB = new GameObject("FB");
		m_tweenObjTW = new GameObject("TW");
		
		// Strings are fetched by number from LocalizedResource; the prompts shown in this class
		// take their text from these fields.
		m_ALERT = LocalizedResource.GetString(77);
		m_ALERT_DD = LocalizedResource.GetString(7);
		m_ALERT_DA = LocalizedResource.GetString(8);
		m_ALERT_DM = LocalizedResource.GetString(9);
		m_ALERT_BF = LocalizedResource.GetString(10);
		m_ALERT_NT = LocalizedResource.GetString(11);
		m_ALERT_FIRST = LocalizedResource.GetString(84);
		m_ALERT_RATE = LocalizedResource.GetString(83);
		m_ALERT_SEND = LocalizedResource.GetString(74);
		m_ALERT_BUYFULL = LocalizedResource.GetString(81);
		m_ALERT_BUYFULL2 = LocalizedResource.GetString(80);
		m_ALERT_RESET = LocalizedResource.GetString(6);
		m_ALERT_BUY_TOKEN = LocalizedResource.GetString(24);
		m_ALERT_YES = LocalizedResource.GetString(70);
		m_ALERT_NO = LocalizedResource.GetString(71);
		
		NETWORK_ERROR = LocalizedResource.GetString(78);
		UNREACHABLE = LocalizedResource.GetString(79);
		
		m_ALERT_FIRE = LocalizedResource.GetString(85);
		m_ALERT_GS = LocalizedResource.GetString(86);
		m_ALERT_HEAL = LocalizedResource.GetString(87);
		m_ALERT_ICE = LocalizedResource.GetString(88);
		m_ALERT_LIGHTNING = LocalizedResource.GetString(89);
		m_ALERT_TORNADO = LocalizedResource.GetString(90);
		
		// Added to the main camera's GameObject rather than the menu's own, so Camera.mainCamera
		// must exist when Awake runs.
		m_Bgm = Camera.mainCamera.gameObject.AddComponent<AudioSource>();
		
		// Has to run before RectHW in Start and before OnGUI, which scale every size from the
		// ratios set here.
		GetDisplayDimensions();
		LoadSettings();
		
		#region //testingcode
		// If neither hand key is set, right-handed becomes the default. This matches OptionsIn,
		// which shows the right-hand button whenever LEFT_HAND is not 1.
		if(PlayerPrefs.GetInt("RIGHT_HAND", 0) == 0 && PlayerPrefs.GetInt("LEFT_HAND", 0) == 0)
		{
			PlayerPrefs.SetInt("RIGHT_HAND", 1);
			PlayerPrefs.Save();
		}
		#endregion
		
		// InitEvtarelAds only gives zero defaults. LoadEvtarel then replaces them with the stored
		// props and counts the previous launch.
		InitEvtarelAds();
		LoadEvtarel();
	}
	
	/// <summary>
	/// Runs at the fixed physics rate, so the GUI positions follow the tweens at that rate, not
	/// once per rendered frame.
	/// </summary>
	private void FixedUpdate()
	{
		// Has to run before the next OnGUI so the controls pick up where iTween has moved their
		// anchors.
		XYPosGameObject();
		
		if(NinjaWizardStats.state == NinjaWizardStats.STATE_WIN)
		{
		}
		
		//for android
		if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)) 
		{
			// Input.GetKey stays true on each fixed step while the key is held, so this switch can
			// run several times for one press. The first pass ends in MainMenuIn, which sets
			// android_state to MAIN_MENU, and later passes hit the empty MAIN_MENU case. The
			// SPELLS and OPTION cases repeat what the on-screen back buttons do.
			switch(android_state)
			{
				case SPELLS:
				BackSpells();
				m_isShop = false;
				break;
				
				case OPTION:
				m_isOption = false;
				m_isSetting = false;
				OptionsOut();
				MainMenuIn();
				break;
				
				case MAIN_MENU:
				break;
				
			}
			return;
		}	
	}
	
	/// <summary>
	/// Awake created the anchors as separate root objects, not as children of this component's
	/// GameObject, so they are destroyed explicitly here when the menu goes away.
	/// </summary>
	private void OnDestroy()
	{
		Destroy(m_tweenObjNinja);
		Destroy(m_tweenObjWizard);
		
		Destroy(m_tweenObjectBtn);
		Destroy(m_tweenObjectBtn1);
		Destroy(m_tweenObjectBtn2);
		Destroy(m_tweenObjectBtn3);
		Destroy(m_tweenObjectLbl);
		Destroy(m_tweenObjLblSpell);
		
		Destroy(m_tweenObjBtnSpellDD);
		Destroy(m_tweenObjBtnSpellDA);
		Destroy(m_tweenObjBtnSpellDM);
		Destroy(m_tweenObjBtnSpellBF);
		Destroy(m_tweenObjBtnSpellNT);
		
		Destroy(m_tweenObjBtnSpellFire);
		Destroy(m_tweenObjBtnSpellGS);
		Destroy(m_tweenObjBtnSpellHeal);
		Destroy(m_tweenObjBtnSpellIce);
		Destroy(m_tweenObjBtnSpellLightning);
		Destroy(m_tweenObjBtnSpellTornado);
		
		Destroy(m_tweenObjLblSpellDDIcon);
		Destroy(m_tweenObjLblSpellDAIcon);
		Destroy(m_tweenObjLblSpellDMIcon);
		Destroy(m_tweenObjLblSpellBFIcon);
		
		Destroy(m_tweenObjLblSpellGSIcon);
		Destroy(m_tweenObjLblSpellFireIcon);
		Destroy(m_tweenObjLblSpellHealIcon);
		Destroy(m_tweenObjLblSpellIceIcon);
		Destroy(m_tweenObjLblSpellLightningIcon);
		Destroy(m_tweenObjLblSpellShurikenIcon);
		Destroy(m_tweenObjLblSpellTornadoIcon);
		
		Destroy(m_tweenObjLblSpellDDIconQty);
		Destroy(m_tweenObjLblSpellDAIconQty);
		Destroy(m_tweenObjLblSpellDMIconQty);
		Destroy(m_tweenObjLblSpellBFIconQty);
		
		Destroy(m_tweenObjLblSpellFireIconQty);
		Destroy(m_tweenObjLblSpellGSIconQty);
		Destroy(m_tweenObjLblSpellHealIconQty);
		Destroy(m_tweenObjLblSpellIceIconQty);
		Destroy(m_tweenObjLblSpellLightningIconQty);
		Destroy(m_tweenObjLblSpellShurikenIconQty);
		Destroy(m_tweenObjLblSpellTornadoIconQty);
		
		Destroy(m_tweenObjLblSpellNTIcon);
		Destroy(m_tweenObjBtnSpellBack);
		
		Destroy(m_tweenObjLblOption);
		Destroy(m_tweenObjBtnOptionBgmON);
		Destroy(m_tweenObjBtnOptionBgmOFF);
		Destroy(m_tweenObjBtnOptionSfxON);
		Destroy(m_tweenObjBtnOptionSfxOFF);
		Destroy(m_tweenObjBtnOption3);
		Destroy(m_tweenObjBtnOptionLeftHand);
		Destroy(m_tweenObjBtnOptionRightHand);
		Destroy(m_tweenObjBtnOptionBack);
		
		Destroy(m_tweenObjMoreApps);
		Destroy(m_tweenObjSendFeedback);
		Destroy(m_tweenObjBuyFull);
		Destroy(m_tweenObjFB);
		Destroy(m_tweenObjTW);
	}
}
