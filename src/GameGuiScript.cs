/*
 * Runs the in-game immediate-mode GUI for one round: the pre-round spell and power-up picker, the
 * pause screen with sound and handedness options, the HUD strip, and the win or lose result
 * screen. Each control's on-screen spot comes from an invisible GameObject that iTween slides
 * around. FixedUpdate turns those transforms into rectangle coordinates, and OnGUI draws at them,
 * so moving a control means tweening its proxy. State flows through PlayerPrefs (stock counts,
 * chosen slots, sound, hand, best time) and static flags on PauseScript, NinjaTokens and
 * NinjaWizardStats. Awake must run first, because every other method assumes the proxies and scene
 * references exist.
 */
using UnityEngine;

/// <summary>
/// Coordinate rule shared by every control: a proxy starts at the origin, and XYPosGameObj adds a
/// fixed fraction of the screen to its x and y. With an x offset of +Screen.width, a proxy at x 0
/// draws just past the right edge, so a tween to a negative x brings the control in. A proxy with
/// an offset of -0.4 or -0.25 of the width starts off the left edge, comes in when tweened to a
/// positive x, and leaves again when tweened to a negative one.
/// </summary>
public class GameGuiScript : MonoBehaviour {

	/*******************************
	 * Pause Button + Box + Labels *
	 *******************************/
	private GameObject
		m_tweenObjPauseBtn,
		m_tweenObjUIBox,
		m_tweenObjResumeBtn,
		m_tweenObjUIRestartBtn,
		m_tweenObjUIMainBtn,
		m_tweenObjUIRestart2Btn,
		m_tweenObjUIMain2Btn,
		m_tweenObjMaxComboLbl,
		m_tweenObjClearTimeLbl,
		m_tweenObjResultMaxComboLbl,
		m_tweenObjResultClearTimeLbl,
		m_tweenObjPlayerIcon,
		m_tweenObjNinjaTokens,
		m_tweenObjVictory,
		m_tweenObjLose,
		m_tweenObjTopCover,
		m_tweenObjBottomCover,
		m_tweenObjResultBg;

	/**** Options Things ****/
	public GUISkin bbSkin;

	/********************************
	 * Spells Label + Play + Shadow *
	 ********************************/
	private GameObject
		m_tweenObjLblSpell,
		m_tweenObjBtnPlay,
		m_tweenObjLblSpellDDIcon,
		m_tweenObjLblSpellDAIcon,
		m_tweenObjLblSpellDMIcon,
		m_tweenObjLblSpellBFIcon,
		m_tweenObjLblSpellFireIcon,
		m_tweenObjLblSpellGSIcon,
		m_tweenObjLblSpellHealIcon,
		m_tweenObjLblSpellIceIcon,
		m_tweenObjLblSpellLightningIcon,
		m_tweenObjLblSpellShurikenIcon,
		m_tweenObjLblSpellTornadoIcon,
		m_tweenObjLblSpellDDIconQty,
		m_tweenObjLblSpellDAIconQty,
		m_tweenObjLblSpellDMIconQty,
		m_tweenObjLblSpellBFIconQty,
		m_tweenObjLblSpellFireIconQty,
		m_tweenObjLblSpellGSIconQty,
		m_tweenObjLblSpellHealIconQty,
		m_tweenObjLblSpellIceIconQty,
		m_tweenObjLblSpellLightningIconQty,
		m_tweenObjLblSpellShurikenIconQty,
		m_tweenObjLblSpellTornadoIconQty,
		m_tweenObjSelHighlight,
		m_tweenObjSlot1Icon,
		m_tweenObjSlot2Icon,
		m_tweenObjSlot3Icon,
		m_tweenObjSelFireIcon,
		m_tweenObjSelGSIcon,
		m_tweenObjSelHealIcon,
		m_tweenObjSelIceIcon,
		m_tweenObjSelLightningIcon,
		m_tweenObjSelShurikenIcon,
		m_tweenObjSelTornadoIcon,
		m_tweenObjDDHighLight,
		m_tweenObjDAHighLight,
		m_tweenObjDMHighLight,
		m_tweenObjBFHighLight;

	/********************
	 * Bgm/Sfx/Lefthand *
	 ********************/
	private GameObject
		m_tweenObjBtnOptionBgmON,
		m_tweenObjBtnOptionBgmOFF,
		m_tweenObjBtnOptionSfxON,
		m_tweenObjBtnOptionSfxOFF,
		m_tweenObjBtnOptionLeftHand,
		m_tweenObjBtnOptionRightHand;

	/***************************
	 * Spells & TimeScript Ref *
	 ***************************/
	private int m_Slot = 0;
	/// <summary>
	/// One entry per pick slot, indexes 0 to 2, holding the Selected proxy shown in that slot; null
	/// marks an empty slot. Highlight placement is worked out from which entries are null, and
	/// SelectSpell writes the SELECTED_SPELLS keys from this array.
	/// </summary>
	private GameObject[] currentSpells;
	/// <summary>
	/// False while the pre-round picker is shown; the Play button sets it. It gates the picker
	/// drawing in OnGUI, and pausing through OnApplicationPause and the Android keys.
	/// </summary>
	private bool m_isPlaying = false;
	/// <summary>
	/// Size units for every GUI rectangle: 0.11 of screen width and 0.18 of screen height.
	/// GetDisplayDimensions sets them from Awake, and every width and height in OnGUI is a multiple
	/// of one of them.
	/// </summary>
	private float m_normRatioX, m_normRatioY;
	/// <summary>
	/// Latch that stops a second pause from starting while one is open. It is set when a pause
	/// begins and cleared on resume, on restart, and on leaving to the menu.
	/// </summary>
	private bool m_isClick;
	/// <summary>
	/// Supplies the clear time shown on the result screen and compared with the saved best time; it
	/// is looked up on this same GameObject.
	/// </summary>
	private TimeScript m_time;

	/*****************
	 * Base Ratio UI *
	 *****************/
	private const int BASE_WIDTH = 320, BASE_HEIGHT = 480, BASE_RATIO = 111;

	/****************************
	 * NinjaWizardSats & States *
	 ****************************/
	private bool m_isDead, m_isWin, m_isCutScene;
	/// <summary>
	/// Player stats component found by tag in Awake. Its headController is disabled while paused or
	/// in the picker and enabled while playing, and it receives the chosen power-up effects in
	/// SpellsToActive.
	/// </summary>
	private NinjaWizardStats m_ninjaStat;
	/// <summary>
	/// Read for highestCombo, which the result screen shows.
	/// </summary>
	private ComboScript m_maxCombo;
	/// <summary>
	/// Chooses between the normal and the Sm variants of skin styles, and nudges the x of the token
	/// counter and a couple of sizes.
	/// </summary>
	private bool m_hiRes { get; set; }
	/// <summary>
	/// One-shot flag so the picker setup in FixedUpdate runs on just the first step after the level
	/// builder reports it is done.
	/// </summary>
	private bool m_isLoaded;

	/******************
	 * DD, DA, DM, BF *
	 ******************/
	private bool m_quantityDD { get; set; }
	/// <summary>
	/// This flag and its neighbours say whether the saved stock of each power-up is above zero, as
	/// read in Start. A false value draws the disabled style, and that power-up's button ignores
	/// clicks.
	/// </summary>
	private bool m_quantityDA { get; set; }
	private bool m_quantityDM { get; set; }
	private bool m_quantityBF { get; set; }
	/// <summary>
	/// Whether each power-up has been picked for this round. The picker buttons in OnGUI set and
	/// clear these. SpellsToActive reads them when play starts, and SubtractSpells spends one of
	/// each picked item.
	/// </summary>
	private bool m_isDD, m_isDA, m_isDM, m_isBF;

	/*****************
	 * GUI Positions *
	 *****************/
	private float
		xPosPause, yPosPause,
		xPosBox, yPosBox,
		xPosBoxResult, yPosBoxResult,
		xPosResume, yPosResume,
		xPosRestart, yPosRestart,
		xPosMain, yPosMain,
		xPosBtnOptions1, yPosBtnOptions1,
		xPosBtnOptionsOFF, yPosBtnOptionsOFF,
		xPosBtnOptions2, yPosBtnOptions2,
		xPosBtnOptionsSfxOFF, yPosBtnOptionsSfxOFF,
		xPosBtnOptionsLeftHand, yPosBtnOptionsLeftHand,
		xPosBtnOptionsRightHand, yPosBtnOptionsRightHand,
		xPosRestart2, yPosRestart2,
		xPosMain2, yPosMain2,
		xPosMaxCombo, yPosMaxCombo,
		xPosClearTime, yPosClearTime,
		xPosResultMaxCombo, yPosResultMaxCombo,
		xPosResultClearTime, yPosResultClearTime,
		xPosBoxTop, yPosBoxTop,
		xPosBoxBottom, yPosBoxBottom,
		xPosPlayer, yPosPlayer,
		xPosNT, yPosNT,
		xPosVictory, yPosVictory,
		xPosLose, yPosLose,
		xPosLblSpells, yPosLblSpells,
		xPosBtnPlay, yPosBtnPlay,
		xPosBtnSpellDDIcon, yPosBtnSpellDDIcon,
		xPosBtnSpellDAIcon, yPosBtnSpellDAIcon,
		xPosBtnSpellDMIcon, yPosBtnSpellDMIcon,
		xPosBtnSpellBFIcon, yPosBtnSpellBFIcon,
		xPosBtnSpellFireIcon, yPosBtnSpellFireIcon,
		xPosBtnSpellGSIcon, yPosBtnSpellGSIcon,
		xPosBtnSpellHealIcon, yPosBtnSpellHealIcon,
		xPosBtnSpellIceIcon, yPosBtnSpellIceIcon,
		xPosBtnSpellLightningIcon, yPosBtnSpellLightningIcon,
		xPosBtnSpellShurikenIcon, yPosBtnSpellShurikenIcon,
		xPosBtnSpellTornadoIcon, yPosBtnSpellTornadoIcon,
		xPosBtnSpellDDIconQty, yPosBtnSpellDDIconQty,
		xPosBtnSpellDAIconQty, yPosBtnSpellDAIconQty,
		xPosBtnSpellDMIconQty, yPosBtnSpellDMIconQty,
		xPosBtnSpellBFIconQty, yPosBtnSpellBFIconQty,
		xPosBtnSpellFireIconQty, yPosBtnSpellFireIconQty,
		xPosBtnSpellGSIconQty, yPosBtnSpellGSIconQty,
		xPosBtnSpellHealIconQty, yPosBtnSpellHealIconQty,
		xPosBtnSpellIceIconQty, yPosBtnSpellIceIconQty,
		xPosBtnSpellLightningIconQty, yPosBtnSpellLightningIconQty,
		xPosBtnSpellShurikenIconQty, yPosBtnSpellShurikenIconQty,
		xPosBtnSpellTornadoIconQty, yPosBtnSpellTornadoIconQty,
		xPosLblSlot1Icon, yPosLblSlot1Icon,
		xPosLblSlot2Icon, yPosLblSlot2Icon,
		xPosLblSlot3Icon, yPosLblSlot3Icon,
		xPosSelHighLightIcon, yPosSelHighLightIcon,
		xPosSlotFireIcon, yPosSlotFireIcon,
		xPosSlotGSIcon, yPosSlotGSIcon,
		xPosSlotHealIcon, yPosSlotHealIcon,
		xPosSlotIceIcon, yPosSlotIceIcon,
		xPosSlotLightningIcon, yPosSlotLightningIcon,
		xPosSlotShurikenIcon, yPosSlotShurikenIcon,
		xPosSlotTornadoIcon, yPosSlotTornadoIcon,
		xPosDDHighLight, yPosDDHighLight,
		xPosDAHighLight, yPosDAHighLight,
		xPosDMHighLight, yPosDMHighLight,
		xPosBFHighLight, yPosBFHighLight;

	/****************
	 * Get Base Res *
	 ****************/
	private void GetDisplayDimensions()
	{
		// The units scale with the screen, so each rectangle in OnGUI keeps the same proportions
		// at any resolution.
		m_normRatioX = Screen.width * 0.11f;
		m_normRatioY = Screen.height * 0.18f;
		// Worked example: a 320 by 480 screen gives 35.2 plus 86.4, which is 121.6, above
		// BASE_RATIO 111, so it uses the normal styles. A 240 by 320 screen gives 26.4 plus 57.6,
		// which is 84, so it uses the Sm styles.
		m_hiRes = (m_normRatioX + m_normRatioY) > BASE_RATIO;
	}

	/************
	 * Shizzles *
	 ************/
	void Awake() {
		// Resets every flag, so a freshly loaded scene starts in the picker state with nothing
		// picked and no result latched.
		m_normRatioX = 0;
		m_normRatioY = 0;
		m_hiRes = false;
		m_isClick = false;
		m_isDead = false;
		m_isWin = false;
		m_isCutScene = false;
		m_isLoaded = false;
		m_Slot = 0;
		m_quantityDD = false;
		m_quantityDA = false;
		m_quantityDM = false;
		m_quantityBF = false;
		m_isPlaying = false;
		m_isDD = false;
		m_isDA = false;
		m_isDM = false;
		m_isBF = false;
		// Each proxy is a bare GameObject at the scene root and at the origin; only its transform
		// is used, as an iTween target. iTween moves it in world space, and at the root that
		// equals the local position read by XYPosGameObj. Because the proxies are not children of
		// this object, OnDestroy removes them explicitly.
		m_tweenObjPauseBtn = new GameObject();
		m_tweenObjUIBox = new GameObject();
		m_tweenObjResumeBtn = new GameObject();
		m_tweenObjUIRestartBtn = new GameObject();
		m_tweenObjUIMainBtn = new GameObject();
		m_tweenObjUIRestart2Btn = new GameObject();
		m_tweenObjUIMain2Btn = new GameObject();
		m_tweenObjMaxComboLbl = new GameObject();
		m_tweenObjClearTimeLbl = new GameObject();
		m_tweenObjResultMaxComboLbl = new GameObject();
		m_tweenObjResultClearTimeLbl = new GameObject();
		m_tweenObjPlayerIcon = new GameObject();
		m_tweenObjNinjaTokens = new GameObject();
		m_tweenObjVictory = new GameObject();
		m_tweenObjLose = new GameObject();
		m_tweenObjTopCover = new GameObject();
		m_tweenObjBottomCover = new GameObject();
		m_tweenObjResultBg = new GameObject();
		// Names given here let GameObject.Find locate these proxies by name; proxies created
		// without a name get Unity's default.
		m_tweenObjLblSpell = new GameObject("Spells Label");
		m_tweenObjBtnPlay = new GameObject("Play");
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
		// The highlight proxy frames whichever slot the next pick will fill; SelectSpell,
		// CheckSelectedSpell and RemoveSelectedSpell all move it.
		m_tweenObjSelHighlight = new GameObject("selected highlight");
		m_tweenObjSlot1Icon = new GameObject();
		m_tweenObjSlot2Icon = new GameObject();
		m_tweenObjSlot3Icon = new GameObject();
		// The names of the seven pickable spell proxies are the values stored under
		// SELECTED_SPELLS1 to 3. SpellsIn and CheckValidSpell look them up again with
		// GameObject.Find, and SetSpells matches them, so renaming one breaks saving and restoring
		// that spell.
		m_tweenObjSelFireIcon = new GameObject("SelectedFire");
		m_tweenObjSelGSIcon = new GameObject("SelectedGS");
		m_tweenObjSelHealIcon = new GameObject("SelectedHeal");
		m_tweenObjSelIceIcon = new GameObject("SelectedIce");
		m_tweenObjSelLightningIcon = new GameObject("SelectedLightning");
		m_tweenObjSelShurikenIcon = new GameObject("SelectedShuriken");
		m_tweenObjSelTornadoIcon = new GameObject("SelectedTornado");
		m_tweenObjDDHighLight = new GameObject();
		m_tweenObjDAHighLight = new GameObject();
		m_tweenObjDMHighLight = new GameObject();
		m_tweenObjBFHighLight = new GameObject();
		// The sound and hand buttons come in pairs. Only one member of each pair is tweened onto
		// the screen at a time, and that member shows the current setting.
		m_tweenObjBtnOptionBgmON = new GameObject("Bgm On Btn");
		m_tweenObjBtnOptionBgmOFF = new GameObject("Bgm Off Btn");
		m_tweenObjBtnOptionSfxON = new GameObject("Sfx On Btn");
		m_tweenObjBtnOptionSfxOFF = new GameObject("Sfx Off Btn");
		m_tweenObjBtnOptionLeftHand = new GameObject("Lefthand Btn");
		m_tweenObjBtnOptionRightHand = new GameObject("Righthand Btn");

		// Three slots, all empty until SpellsIn or SelectSpell fills them.
		currentSpells = new GameObject[3];

		// These lookups need a TimeScript on this object, a NinjaWizardStats on the object tagged
		// NinjaWizardTag, and a ComboScript on the object tagged MainCamera. If a tagged object is
		// absent, FindWithTag gives null and the chained GetComponent throws here.
		m_time = (TimeScript)GetComponent("TimeScript");
		m_ninjaStat = GameObject.FindWithTag("NinjaWizardTag").GetComponent<NinjaWizardStats>();
		m_maxCombo = GameObject.FindWithTag ("MainCamera").GetComponent<ComboScript>();
		// Must come before any tween or draw, because every size depends on these units.
		GetDisplayDimensions ();
	} //end Awake

	/// <summary>
	/// Brings the HUD in for play. The pause button goes to x -0.1W, which XYPosGameObj turns into
	/// 0.9W. The player icon goes to 0.28W; less its 0.25W offset, it draws at 0.03W. The token
	/// counter draws at 0.135W or 0.145W, depending on m_hiRes. Only the Play button calls this.
	/// </summary>
	private void PauseIn() {
		iTween.MoveTo (m_tweenObjPauseBtn, iTween.Hash ("x", -Screen.width * 0.1f, "time", 0.05, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		iTween.MoveTo (m_tweenObjPlayerIcon, iTween.Hash ("x", Screen.width *0.28f, "time", 0.05, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		iTween.MoveTo (m_tweenObjNinjaTokens, iTween.Hash ("x", m_hiRes ? Screen.width*0.385f : Screen.width*0.395f, "time", 0.05, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
	}

	/// <summary>
	/// Sends the pause button off to the right: x W plus the W offset puts it at 2W. It runs when a
	/// pause starts and on every GUI pass while the result screen shows.
	/// </summary>
	private void PauseOut() {
		iTween.MoveTo (m_tweenObjPauseBtn, iTween.Hash ("x", Screen.width * 1f, "time", 0.05, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
	}

	void Start() {
		NinjaTokens.s_ninjaTokens = PlayerPrefs.GetInt ("NINJA_TOKENS", 0);
		NinjaTokens.s_bf = PlayerPrefs.GetInt ("BF_NUM", 0);
		NinjaTokens.s_dd = PlayerPrefs.GetInt ("DD_NUM", 0);
		NinjaTokens.s_da = PlayerPrefs.GetInt ("DA_NUM", 0);
		NinjaTokens.s_dm = PlayerPrefs.GetInt ("DM_NUM", 0);
		m_quantityDD = NinjaTokens.s_dd > 0;
		m_quantityDA = NinjaTokens.s_da > 0;
		m_quantityDM = NinjaTokens.s_dm > 0;
		m_quantityBF = NinjaTokens.s_bf > 0;
	} //end Start

	/// <summary>
	/// Pauses the round when the app is paused, with the same steps as the pause button. The nested
	/// checks require that the player is neither dead nor has won, that PauseScript allows pausing,
	/// that play has started and that no pause is already open.
	/// </summary>
	void OnApplicationPause() {
		if (NinjaWizardStats.state != NinjaWizardStats.STATE_DEAD)
		{
			if (NinjaWizardStats.state != NinjaWizardStats.STATE_WIN)
			{
				if (PauseScript.s_canPause && m_isPlaying && !m_isClick)
				{
					m_isClick = true;
					PauseScript.s_isPause = true;
					// The head controller is switched off for the pause, and each resume path
					// switches it back on.
					m_ninjaStat.headController.enabled = false;
					PauseOut();
					DisplayPauseIn ();
					OptionsIn();
				} //end if
			}//end if 2
		} //end if 1
	} //end OnApplicationPause

	/// <summary>
	/// Opens the pause overlay. The player icon and counter jump off to the left with zero
	/// duration. Then the two cover strips slide in over 0.65 s: the top one at y 0.5H, less its
	/// 0.5H offset, draws at y 0; the bottom one at y -0.18H, plus H, draws at 0.82H and with its
	/// 0.18H height reaches the bottom edge.
	/// </summary>
	private void DisplayPauseIn() {
		iTween.MoveTo(m_tweenObjPlayerIcon, iTween.Hash("x", -Screen.width * 0.25f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		iTween.MoveTo(m_tweenObjNinjaTokens, iTween.Hash("x", -Screen.width * 0.25f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		iTween.MoveTo(m_tweenObjTopCover, iTween.Hash("y", Screen.height*0.5f, "time", 0.65, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		iTween.MoveTo(m_tweenObjBottomCover, iTween.Hash("y", -Screen.height*0.18f, "time", 0.65, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		// The box and its buttons follow after 0.35 s. The box lands at 1 - 0.46 = 0.54W and, at
		// 4.2 units of 0.11W (0.462W wide), reaches the right edge. Resume, restart and home land
		// at 0.56W, 0.71W and 0.86W, 0.15W apart.
		iTween.MoveTo(m_tweenObjUIBox, iTween.Hash("x", -Screen.width*0.46f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.35));
		iTween.MoveTo(m_tweenObjResumeBtn, iTween.Hash("x", -Screen.width*0.44f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.35));
		iTween.MoveTo(m_tweenObjUIRestartBtn, iTween.Hash("x", -Screen.width*0.29f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.35));
		iTween.MoveTo(m_tweenObjUIMainBtn, iTween.Hash("x", -Screen.width*0.14f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.35));
	}

	/// <summary>
	/// Closes the overlay, reversing DisplayPauseIn. The strips leave to draw at -1.5H and 2H, and
	/// the box and buttons move to 2W after 0.25 s. The pause button returns at once, and the icon
	/// and counter come back after 0.4 s.
	/// </summary>
	private void DisplayPauseOut() {
		iTween.MoveTo(m_tweenObjTopCover, iTween.Hash("y", -Screen.height*1f, "time", 0.65, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		iTween.MoveTo(m_tweenObjBottomCover, iTween.Hash("y", Screen.height*1f, "time", 0.65, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		iTween.MoveTo(m_tweenObjUIBox, iTween.Hash("x", Screen.width*1f, "time", 0.05, "easeType", "easeInExpo", "loopType", "none", "delay", 0.25));
		iTween.MoveTo(m_tweenObjResumeBtn, iTween.Hash("x", Screen.width*1f, "time", 0.05, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
		iTween.MoveTo(m_tweenObjUIRestartBtn, iTween.Hash("x", Screen.width*1f, "time", 0.05, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
		iTween.MoveTo(m_tweenObjUIMainBtn, iTween.Hash("x", Screen.width*1f, "time", 0.05, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
		iTween.MoveTo (m_tweenObjPauseBtn, iTween.Hash ("x", -Screen.width * 0.1f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		iTween.MoveTo (m_tweenObjPlayerIcon, iTween.Hash ("x", Screen.width * 0.28f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0.4));
		iTween.MoveTo (m_tweenObjNinjaTokens, iTween.Hash ("x", m_hiRes ? Screen.width * 0.39f : Screen.width * 0.40f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0.4));
	}

	/// <summary>
	/// Slides the result panel and its parts in, with delays stepping by 0.05 s from 0.25 s to 0.55
	/// s so they arrive one after another. The background lands at 0.47W, restart and home at 0.6W
	/// and 0.76W, the two captions at 0.6W and the two values at 0.8W.
	/// </summary>
	private void GameResultIn() {
		iTween.MoveTo(m_tweenObjResultBg, iTween.Hash("x", -Screen.width*0.53f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.25));
		iTween.MoveTo(m_tweenObjUIRestart2Btn, iTween.Hash("x", -Screen.width*0.4f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.3));
		iTween.MoveTo(m_tweenObjUIMain2Btn, iTween.Hash("x", -Screen.width*0.24f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.35));
		iTween.MoveTo(m_tweenObjMaxComboLbl, iTween.Hash("x", -Screen.width*0.4f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.4));
		iTween.MoveTo(m_tweenObjClearTimeLbl, iTween.Hash("x", -Screen.width*0.4f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.45));
		iTween.MoveTo(m_tweenObjResultMaxComboLbl, iTween.Hash("x", -Screen.width*0.2f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.5));
		iTween.MoveTo(m_tweenObjResultClearTimeLbl, iTween.Hash("x", -Screen.width*0.2f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.55));
	}

	/// <summary>
	/// The victory and lose banners share one spot, 0.6W, and OnGUI draws both on the result
	/// screen. Only the one tweened in is in view; the other stays at W, past the right edge.
	/// </summary>
	private void VictoryIn() {
		iTween.MoveTo(m_tweenObjVictory, iTween.Hash("x", -Screen.width*0.4f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.4));
	}

	/// <summary>
	/// Sends the victory banner back to 2W after 0.25 s.
	/// </summary>
	private void VictoryOut() {
		iTween.MoveTo(m_tweenObjVictory, iTween.Hash("x", Screen.width*1f, "time", 0.05, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
	}

	/// <summary>
	/// Brings the lose banner to the same 0.6W spot as the victory banner.
	/// </summary>
	private void LoseIn() {
		iTween.MoveTo(m_tweenObjLose, iTween.Hash("x", -Screen.width*0.4f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.4));
	}

	/// <summary>
	/// Sends the lose banner back to 2W after 0.25 s.
	/// </summary>
	private void LoseOut() {
		iTween.MoveTo(m_tweenObjLose, iTween.Hash("x", Screen.width*1f, "time", 0.05, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
	}

	/// <summary>
	/// Spends one unit of each power-up picked this round and writes each new count to PlayerPrefs
	/// at once. The stock check keeps counts from going below zero. FixedUpdate calls this behind
	/// the m_isDead and m_isWin latches, and the pause screen's restart and home buttons call it
	/// when leaving mid-round.
	/// </summary>
	private void SubtractSpells() {
		if (NinjaTokens.s_dd > 0 && m_isDD)
		{
			// Example: DD_NUM of 3 with m_isDD set is saved as 2. A count of 0 is left unchanged,
			// even if picked.
			NinjaTokens.s_dd--;
			PlayerPrefs.SetInt("DD_NUM", NinjaTokens.s_dd);
			PlayerPrefs.Save();
		}
		if (NinjaTokens.s_da > 0 && m_isDA)
		{
			NinjaTokens.s_da--;
			PlayerPrefs.SetInt("DA_NUM", NinjaTokens.s_da);
			PlayerPrefs.Save();
		}
		if (NinjaTokens.s_dm > 0 && m_isDM)
		{
			NinjaTokens.s_dm--;
			PlayerPrefs.SetInt("DM_NUM", NinjaTokens.s_dm);
			PlayerPrefs.Save();
		}
		if (NinjaTokens.s_bf > 0 && m_isBF)
		{
			NinjaTokens.s_bf--;
			PlayerPrefs.SetInt("BF_NUM", NinjaTokens.s_bf);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Lays out the picker once the level is ready. Saved slot names are restored first, each
	/// through CheckSelectedSpell with m_Slot set to the slot it belongs to. After that, each spell
	/// shows either its clickable count button, if bought, or its plain icon. The highlights of any
	/// picked power-ups come in last.
	/// </summary>
	private void SpellsIn() {
		//Set Selected Spell
		if (PlayerPrefs.GetString ("SELECTED_SPELLS1", string.Empty) == string.Empty
		    && PlayerPrefs.GetString ("SELECTED_SPELLS2", string.Empty) == string.Empty
		    && PlayerPrefs.GetString ("SELECTED_SPELLS3", string.Empty) == string.Empty)
		{
			// With no saved picks, the highlight marks the first slot: 0.6W less its 0.411W offset
			// draws it at 0.189W.
			iTween.MoveTo(m_tweenObjSelHighlight, iTween.Hash("x", m_hiRes ? Screen.width*0.6f : Screen.width*0.6f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		} //end if

		// Each restore moves the highlight again, so the last one decides where it rests: the
		// first empty slot, or the first slot if all three are filled. Example: saved picks in
		// keys 1 and 3 leave the highlight on the middle slot.
		if (PlayerPrefs.GetString ("SELECTED_SPELLS1", string.Empty) != string.Empty) 
		{
			m_Slot = 0;
			CheckSelectedSpell(GameObject.Find(PlayerPrefs.GetString ("SELECTED_SPELLS1", string.Empty)));
		} //end if

		if (PlayerPrefs.GetString ("SELECTED_SPELLS2", string.Empty) != string.Empty) 
		{
			m_Slot = 1;
			CheckSelectedSpell(GameObject.Find(PlayerPrefs.GetString ("SELECTED_SPELLS2", string.Empty)));
		} //end if
		
		if (PlayerPrefs.GetString ("SELECTED_SPELLS3", string.Empty) != string.Empty) 
		{
			m_Slot = 2;
			CheckSelectedSpell(GameObject.Find(PlayerPrefs.GetString ("SELECTED_SPELLS3", string.Empty)));
		} //end if

		// m_Slot is returned to 0 after the restores, so later code does not inherit the last
		// restored index.
		m_Slot = 0;
		// The slot frames at 0.6W, 0.8W and 1.0W, less the 0.4W offset, draw at 0.2W, 0.4W and
		// 0.6W. Each is 1.5 units, 0.165W, wide.
		iTween.MoveTo(m_tweenObjSlot1Icon, iTween.Hash("x", m_hiRes ? Screen.width*0.6f : Screen.width*0.6f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		iTween.MoveTo(m_tweenObjSlot2Icon, iTween.Hash("x", m_hiRes ? Screen.width*0.8f : Screen.width*0.8f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		iTween.MoveTo(m_tweenObjSlot3Icon, iTween.Hash("x", m_hiRes ? Screen.width*1.0f : Screen.width*1.0f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));

		// The count button and the plain icon of a spell are tweened to the same x, so exactly one
		// of the two fills each spot. The seven spots sit 0.13W apart, from 0.45W to 1.235W; after
		// the 0.4W offset they draw from 0.05W to 0.835W.
		if (PlayerPrefs.GetInt ("IS_SHURIKEN_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellShurikenIconQty, iTween.Hash("x", m_hiRes ? Screen.width*0.45f : Screen.width*0.45f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellShurikenIcon, iTween.Hash("x", m_hiRes ? Screen.width*0.45f : Screen.width*0.45f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_FIRE_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellFireIconQty, iTween.Hash("x", m_hiRes ? Screen.width*0.585f : Screen.width*0.585f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellFireIcon, iTween.Hash("x", m_hiRes ? Screen.width*0.585f : Screen.width*0.585f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_ICE_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellIceIconQty, iTween.Hash("x", m_hiRes ? Screen.width*0.715f : Screen.width*0.715f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellIceIcon, iTween.Hash("x", m_hiRes ? Screen.width*0.715f : Screen.width*0.715f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_LIGHTNING_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellLightningIconQty, iTween.Hash("x", m_hiRes ? Screen.width*0.845f : Screen.width*0.845f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellLightningIcon, iTween.Hash("x", m_hiRes ? Screen.width*0.845f : Screen.width*0.845f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}
		
		// The tornado spot is keyed on IS_WIND_PURCHASED, and the GS spot below on
		// IS_SWORD_PURCHASED; SpellsOut reads the same keys.
		if (PlayerPrefs.GetInt ("IS_WIND_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellTornadoIconQty, iTween.Hash("x", m_hiRes ? Screen.width*0.975f : Screen.width*0.975f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellTornadoIcon, iTween.Hash("x", m_hiRes ? Screen.width*0.975f : Screen.width*0.975f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_HEAL_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellHealIconQty, iTween.Hash("x", m_hiRes ? Screen.width*1.105f : Screen.width*1.105f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellHealIcon, iTween.Hash("x", m_hiRes ? Screen.width*1.105f : Screen.width*1.105f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_SWORD_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellGSIconQty, iTween.Hash("x", m_hiRes ? Screen.width*1.235f : Screen.width*1.235f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellGSIcon, iTween.Hash("x", m_hiRes ? Screen.width*1.235f : Screen.width*1.235f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}
		
		// Power-ups use the same either-or scheme on a lower row. DD, DA and BF have a 0.4W offset
		// and DM has 0.45W, so they draw at 0.25W, 0.38W, 0.51W and 0.64W.
		if (PlayerPrefs.GetInt ("IS_DD_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellDDIconQty, iTween.Hash("x", m_hiRes ? Screen.width*0.65f : Screen.width*0.65f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellDDIcon, iTween.Hash("x", m_hiRes ? Screen.width*0.65f : Screen.width*0.65f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_DA_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellDAIconQty, iTween.Hash("x", m_hiRes ? Screen.width*0.78f : Screen.width*0.78f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellDAIcon, iTween.Hash("x", m_hiRes ? Screen.width*0.78f : Screen.width*0.78f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_DM_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellDMIconQty, iTween.Hash("x", m_hiRes ? Screen.width*0.96f : Screen.width*0.96f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellDMIcon, iTween.Hash("x", m_hiRes ? Screen.width*0.96f : Screen.width*0.96f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_BF_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellBFIconQty, iTween.Hash("x", m_hiRes ? Screen.width*1.04f : Screen.width*1.04f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellBFIcon, iTween.Hash("x", m_hiRes ? Screen.width*1.04f : Screen.width*1.04f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}
		
		// A power-up's highlight proxy shares its x, covering the count button in the same spot.
		// These moves run only if a pick flag is already set when this method runs.
		if (m_isDD) {
			iTween.MoveTo(m_tweenObjDDHighLight, iTween.Hash("x", m_hiRes ? Screen.width*0.65f : Screen.width*0.65f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}
		
		if (m_isDA) {
			iTween.MoveTo(m_tweenObjDAHighLight, iTween.Hash("x", m_hiRes ? Screen.width*0.78f : Screen.width*0.78f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}
		
		if (m_isDM) {
			iTween.MoveTo(m_tweenObjDMHighLight, iTween.Hash("x", m_hiRes ? Screen.width*0.96f : Screen.width*0.96f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}

		if (m_isBF) {
			iTween.MoveTo(m_tweenObjBFHighLight, iTween.Hash("x", m_hiRes ? Screen.width*1.04f : Screen.width*1.04f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		}
	}

	/// <summary>
	/// Clears the picker when play starts by parking every proxy off the left edge. The slot
	/// frames, highlight and picked icons go to -0.4W, which draws at -0.8W. The spell and power-up
	/// buttons go to -0.25W, which draws at -0.65W. The purchase checks repeat SpellsIn's, so the
	/// same member of each pair is moved.
	/// </summary>
	private void SpellsOut() {
		iTween.MoveTo(m_tweenObjSlot1Icon, iTween.Hash("x", -Screen.width*0.4f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		iTween.MoveTo(m_tweenObjSlot2Icon, iTween.Hash("x", -Screen.width*0.4f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		iTween.MoveTo(m_tweenObjSlot3Icon, iTween.Hash("x", -Screen.width*0.4f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		if (PlayerPrefs.GetInt ("IS_SHURIKEN_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellShurikenIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellShurikenIcon, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_FIRE_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellFireIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellFireIcon, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_ICE_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellIceIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellIceIcon, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_LIGHTNING_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellLightningIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellLightningIcon, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_WIND_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellTornadoIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellTornadoIcon, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_HEAL_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellHealIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellHealIcon, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_SWORD_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellGSIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellGSIcon, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_DD_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellDDIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellDDIcon, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_DA_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellDAIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellDAIcon, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_DM_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellDMIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellDMIcon, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
		
		if (PlayerPrefs.GetInt ("IS_BF_PURCHASED", 0) == 1) {
			iTween.MoveTo(m_tweenObjLblSpellBFIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		} else {
			iTween.MoveTo(m_tweenObjLblSpellBFIcon, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
		
		iTween.MoveTo (m_tweenObjSelHighlight, iTween.Hash("x", -Screen.width*0.4f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		// Only filled slots are moved; an empty entry has no proxy to tween.
		if (currentSpells[0] != null)
		{
			iTween.MoveTo (currentSpells[0], iTween.Hash("x", -Screen.width*0.4f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		} //end if
		if (currentSpells[1] != null)
		{
			iTween.MoveTo (currentSpells[1], iTween.Hash("x", -Screen.width*0.4f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		} //end if
		if (currentSpells[2] != null)
		{
			iTween.MoveTo (currentSpells[2], iTween.Hash("x", -Screen.width*0.4f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
		} //end if

		// Picked power-up highlights leave too; for an unpicked power-up, the count button moved
		// above is the one showing.
		if (m_isDD) {
			iTween.MoveTo(m_tweenObjDDHighLight, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
		
		if (m_isDA) {
			iTween.MoveTo(m_tweenObjDAHighLight, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
		
		if (m_isDM) {
			iTween.MoveTo(m_tweenObjDMHighLight, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
		
		if (m_isBF) {
			iTween.MoveTo(m_tweenObjBFHighLight, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
		}
	}

	/// <summary>
	/// Restores one saved pick. It puts p_spell in slot m_Slot, which the caller sets, snaps it to
	/// that slot's x, and places the highlight. Unlike SelectSpell, it does not check for
	/// duplicates, save the keys or advance m_Slot.
	/// </summary>
	private void CheckSelectedSpell(GameObject p_spell) {
		//Set Selected Spell
		float slotX = 0;
		// These slot x values, 0.6W, 0.8W and 1.0W, match the frames SpellsIn places; the same
		// table appears in SelectSpell and RemoveSelectedSpell, so all copies must change
		// together.
		switch (m_Slot)
		{
			case 0: 
				slotX = m_hiRes ? Screen.width*0.6f : Screen.width*0.6f;
				break;
			case 1:
				slotX = m_hiRes ? Screen.width*0.8f : Screen.width*0.8f;
				break;
			case 2:
				slotX = m_hiRes ? Screen.width*1.0f : Screen.width*1.0f;
				break;
			default:
				break;
		} //end switch

		currentSpells[m_Slot] = p_spell;
		iTween.MoveTo(currentSpells[m_Slot], iTween.Hash("x", slotX, 
		                                                 "time", 0, 
		                                                 "easeType", "easeOutExpo", "loopType", 
		                                                 "none", "delay", 0));

		// && binds tighter than ||, so this reads as: all three slots filled, or slot 0 empty. The
		// highlight goes to the first empty slot, and back to slot 0 when all are full. Example:
		// slots 0 and 1 filled with slot 2 empty puts it at 1.0W.
		if (currentSpells[0] != null && currentSpells[1] != null && currentSpells[2] != null ||
		    currentSpells[0] == null)
		{
			iTween.MoveTo(m_tweenObjSelHighlight, iTween.Hash("x", m_hiRes ? Screen.width*0.6f : Screen.width*0.6f, 
			                                                  "time", 0, 
			                                                  "easeType", "easeOutExpo", "loopType", 
			                                                  "none", "delay", 0));
		} else if (currentSpells[1] == null)
		{
			iTween.MoveTo(m_tweenObjSelHighlight, iTween.Hash("x", m_hiRes ? Screen.width*0.8f : Screen.width*0.8f, 
			                                                  "time", 0, 
			                                                  "easeType", "easeOutExpo", "loopType", 
			                                                  "none", "delay", 0));
		} else if (currentSpells[2] == null)
		{
			iTween.MoveTo(m_tweenObjSelHighlight, iTween.Hash("x", m_hiRes ? Screen.width*1.0f : Screen.width*1.0f, 
			                                                  "time", 0, 
			                                                  "easeType", "easeOutExpo", "loopType", 
			                                                  "none", "delay", 0));
		} //end if
	}

	/// <summary>
	/// Handles a tap on a spell in the picker. A spell already in a slot is ignored, so SelectSpell
	/// never puts one spell in two slots. Otherwise the spell goes in the first empty slot. With
	/// all three slots full, m_Slot still holds the slot after the last one filled, so new picks
	/// replace slots in rotation.
	/// </summary>
	private void SelectSpell(GameObject p_spell) {
		//Set Selected Spell
		float slotX = 0;

		if (currentSpells[0] == p_spell ||
		    currentSpells[1] == p_spell ||
		    currentSpells[2] == p_spell)
		{
			return;
		}
		// Example: picking Fire, then Ice, then Heal fills slots 0, 1 and 2, and the wrap leaves
		// m_Slot at 0. A fourth pick, Tornado, finds no empty slot, replaces Fire in slot 0 and
		// moves m_Slot to 1.
		if (currentSpells[0] == null)
		{
			m_Slot = 0;
		} else if (currentSpells[1] == null)
		{
			m_Slot = 1;
		} else if (currentSpells[2] == null)
		{
			m_Slot = 2;
		} //end if-else

		switch (m_Slot)
		{
		case 0: 
			slotX = m_hiRes ? Screen.width*0.6f : Screen.width*0.6f;
			break;
		case 1:
			slotX = m_hiRes ? Screen.width*0.8f : Screen.width*0.8f;
			break;
		case 2:
			slotX = m_hiRes ? Screen.width*1.0f : Screen.width*1.0f;
			break;
		default:
			break;
		} //end switch

		// The displaced proxy is parked off the left edge before its slot is overwritten; without
		// this, both icons would stay drawn at the same slot position.
		if (currentSpells[m_Slot] != null)
		{
			iTween.MoveTo(currentSpells[m_Slot], iTween.Hash("x", -Screen.width*0.4f, 
			                                                 "time", 0, 
			                                                 "easeType", "easeInExpo", "loopType", 
			                                                 "none", "delay", 0));
		} //end if
		
		currentSpells[m_Slot] = p_spell;
		
		iTween.MoveTo(currentSpells[m_Slot], iTween.Hash("x", slotX, 
		                                                 "time", 0, 
		                                                 "easeType", "easeOutExpo", "loopType", 
		                                                 "none", "delay", 0));

		// All three keys are rewritten from the array, each holding the proxy's name or an empty
		// string for an empty slot. SetSpells later reads these keys to build the in-game buttons.
		PlayerPrefs.SetString("SELECTED_SPELLS1", currentSpells[0] != null ? currentSpells[0].name : string.Empty);
		PlayerPrefs.SetString("SELECTED_SPELLS2", currentSpells[1] != null ? currentSpells[1].name : string.Empty);
		PlayerPrefs.SetString("SELECTED_SPELLS3", currentSpells[2] != null ? currentSpells[2].name : string.Empty);

		// The highlight moves to the slot after the one just filled, wrapping from 2 to 0. The
		// next pick still fills the first empty slot if one exists, so the highlight can differ
		// from where that pick lands.
		m_Slot = (m_Slot + 1) % 3;

		switch (m_Slot)
		{
		case 0: 
			slotX = m_hiRes ? Screen.width*0.6f : Screen.width*0.6f;
			break;
		case 1:
			slotX = m_hiRes ? Screen.width*0.8f : Screen.width*0.8f;
			break;
		case 2:
			slotX = m_hiRes ? Screen.width*1.0f : Screen.width*1.0f;
			break;
		default:
			break;
		} //end switch
		
		iTween.MoveTo(m_tweenObjSelHighlight, iTween.Hash("x", slotX, 
		                                                  "time", 0, 
		                                                  "easeType", "easeOutExpo", "loopType", 
		                                                  "none", "delay", 0));

	}

	/// <summary>
	/// Removes a picked spell when its icon in a slot is tapped. The saved keys, not currentSpells,
	/// are searched, in slot order. Only the first match is removed, and a name found in no key
	/// does nothing.
	/// </summary>
	private void CheckValidSpell(string p_spellType) {

		if (PlayerPrefs.GetString ("SELECTED_SPELLS1", string.Empty) == p_spellType)
		{
			m_Slot = 0;
			RemoveSelectedSpell(GameObject.Find(PlayerPrefs.GetString ("SELECTED_SPELLS1", string.Empty)), m_Slot);
		} else if (PlayerPrefs.GetString ("SELECTED_SPELLS2", string.Empty) == p_spellType)
		{
			m_Slot = 1;
			RemoveSelectedSpell(GameObject.Find(PlayerPrefs.GetString ("SELECTED_SPELLS2", string.Empty)), m_Slot);
		} else if (PlayerPrefs.GetString ("SELECTED_SPELLS3", string.Empty) == p_spellType)
		{
			m_Slot = 2;
			RemoveSelectedSpell(GameObject.Find(PlayerPrefs.GetString ("SELECTED_SPELLS3", string.Empty)), m_Slot);
		} //end if
	}

	/// <summary>
	/// Empties one slot. The proxy is stored, then moved off-screen, the highlight jumps to that
	/// slot, and the entry and its saved key are cleared. Indexing uses m_Slot, which
	/// CheckValidSpell sets to the same value as p_slot just before the call.
	/// </summary>
	private void RemoveSelectedSpell(GameObject p_spell, int p_slot) {

		currentSpells[m_Slot] = p_spell;
		
		iTween.MoveTo(currentSpells[m_Slot], iTween.Hash("x", -Screen.width*0.4f, 
		                                                 "time", 0, 
		                                                 "easeType", "easeInExpo", "loopType", 
		                                                 "none", "delay", 0));

		switch (p_slot)
		{
		case 0: 
			iTween.MoveTo(m_tweenObjSelHighlight, iTween.Hash("x", m_hiRes ? Screen.width*0.6f : Screen.width*0.6f, 
			                                                  "time", 0, 
			                                                  "easeType", "easeOutExpo", "loopType", 
			                                                  "none", "delay", 0));
			// Clearing the entry after the move matters: the proxy must be parked first, because
			// once the entry is null nothing else refers to it as that slot's icon.
			currentSpells[0] = null;
			PlayerPrefs.SetString("SELECTED_SPELLS1", string.Empty);
			break;
		case 1:
			iTween.MoveTo(m_tweenObjSelHighlight, iTween.Hash("x", m_hiRes ? Screen.width*0.8f : Screen.width*0.8f, 
			                                                  "time", 0, 
			                                                  "easeType", "easeOutExpo", "loopType", 
			                                                  "none", "delay", 0));
			currentSpells[1] = null;
			PlayerPrefs.SetString("SELECTED_SPELLS2", string.Empty);
			break;
		case 2:
			iTween.MoveTo(m_tweenObjSelHighlight, iTween.Hash("x", m_hiRes ? Screen.width*1f : Screen.width*1f, 
			                                                  "time", 0, 
			                                                  "easeType", "easeOutExpo", "loopType", 
			                                                  "none", "delay", 0));
			currentSpells[2] = null;
			PlayerPrefs.SetString("SELECTED_SPELLS3", string.Empty);
			break;
		default:
			break;
		} //end switch

		// A second highlight move, with a 0.03 s delay and a 0.01 s duration, then settles on the
		// first empty slot by the same rule as CheckSelectedSpell. Example: with slots 0 and 2
		// filled and slot 1 empty, removing slot 2 leaves slot 1 as the first empty one, so the
		// highlight ends at 0.8W rather than the 1.0W the switch set.
		if (currentSpells[0] != null && currentSpells[1] != null && currentSpells[2] != null ||
		    currentSpells[0] == null)
		{
			iTween.MoveTo(m_tweenObjSelHighlight, iTween.Hash("x", m_hiRes ? Screen.width*0.6f : Screen.width*0.6f, 
			                                                  "time", 0.01, 
			                                                  "easeType", "easeOutExpo", "loopType", 
			                                                  "none", "delay", 0.03));
		} else if (currentSpells[1] == null)
		{
			iTween.MoveTo(m_tweenObjSelHighlight, iTween.Hash("x", m_hiRes ? Screen.width*0.8f : Screen.width*0.8f, 
			                                                  "time", 0.01, 
			                                                  "easeType", "easeOutExpo", "loopType", 
			                                                  "none", "delay", 0.03));
		} else if (currentSpells[2] == null)
		{
			iTween.MoveTo(m_tweenObjSelHighlight, iTween.Hash("x", m_hiRes ? Screen.width*1.0f : Screen.width*1.0f, 
			                                                  "time", 0.01, 
			                                                  "easeType", "easeOutExpo", "loopType", 
			                                                  "none", "delay", 0.03));
		} //end if

	}

	/// <summary>
	/// Builds the in-game spell buttons for the saved picks, on the side the hand prefs name.
	/// RIGHT_HAND is checked first. When neither key holds 1, as with fresh prefs, no buttons are
	/// created. Play calls this, and so does each hand switch after it writes the new prefs.
	/// </summary>
	private void CheckHand() {
		if (PlayerPrefs.GetInt ("RIGHT_HAND", 0) == 1) {
			SetSpells("SelectedFire", "fireButtonPrefab", "FIRE", "RIGHT");
			SetSpells("SelectedGS", "giantSwordButtonPrefab", "SWORD", "RIGHT");
			SetSpells("SelectedHeal", "healButtonPrefab", "HEAL", "RIGHT");
			SetSpells("SelectedIce", "iceButtonPrefab", "ICE", "RIGHT");
			SetSpells("SelectedLightning", "lightningButtonPrefab", "LIGHTNING", "RIGHT");
			SetSpells("SelectedShuriken", "shurikenButtonPrefab", "SHURIKEN", "RIGHT");
			SetSpells("SelectedTornado", "tornadoButtonPrefab", "TORNADO", "RIGHT");
		} else if (PlayerPrefs.GetInt ("LEFT_HAND", 0) == 1) {
			SetSpells("SelectedFire", "fireButtonPrefab", "FIRE", "LEFT");
			SetSpells("SelectedGS", "giantSwordButtonPrefab", "SWORD", "LEFT");
			SetSpells("SelectedHeal", "healButtonPrefab", "HEAL", "LEFT");
			SetSpells("SelectedIce", "iceButtonPrefab", "ICE", "LEFT");
			SetSpells("SelectedLightning", "lightningButtonPrefab", "LIGHTNING", "LEFT");
			SetSpells("SelectedShuriken", "shurikenButtonPrefab", "SHURIKEN", "LEFT");
			SetSpells("SelectedTornado", "tornadoButtonPrefab", "TORNADO", "LEFT");
		}
	}

	/// <summary>
	/// Loads the named prefab from Resources under prefabs/spellsButtons for each slot whose saved
	/// name equals p_selectedSpell. It instantiates the prefab and gives its InGameSpellsScript the
	/// slot index, spell type and hand. A name held in two keys would yield two buttons.
	/// </summary>
	private void SetSpells(string p_selectedSpell, string p_spellButtonPrefab, string p_spellType, string p_handPos) {
		for (int i = 0; i < 3; i++) {
			// The key is built from i + 1, giving SELECTED_SPELLS1 to 3, while SetPos receives i
			// itself, 0 to 2.
			if (PlayerPrefs.GetString ("SELECTED_SPELLS" + (i+1), string.Empty) == string.Empty + p_selectedSpell) {
				GameObject prefabObj =
					Instantiate(Resources.Load("prefabs/spellsButtons/" + p_spellButtonPrefab)) as GameObject;
				InGameSpellsScript script = (InGameSpellsScript)prefabObj.GetComponent("InGameSpellsScript");
				script.SetPos(i);
				script.SetSpellType(p_spellType);
				script.SetHandPos(p_handPos);
			}
		}
	}

	/// <summary>
	/// Removes the button made from a prefab, found by the name Unity gives instantiated copies:
	/// the prefab name followed by (Clone). GameObject.Find returns a single match, so each call
	/// removes one clone.
	/// </summary>
	private void DestroySpellsObj(string p_spellButtonPrefab) {
		Destroy(GameObject.Find(string.Empty + p_spellButtonPrefab + "(Clone)"));
	}

	/// <summary>
	/// Applies each picked power-up to the player when Play is pressed. The four checks are
	/// independent, so any combination, including none, works.
	/// </summary>
	private void SpellsToActive() {
		if (m_isDD)
		{
			m_ninjaStat.LoadDDEffect();
		}
		if (m_isDA)
		{
			m_ninjaStat.LoadASEffect();
		}
		if (m_isDM)
		{
			m_ninjaStat.LoadDMEffect();
		}
		if (m_isBF)
		{
			m_ninjaStat.MakePolarBear();
		}
	}

	/// <summary>
	/// Slides in one button per option, the one matching the saved setting, after the same 0.35 s
	/// delay as the pause box. A stored 0, also the default, selects the off button for music and
	/// for sound, and the right-hand button for hand. The buttons land at 0.56W, 0.68W and 0.81W.
	/// </summary>
	private void OptionsIn() {
		if (PlayerPrefs.GetInt ("SOUND_BGM", 0) == 0) {
			iTween.MoveTo(m_tweenObjBtnOptionBgmOFF, iTween.Hash("x", -Screen.width*0.44f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.35));
		} else {
			iTween.MoveTo(m_tweenObjBtnOptionBgmON, iTween.Hash("x", -Screen.width*0.44f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.35));
		}
		
		if (PlayerPrefs.GetInt ("SOUND_SFX", 0) == 0) {
			iTween.MoveTo(m_tweenObjBtnOptionSfxOFF, iTween.Hash("x", -Screen.width*0.32f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.35));
		} else {
			iTween.MoveTo(m_tweenObjBtnOptionSfxON, iTween.Hash("x", -Screen.width*0.32f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.35));
		}
		
		if (PlayerPrefs.GetInt ("LEFT_HAND", 0) == 1) {
			iTween.MoveTo(m_tweenObjBtnOptionLeftHand, iTween.Hash("x", -Screen.width*0.19f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.35));
		} else {
			iTween.MoveTo(m_tweenObjBtnOptionRightHand, iTween.Hash("x", -Screen.width*0.19f, "time", 0.2, "easeType", "easeInExpo", "loopType", "none", "delay", 0.35));
		}
	}

	/// <summary>
	/// Reads the same prefs as OptionsIn to choose which member of each pair goes to 2W. The
	/// toggles in OnGUI update the pref and swap the visible button together, so the button now
	/// showing is the one that leaves.
	/// </summary>
	private void OptionsOut() {
		if (PlayerPrefs.GetInt ("SOUND_BGM", 0) == 0) {
			iTween.MoveTo(m_tweenObjBtnOptionBgmOFF, iTween.Hash("x", Screen.width*1f, "time", 0.05, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
		} else {
			iTween.MoveTo(m_tweenObjBtnOptionBgmON, iTween.Hash("x", Screen.width*1f, "time", 0.05, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
		}
		
		if (PlayerPrefs.GetInt ("SOUND_SFX", 0) == 0) {
			iTween.MoveTo(m_tweenObjBtnOptionSfxOFF, iTween.Hash("x", Screen.width*1f, "time", 0.05, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
		} else {
			iTween.MoveTo(m_tweenObjBtnOptionSfxON, iTween.Hash("x", Screen.width*1f, "time", 0.05, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
		}
		
		if (PlayerPrefs.GetInt ("LEFT_HAND", 0) == 1) {
			iTween.MoveTo(m_tweenObjBtnOptionLeftHand, iTween.Hash("x", Screen.width*1f, "time", 0.05, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
		} else {
			iTween.MoveTo(m_tweenObjBtnOptionRightHand, iTween.Hash("x", Screen.width*1f, "time", 0.05, "easeType", "easeOutExpo", "loopType", "none", "delay", 0.25));
		}
	}

	/// <summary>
	/// Draws the interface on every GUI event at the positions computed in the latest FixedUpdate.
	/// Sections come in this order: pause button, result screen, cover strips and HUD, pause
	/// screen, picker; later controls draw over earlier ones. Hidden controls are still issued on
	/// each pass, and their proxies keep them out of view.
	/// </summary>
	void OnGUI () {
		// The skin is assigned on each call because the custom style names used below, such as
		// BtnPause, come from bbSkin.
		GUI.skin = bbSkin;
		// The pause button exists only while not paused. FixedUpdate sets s_isPause for the
		// picker, so the button first appears after Play.
		if (!PauseScript.s_isPause) {
			if (GUI.Button(new Rect(xPosPause, yPosPause,
			                        m_normRatioX * 0.7f, 
			                        m_normRatioY * 0.6f), 
			               string.Empty, "BtnPause")) {
				// Same pause entry as OnApplicationPause and the Android menu key, except there is
				// no m_isPlaying check, since the button is absent before play.
				if (PauseScript.s_canPause && !m_isClick)
				{
					m_isClick = true;
					PauseScript.s_isPause = true;
					m_ninjaStat.headController.enabled = false;
					PauseOut();
					DisplayPauseIn ();
					OptionsIn ();
				} //end if
			} //end if
		} //end if
		//Game  Over Screen
		if (NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD || NinjaWizardStats.state == NinjaWizardStats.STATE_WIN) {
			PauseOut();
			GUI.Box(new Rect(xPosBoxResult, yPosBoxResult,
			                 m_normRatioX * 5f, 
			                 m_normRatioY * 3f), 
			        string.Empty, "BgResult"); 
			GUI.Label(new Rect(xPosVictory, yPosVictory,
			                   m_normRatioX * 2,
			                   m_normRatioY * 0.65f),
			          string.Empty, "LblVictory");
			GUI.Label(new Rect(xPosLose, yPosLose,
			                   m_normRatioX * 2,
			                   m_normRatioY * 0.65f),
			          string.Empty, "LblLose");
			GUI.Label(new Rect(xPosMaxCombo, yPosMaxCombo,
			                   m_normRatioX * 1.3f,
			                   m_normRatioY * 0.3f),
			          string.Empty, "MaxComboUI");
			GUI.Label(new Rect(xPosClearTime, yPosClearTime,
			                   m_normRatioX * 1.3f,
			                   m_normRatioY * 0.3f),
			          string.Empty, "ClearTimeUI");
			// The value labels switch to the Sm style below the resolution threshold.
			GUI.Label(new Rect(xPosResultMaxCombo, yPosResultMaxCombo,
			                   m_normRatioX * 1f,
			                   m_normRatioY * 0.5f),
			          string.Empty + m_maxCombo.highestCombo, m_hiRes ? "InGameLbl1" : "InGameLbl1Small");
			// The clear time is the three TimeScript fields joined by the " : " separators.
			GUI.Label(new Rect(xPosResultClearTime, yPosResultClearTime,
			                   m_normRatioX * 1f,
			                   m_normRatioY * 0.5f),
			          string.Empty + m_time.m_min + " : " + m_time.m_sec + " : " + m_time.m_mil, m_hiRes ? "InGameLbl1" : "InGameLbl1Small");
			// Leaving the result screen reloads a scene; the power-ups were deducted when the round ended.
			if (GUI.Button(new Rect(xPosRestart2, yPosRestart2,
			               m_normRatioX * 1.3f, 
			               m_normRatioY * 0.6f), 
			               string.Empty, "BtnRestart")) {
				m_isClick = false;
				m_isDead = false;
				m_isWin = false;
				Application.LoadLevel ("GameScene");
			} //end if
			else if (GUI.Button(new Rect(xPosMain2, yPosMain2,
			                           m_normRatioX * 1.3f, 
			                           m_normRatioY * 0.6f), 
			               string.Empty, "BtnHome")) {
				m_isDead = false;
				m_isWin = false;
				m_isClick = false;
				Application.LoadLevel ("MainMenuScene");
			} //end if
		} //end if

		//Pause Thingy
		GUI.Box(new Rect (xPosBoxTop, yPosBoxTop,
		                  Screen.width, 
		                  m_normRatioY * 1f), 
		        string.Empty, "PauseBg");
		// The cover strips draw on every pass at full width and 0.18H tall; only their y decides
		// whether they show. With the proxy at y 0, the top strip draws at -0.5H, above the
		// screen, and the bottom strip draws at H, below it.
		GUI.Box (new Rect (xPosBoxBottom, yPosBoxBottom,
		                   Screen.width, 
		                   m_normRatioY * 1f), 
		         string.Empty, "PauseBg");
		// The player icon and token counter also draw on every pass. The pause, cutscene and
		// result handlers hide them by tweening their proxies to -0.25W, which draws at -0.5W.
		GUI.Label(new Rect(xPosPlayer, yPosPlayer, 
		                   m_hiRes ? m_normRatioX * 1.2f : m_normRatioX * 1.2f, 
		                   m_normRatioY * 1.2f), 
		          string.Empty, "PlayerIcon");
		// The counter shows NinjaTokens.s_ninjaTokens as loaded in Start; the Sm style and a wider
		// 1.8 unit box apply below the resolution threshold.
		GUI.Label(new Rect(xPosNT, yPosNT, 
		                   m_hiRes ? m_normRatioX * 1.7f : m_normRatioX * 1.8f, 
		                   m_normRatioY * 0.4f), 
		          string.Empty + NinjaTokens.s_ninjaTokens, m_hiRes ? "InGameNT" : "InGameNTSmall");

		//Pause Screen
		if (PauseScript.s_isPause) {
			// This block also runs during the picker, because s_isPause is set then. Its box and
			// buttons stay past the right edge until DisplayPauseIn and OptionsIn move their
			// proxies.
			GUI.Box(new Rect(xPosBox, yPosBox, 
			                 m_normRatioX * 4.2f, 
			                 m_normRatioY * 2f), 
			        string.Empty, "PauseBtnBg");
			// The three buttons form one if-else chain, so at most one click is handled per pass.
			// Resume needs s_canPause, the same gate as pausing.
			if (GUI.Button(new Rect(xPosResume, yPosResume,
			               m_normRatioX * 1.3f, 
			               m_normRatioY * 0.6f), 
			               string.Empty, "BtnResume")) {
				if (PauseScript.s_canPause)
				{
					m_isClick = false;
					PauseScript.s_isPause = false;
					m_ninjaStat.headController.enabled = true;
					DisplayPauseOut ();
					OptionsOut ();
				}//end if
			} else if (GUI.Button(new Rect(xPosRestart, yPosRestart,
			                              m_normRatioX * 1.3f, 
			                              m_normRatioY * 0.6f), 
			                      string.Empty, "BtnRestart")) {
				// Leaving mid-round spends the picked power-ups, just as finishing a round does.
				SubtractSpells ();
				m_isClick = false;
				Application.LoadLevel ("GameScene");
			} else if (GUI.Button(new Rect(xPosMain, yPosMain,
			                             m_normRatioX * 1.3f, 
			                             m_normRatioY * 0.6f), 
			                      string.Empty, "BtnHome")) {
				SubtractSpells ();
				m_isClick = false;
				Application.LoadLevel ("MainMenuScene");
			} //end if

			// *** SOUND *** //
			if (GUI.Button(new Rect(xPosBtnOptions1, yPosBtnOptions1,
			                        m_normRatioX * 0.9f, 
			                        m_normRatioY*0.9f), 
			               string.Empty, "BtnBgmOn")) {
				// The button drawn reflects the current state, so tapping BtnBgmOn turns music
				// off. The pref and the PauseScript flag go to off, and the two proxies swap: the
				// off button snaps to 0.56W and the on button leaves.
				PlayerPrefs.SetInt("SOUND_BGM", 0);
				PlayerPrefs.Save();
				PauseScript.s_isBgm = false;
				iTween.MoveTo(m_tweenObjBtnOptionBgmOFF, iTween.Hash("x", -Screen.width*0.44f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjBtnOptionBgmON, iTween.Hash("x", Screen.width*1f, "time", 0.05, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
			}else if (GUI.Button(new Rect(xPosBtnOptionsOFF, yPosBtnOptionsOFF,
			                        m_normRatioX * 0.9f, 
			                        m_normRatioY*0.9f), 
			               string.Empty, "BtnBgmOff")) {
				// Reverse of the branch above: music on, with the on button now at 0.56W.
				PlayerPrefs.SetInt("SOUND_BGM", 1);
				PlayerPrefs.Save();
				PauseScript.s_isBgm = true;
				iTween.MoveTo(m_tweenObjBtnOptionBgmON, iTween.Hash("x", -Screen.width*0.44f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjBtnOptionBgmOFF, iTween.Hash("x", Screen.width*1f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
			}else if (GUI.Button(new Rect(xPosBtnOptions2, yPosBtnOptions2,
			                        m_normRatioX * 0.9f, 
			                        m_normRatioY*0.9f), 
			               string.Empty, "BtnSfxOn")) {
				// Sound effects use the same swap at 0.68W, with PauseScript.s_isSfx carrying the
				// setting.
				PlayerPrefs.SetInt("SOUND_SFX", 0);
				PlayerPrefs.Save();
				PauseScript.s_isSfx = false;
				iTween.MoveTo(m_tweenObjBtnOptionSfxOFF, iTween.Hash("x", -Screen.width*0.32f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjBtnOptionSfxON, iTween.Hash("x", Screen.width*1f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
			}else if (GUI.Button(new Rect(xPosBtnOptionsSfxOFF, yPosBtnOptionsSfxOFF,
			                        m_normRatioX * 0.9f, 
			                        m_normRatioY*0.9f), 
			               string.Empty, "BtnSfxOff")) {
				PlayerPrefs.SetInt("SOUND_SFX", 1);
				PlayerPrefs.Save();
				PauseScript.s_isSfx = true;
				iTween.MoveTo(m_tweenObjBtnOptionSfxON, iTween.Hash("x", -Screen.width*0.32f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjBtnOptionSfxOFF, iTween.Hash("x", Screen.width*1f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
			}else if (GUI.Button(new Rect(xPosBtnOptionsLeftHand, yPosBtnOptionsLeftHand,
			                        m_normRatioX * 1.4f, 
			                        m_normRatioY*0.9f), 
			               string.Empty, "BtnLeftHand")) {
				// Tapping the left-hand button switches to right-handed play, and the right-hand
				// button takes its spot at 0.81W. Both hand keys are written and saved before
				// CheckHand runs, because CheckHand reads them.
				iTween.MoveTo(m_tweenObjBtnOptionRightHand, iTween.Hash("x", -Screen.width*0.19f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjBtnOptionLeftHand, iTween.Hash("x", Screen.width*1f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
				PlayerPrefs.SetInt("LEFT_HAND", 0);
				PlayerPrefs.SetInt("RIGHT_HAND", 1);
				PlayerPrefs.Save();
				// The old pad is removed by the (Clone) name Unity gives instantiated prefabs
				// before the right-hand pad is created, so only one pad exists.
				Destroy(GameObject.Find("DPadLeftHand(Clone)"));
				NinjaWizardStats.s_isRight = true;
				Instantiate(Resources.Load("prefabs/DPad"));

				//Spells Thingy
				DestroySpellsObj("fireButtonPrefab");
				DestroySpellsObj("giantSwordButtonPrefab");
				DestroySpellsObj("healButtonPrefab");
				DestroySpellsObj("iceButtonPrefab");
				DestroySpellsObj("lightningButtonPrefab");
				DestroySpellsObj("shurikenButtonPrefab");
				DestroySpellsObj("tornadoButtonPrefab");
				CheckHand();
			}else if (GUI.Button(new Rect(xPosBtnOptionsRightHand, yPosBtnOptionsRightHand,
			                        m_normRatioX * 1.4f, 
			                        m_normRatioY*0.9f), 
			               string.Empty, "BtnRightHand")) {
				// Mirror of the branch above, switching to left-handed play: the left-hand button
				// returns to 0.81W, the keys flip, and the left-hand pad and spell buttons replace
				// the right-hand ones.
				iTween.MoveTo(m_tweenObjBtnOptionLeftHand, iTween.Hash("x", -Screen.width*0.19f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjBtnOptionRightHand, iTween.Hash("x", Screen.width*1f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
				PlayerPrefs.SetInt("LEFT_HAND", 1);
				PlayerPrefs.SetInt("RIGHT_HAND", 0);
				PlayerPrefs.Save();
				Destroy(GameObject.Find("DPad(Clone)"));
				NinjaWizardStats.s_isRight = false;
				Instantiate(Resources.Load("prefabs/DPadLeftHand"));
				
				//Spells Thingy
				DestroySpellsObj("fireButtonPrefab");
				DestroySpellsObj("giantSwordButtonPrefab");
				DestroySpellsObj("healButtonPrefab");
				DestroySpellsObj("iceButtonPrefab");
				DestroySpellsObj("lightningButtonPrefab");
				DestroySpellsObj("shurikenButtonPrefab");
				DestroySpellsObj("tornadoButtonPrefab");
				CheckHand();
			}
		} //end if

		// Picker screen, shown until Play is pressed. FixedUpdate's load step and SpellsIn place
		// its proxies. Until then they sit at the origin, which leaves every part off screen.
		if (!m_isPlaying) {
			GUI.Label(new Rect(xPosLblSpells, yPosLblSpells,
			                   m_normRatioX * 8.9f,
			                   m_normRatioY * 5.3f),
			          string.Empty, "BgSpells");
			if (GUI.Button(new Rect(xPosBtnPlay, yPosBtnPlay,
			               m_normRatioX * 1.0f,
			               m_normRatioY * 1f),
			               string.Empty, "BtnResume")) {
				// Play hides the picker, opens the HUD and starts the round. The label goes to
				// -0.55W and draws at -1.55W, and the Play button goes to 2W. The covers snap away
				// with zero duration instead of the 0.65 s slide used elsewhere.
				iTween.MoveTo(m_tweenObjLblSpell, iTween.Hash("x", -Screen.width*0.55f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjBtnPlay, iTween.Hash("x", Screen.width*1f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjTopCover, iTween.Hash("y", -Screen.height*1f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjBottomCover, iTween.Hash("y", Screen.height*1f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				PauseIn();
				SpellsOut();
				PauseScript.s_isPause = false;
				m_isPlaying = true;
				m_ninjaStat.headController.enabled = true;
				// CheckHand must run after SelectSpell's key writes, since it builds buttons from
				// the SELECTED_SPELLS keys. SpellsToActive reads the pick flags that the power-up
				// buttons below set.
				CheckHand();
				SpellsToActive();
			}
			// These plain icons stand in for unbought spells, in the same spots the count buttons
			// use.
			GUI.Box(new Rect(xPosBtnSpellFireIcon, yPosBtnSpellFireIcon,
			            m_normRatioX*0.9f,
			            m_normRatioY*0.9f), 
			       string.Empty, "IconFire");
			GUI.Box(new Rect(xPosBtnSpellGSIcon, yPosBtnSpellGSIcon,
			                 m_normRatioX*0.9f,
			                 m_normRatioY*0.9f), 
			        string.Empty, "IconGS");
			GUI.Box(new Rect(xPosBtnSpellHealIcon, yPosBtnSpellHealIcon,
			                 m_normRatioX*0.9f,
			                 m_normRatioY*0.9f), 
			        string.Empty, "IconHeal");
			GUI.Box(new Rect(xPosBtnSpellIceIcon, yPosBtnSpellIceIcon,
			                 m_normRatioX*0.9f,
			                 m_normRatioY*0.9f), 
			        string.Empty, "IconIce");
			GUI.Box(new Rect(xPosBtnSpellLightningIcon, yPosBtnSpellLightningIcon,
			                 m_normRatioX*0.9f,
			                 m_normRatioY*0.9f), 
			        string.Empty, "IconLightning");
			GUI.Box(new Rect(xPosBtnSpellShurikenIcon, yPosBtnSpellShurikenIcon,
			                 m_normRatioX*0.9f,
			                 m_normRatioY*0.9f), 
			        string.Empty, "IconShuriken");
			GUI.Box(new Rect(xPosBtnSpellTornadoIcon, yPosBtnSpellTornadoIcon,
			                 m_normRatioX*0.9f,
			                 m_normRatioY*0.9f), 
			        string.Empty, "IconTornado");

			// Each count button shows the NinjaTokens total for its spell and hands the matching
			// Selected proxy to SelectSpell. The shuriken button shows no count and is drawn
			// slightly larger, at 0.93 units.
			if (GUI.Button(new Rect(xPosBtnSpellFireIconQty, yPosBtnSpellFireIconQty,
			               m_normRatioX * 0.9f, 
			               m_normRatioY * 0.9f), 
			               string.Empty + NinjaTokens.s_fire, m_hiRes ? "IconFireQty" : "IconFireQtySm")) {
				SelectSpell(m_tweenObjSelFireIcon);
			} //end if
			if (GUI.Button(new Rect(xPosBtnSpellGSIconQty, yPosBtnSpellGSIconQty,
			                        m_normRatioX * 0.9f, 
			                        m_normRatioY * 0.9f), 
			               string.Empty + NinjaTokens.s_sword, m_hiRes ? "IconGSQty" : "IconGSQtySm")) {
				SelectSpell(m_tweenObjSelGSIcon);
			} //end if
			if (GUI.Button(new Rect(xPosBtnSpellHealIconQty, yPosBtnSpellHealIconQty,
			                        m_normRatioX * 0.9f, 
			                        m_normRatioY * 0.9f), 
			               string.Empty + NinjaTokens.s_heal, m_hiRes ? "IconHealQty" : "IconHealQtySm")) {
				SelectSpell(m_tweenObjSelHealIcon);
			} //end if
			if (GUI.Button(new Rect(xPosBtnSpellIceIconQty, yPosBtnSpellIceIconQty,
			                        m_normRatioX * 0.9f, 
			                        m_normRatioY * 0.9f), 
			               string.Empty + NinjaTokens.s_ice, m_hiRes ? "IconIceQty" : "IconIceQtySm")) {
				SelectSpell(m_tweenObjSelIceIcon);
			} //end if
			if (GUI.Button(new Rect(xPosBtnSpellLightningIconQty, yPosBtnSpellLightningIconQty,
			                        m_normRatioX * 0.9f, 
			                        m_normRatioY * 0.9f), 
			               string.Empty + NinjaTokens.s_lightning, m_hiRes ? "IconLightningQty" : "IconLightningQtySm")) {
				SelectSpell(m_tweenObjSelLightningIcon);
			} //end if
			if (GUI.Button(new Rect(xPosBtnSpellShurikenIconQty, yPosBtnSpellShurikenIconQty,
			                        m_normRatioX * 0.93f, 
			                        m_normRatioY * 0.93f), 
			               string.Empty, m_hiRes ? "IconShurikenQty" : "IconShurikenQtySm")) {
				SelectSpell(m_tweenObjSelShurikenIcon);
			} //end if
			if (GUI.Button(new Rect(xPosBtnSpellTornadoIconQty, yPosBtnSpellTornadoIconQty,
			                        m_normRatioX * 0.9f, 
			                        m_normRatioY * 0.9f), 
			               string.Empty + NinjaTokens.s_tornado, m_hiRes ? "IconTornadoQty" : "IconTornadoQtySm")) {
				SelectSpell(m_tweenObjSelTornadoIcon);
			} //end if

			// The slot frames are 1.5 by 1.4 units. The highlight is 1.7 by 1.6 units and is
			// offset by -0.411W and +0.132H instead of -0.4W and +0.15H, so it overhangs each
			// frame evenly: 0.011W on each side and 0.018H above and below.
			GUI.Box(new Rect(xPosLblSlot1Icon, yPosLblSlot1Icon,
			                 m_normRatioX * 1.5f, m_normRatioY * 1.4f), 
			        string.Empty, "Slot");
			GUI.Box(new Rect(xPosLblSlot2Icon, yPosLblSlot2Icon,
			                 m_normRatioX * 1.5f, m_normRatioY * 1.4f), 
			        string.Empty, "Slot");
			GUI.Box(new Rect(xPosLblSlot3Icon, yPosLblSlot3Icon,
			                 m_normRatioX * 1.5f, m_normRatioY * 1.4f), 
			        string.Empty, "Slot");
			GUI.Box(new Rect(xPosSelHighLightIcon, yPosSelHighLightIcon,
			                 m_normRatioX * 1.7f, m_normRatioY * 1.6f), 
			        string.Empty, "SlotHighLight");
			// Tapping a spell shown in a slot removes it; the proxy's name is what the slot keys
			// store and what CheckValidSpell searches for.
			if (GUI.Button(new Rect(xPosSlotFireIcon, yPosSlotFireIcon,
			                        m_normRatioX * 1.5f, 
			                        m_normRatioY * 1.4f), 
			               string.Empty, "SelectedFire")) {
				CheckValidSpell(m_tweenObjSelFireIcon.name);
			} //end if
			if (GUI.Button(new Rect(xPosSlotGSIcon, yPosSlotGSIcon,
			                        m_normRatioX * 1.5f, 
			                        m_normRatioY * 1.4f), 
			               string.Empty, "SelectedGS")) {
				CheckValidSpell(m_tweenObjSelGSIcon.name);
			} //end if		
			if (GUI.Button(new Rect(xPosSlotHealIcon, yPosSlotHealIcon,
			                        m_normRatioX * 1.5f, 
			                        m_normRatioY * 1.4f), 
			               string.Empty, "SelectedHeal")) {
				CheckValidSpell(m_tweenObjSelHealIcon.name);
			} //end if
			if (GUI.Button(new Rect(xPosSlotIceIcon, yPosSlotIceIcon,
			                        m_normRatioX * 1.5f, 
			                        m_normRatioY * 1.4f), 
			               string.Empty, "SelectedIce")) {
				CheckValidSpell(m_tweenObjSelIceIcon.name);
			} //end if
			if (GUI.Button(new Rect(xPosSlotLightningIcon, yPosSlotLightningIcon,
			                        m_normRatioX * 1.5f, 
			                        m_normRatioY * 1.4f), 
			               string.Empty, "SelectedLightning")) {
				CheckValidSpell(m_tweenObjSelLightningIcon.name);
			} //end if
			if (GUI.Button(new Rect(xPosSlotShurikenIcon, yPosSlotShurikenIcon,
			                        m_normRatioX * 1.5f, 
			                        m_normRatioY * 1.4f), 
			               string.Empty, "SelectedShuriken")) {
				CheckValidSpell(m_tweenObjSelShurikenIcon.name);
			} //end if
			if (GUI.Button(new Rect(xPosSlotTornadoIcon, yPosSlotTornadoIcon,
			                        m_normRatioX * 1.5f, 
			                        m_normRatioY * 1.4f), 
			               string.Empty, "SelectedTornado")) {
				CheckValidSpell(m_tweenObjSelTornadoIcon.name);
			} //end if

			// Icons for unbought power-ups, placed where their count buttons would be.
			GUI.Box(new Rect(xPosBtnSpellDDIcon, yPosBtnSpellDDIcon,
			                 m_normRatioX*0.9f,
			                 m_normRatioY*0.9f), 
			        string.Empty, "IconDD");
			GUI.Box(new Rect(xPosBtnSpellDAIcon, yPosBtnSpellDAIcon,
			                 m_normRatioX*0.9f,
			                 m_normRatioY*0.9f), 
			        string.Empty, "IconDA");
			GUI.Box(new Rect(xPosBtnSpellDMIcon, yPosBtnSpellDMIcon,
			                 m_normRatioX*0.9f,
			                 m_normRatioY*0.9f), 
			        string.Empty, "IconDM");
			GUI.Box(new Rect(xPosBtnSpellBFIcon, yPosBtnSpellBFIcon,
			                 m_normRatioX*0.9f,
			                 m_normRatioY*0.9f), 
			        string.Empty, "IconBF");

			// The style depends on stock and resolution. With no stock, the button still draws, in
			// the disabled style, and clicks do nothing. With stock, a click moves the highlight
			// proxy into the button's spot at 0.65W, sends the count button off, and marks DD as
			// picked.
			if (GUI.Button(new Rect(xPosBtnSpellDDIconQty, yPosBtnSpellDDIconQty,
			                        m_normRatioX * 0.9f, 
			                        m_normRatioY * 0.9f), 
			               string.Empty + NinjaTokens.s_dd, (m_quantityDD) ? m_hiRes ? "IconDDQty" : "IconDDQtySm" : m_hiRes ? "IconDDDisabled" : "IconDDDisabledSm")) {
				if (m_quantityDD)
				{
					iTween.MoveTo(m_tweenObjDDHighLight, iTween.Hash("x", m_hiRes ? Screen.width*0.65f : Screen.width*0.65f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
					iTween.MoveTo(m_tweenObjLblSpellDDIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
					m_isDD = true;
				}
			} //end if
			// Same pick step for DA at 0.78W.
			if (GUI.Button(new Rect(xPosBtnSpellDAIconQty, yPosBtnSpellDAIconQty,
			                        m_normRatioX * 0.9f, 
			                        m_normRatioY * 0.9f), 
			               string.Empty + NinjaTokens.s_da, (m_quantityDA) ? m_hiRes ? "IconDAQty" : "IconDAQtySm" : m_hiRes ? "IconDADisabled" : "IconDADisabledSm")) {
				if (m_quantityDA)
				{
					iTween.MoveTo(m_tweenObjDAHighLight, iTween.Hash("x", m_hiRes ? Screen.width*0.78f : Screen.width*0.78f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
					iTween.MoveTo(m_tweenObjLblSpellDAIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
					m_isDA = true;
				}
			} //end if
			// Same pick step for DM at 0.96W; its 0.45W offset gives a drawn position of 0.51W.
			if (GUI.Button(new Rect(xPosBtnSpellDMIconQty, yPosBtnSpellDMIconQty,
			                        m_normRatioX * 0.9f, 
			                        m_normRatioY * 0.9f), 
			               string.Empty + NinjaTokens.s_dm, (m_quantityDM) ? m_hiRes ? "IconDMQty" : "IconDMQtySm" : m_hiRes ? "IconDMDisabled" : "IconDMDisabledSm")) {
				if (m_quantityDM)
				{
					iTween.MoveTo(m_tweenObjDMHighLight, iTween.Hash("x", m_hiRes ? Screen.width*0.96f : Screen.width*0.96f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
					iTween.MoveTo(m_tweenObjLblSpellDMIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
					m_isDM = true;
				}
			} //end if
			// Same pick step for BF at 1.04W.
			if (GUI.Button(new Rect(xPosBtnSpellBFIconQty, yPosBtnSpellBFIconQty, 
			                        m_normRatioX*0.9f, 
			                        m_normRatioY*0.9f), 
			               string.Empty + NinjaTokens.s_bf, (m_quantityBF) ? m_hiRes ? "IconBFQty" : "IconBFQtySm" : m_hiRes ? "IconBFDisabled" : "IconBFDisabledSm")) {
				if (m_quantityBF)
				{
					iTween.MoveTo(m_tweenObjBFHighLight, iTween.Hash("x", m_hiRes ? Screen.width*1.04f : Screen.width*1.04f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
					iTween.MoveTo(m_tweenObjLblSpellBFIconQty, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
					m_isBF = true;
				}
			} //end if

			//Highlighting DD DA DM BF
			if (GUI.Button(new Rect(xPosDDHighLight, yPosDDHighLight,
			                        m_normRatioX*0.9f, 
			                        m_normRatioY*0.9f), 
			               string.Empty + NinjaTokens.s_dd, m_hiRes ? "HighDD" : "HighDDSm")) {
				// Tapping a highlight undoes the pick: the highlight leaves, the count button
				// returns to the same spot, and the flag is cleared, so nothing is spent for that
				// power-up.
				iTween.MoveTo(m_tweenObjDDHighLight, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjLblSpellDDIconQty, iTween.Hash("x", m_hiRes ? Screen.width*0.65f : Screen.width*0.65f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				m_isDD = false;
			} //end if
			if (GUI.Button(new Rect(xPosDAHighLight, yPosDAHighLight,
			                        m_normRatioX*0.9f, 
			                        m_normRatioY*0.9f), 
			               string.Empty + NinjaTokens.s_da, m_hiRes ? "HighDA" : "HighDASm")) {
				iTween.MoveTo(m_tweenObjDAHighLight, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjLblSpellDAIconQty, iTween.Hash("x", m_hiRes ? Screen.width*0.78f : Screen.width*0.78f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				m_isDA = false;
			} //end if
			if (GUI.Button(new Rect(xPosDMHighLight, yPosDMHighLight,
			                        m_normRatioX*0.9f,
			                        m_normRatioY*0.9f), 
			               string.Empty + NinjaTokens.s_dm, m_hiRes ? "HighDM" : "HighDMSm")) {
				iTween.MoveTo(m_tweenObjDMHighLight, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjLblSpellDMIconQty, iTween.Hash("x", m_hiRes ? Screen.width*0.96f : Screen.width*0.96f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				m_isDM = false;
			} //end if
			if (GUI.Button(new Rect(xPosBFHighLight, yPosBFHighLight,
			               m_normRatioX*0.9f,
			               m_normRatioY*0.9f), 
			        		string.Empty + NinjaTokens.s_bf, m_hiRes ? "HighBF" : "HighBFSm")) {
				iTween.MoveTo(m_tweenObjBFHighLight, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjLblSpellBFIconQty, iTween.Hash("x", m_hiRes ? Screen.width*1.04f : Screen.width*1.04f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				m_isBF = false;
			} //end if
		} //end if
	} //end OnGUI

	// Calculate X & Y positions for Non-GUI (TweenObj) and GUI objects
	private void XYPosGameObj() {
		//GameObject (TweenObj) based Pos + GUI Based Pos
		//Pause
		xPosPause = m_tweenObjPauseBtn.transform.localPosition.x + Screen.width*1.0f;
		// Each GUI coordinate is the proxy's local position plus a fixed fraction of the screen,
		// recomputed on every FixedUpdate, so a tween shows in OnGUI from the next fixed step.
		// Changing an offset here shifts both the resting spot and the hidden spot of that
		// control.
		yPosPause = m_tweenObjPauseBtn.transform.localPosition.y + Screen.height*0.12f;
		
		xPosBox = m_tweenObjUIBox.transform.localPosition.x + Screen.width*1.0f;
		// The pause box and its buttons use an x offset of W, so their tween targets are negative
		// fractions of the width.
		yPosBox = m_tweenObjUIBox.transform.localPosition.y + Screen.height*0.3f;
		
		xPosBoxResult = m_tweenObjResultBg.transform.localPosition.x + Screen.width*1.0f;
		yPosBoxResult = m_tweenObjResultBg.transform.localPosition.y + Screen.height*0.23f;
		
		xPosResume = m_tweenObjResumeBtn.transform.localPosition.x + Screen.width*1.0f;
		yPosResume = m_tweenObjResumeBtn.transform.localPosition.y + Screen.height*0.51f;

		xPosRestart = m_tweenObjUIRestartBtn.transform.localPosition.x + Screen.width*1.0f;
		yPosRestart = m_tweenObjUIRestartBtn.transform.localPosition.y + Screen.height*0.51f;

		xPosMain = m_tweenObjUIMainBtn.transform.localPosition.x + Screen.width*1.0f;
		yPosMain = m_tweenObjUIMainBtn.transform.localPosition.y + Screen.height*0.51f;

		// All six option buttons share the row at 0.34H. The on and off members of a pair share a
		// tween target as well, so whichever is on screen sits in the same place.
		xPosBtnOptions1 = m_tweenObjBtnOptionBgmON.transform.localPosition.x + Screen.width*1.0f;
		yPosBtnOptions1 = m_tweenObjBtnOptionBgmON.transform.localPosition.y + Screen.height*0.34f;

		xPosBtnOptionsOFF = m_tweenObjBtnOptionBgmOFF.transform.localPosition.x + Screen.width*1.0f;
		yPosBtnOptionsOFF = m_tweenObjBtnOptionBgmOFF.transform.localPosition.y + Screen.height*0.34f;

		xPosBtnOptions2 = m_tweenObjBtnOptionSfxON.transform.localPosition.x + Screen.width*1.0f;
		yPosBtnOptions2 = m_tweenObjBtnOptionSfxON.transform.localPosition.y + Screen.height*0.34f;

		xPosBtnOptionsSfxOFF = m_tweenObjBtnOptionSfxOFF.transform.localPosition.x + Screen.width*1.0f;
		yPosBtnOptionsSfxOFF = m_tweenObjBtnOptionSfxOFF.transform.localPosition.y + Screen.height*0.34f;

		xPosBtnOptionsLeftHand = m_tweenObjBtnOptionLeftHand.transform.localPosition.x + Screen.width*1.0f;
		yPosBtnOptionsLeftHand = m_tweenObjBtnOptionLeftHand.transform.localPosition.y + Screen.height*0.34f;

		xPosBtnOptionsRightHand = m_tweenObjBtnOptionRightHand.transform.localPosition.x + Screen.width*1.0f;
		yPosBtnOptionsRightHand = m_tweenObjBtnOptionRightHand.transform.localPosition.y + Screen.height*0.34f;

		// The result panel's buttons sit at 0.6H, below the captions at 0.36H and 0.44H and the
		// values at 0.35H and 0.43H.
		xPosRestart2 = m_tweenObjUIRestart2Btn.transform.localPosition.x + Screen.width*1.0f;
		yPosRestart2 = m_tweenObjUIRestart2Btn.transform.localPosition.y + Screen.height*0.6f;

		xPosMain2 = m_tweenObjUIMain2Btn.transform.localPosition.x + Screen.width*1.0f;
		yPosMain2 = m_tweenObjUIMain2Btn.transform.localPosition.y + Screen.height*0.6f;

		xPosMaxCombo = m_tweenObjMaxComboLbl.transform.localPosition.x + Screen.width*1.0f;
		yPosMaxCombo = m_tweenObjMaxComboLbl.transform.localPosition.y + Screen.height*0.36f;

		xPosClearTime = m_tweenObjClearTimeLbl.transform.localPosition.x + Screen.width*1.0f;
		yPosClearTime = m_tweenObjClearTimeLbl.transform.localPosition.y + Screen.height*0.44f;

		xPosResultMaxCombo = m_tweenObjResultMaxComboLbl.transform.localPosition.x + Screen.width*1.0f;
		yPosResultMaxCombo = m_tweenObjResultMaxComboLbl.transform.localPosition.y + Screen.height*0.35f;

		xPosResultClearTime = m_tweenObjResultClearTimeLbl.transform.localPosition.x + Screen.width*1.0f;
		yPosResultClearTime = m_tweenObjResultClearTimeLbl.transform.localPosition.y + Screen.height*0.43f;

		// The cover strips use y offsets of -0.5H and +H and no x offset, so they span the full
		// width at every proxy x.
		xPosBoxTop = m_tweenObjTopCover.transform.localPosition.x + Screen.width*0f;
		yPosBoxTop = m_tweenObjTopCover.transform.localPosition.y - Screen.height*0.5f;

		xPosBoxBottom = m_tweenObjBottomCover.transform.localPosition.x + Screen.width*0f;
		yPosBoxBottom = m_tweenObjBottomCover.transform.localPosition.y + Screen.height*1.0f;

		// The player icon and counter use a -0.25W offset, which is why hiding them tweens to
		// -0.25W: that draws them at -0.5W.
		xPosPlayer = m_tweenObjPlayerIcon.transform.localPosition.x - Screen.width*0.25f;
		yPosPlayer = m_tweenObjPlayerIcon.transform.localPosition.y + Screen.height*0.05f;

		xPosNT = m_tweenObjNinjaTokens.transform.localPosition.x - Screen.width*0.25f;
		yPosNT = m_tweenObjNinjaTokens.transform.localPosition.y + Screen.height*0.17f;

		xPosVictory = m_tweenObjVictory.transform.localPosition.x + Screen.width*1.0f;
		yPosVictory = m_tweenObjVictory.transform.localPosition.y + Screen.height*0.18f;

		xPosLose = m_tweenObjLose.transform.localPosition.x + Screen.width*1.0f;
		yPosLose = m_tweenObjLose.transform.localPosition.y + Screen.height*0.18f;

		// The picker background uses a -W offset. FixedUpdate's load step tweens it to 1.01W,
		// which draws it at 0.01W.
		xPosLblSpells = m_tweenObjLblSpell.transform.localPosition.x - Screen.width*1.0f;
		yPosLblSpells = m_tweenObjLblSpell.transform.localPosition.y + Screen.height*0.03f;

		// Play button: tweened to -0.18W, it draws at 0.82W; at proxy x 0 it sits at W, off the
		// right edge.
		xPosBtnPlay = m_tweenObjBtnPlay.transform.localPosition.x + Screen.width*1.0f;
		yPosBtnPlay = m_tweenObjBtnPlay.transform.localPosition.y + Screen.height*0.73f;

		xPosBtnSpellDDIcon = m_tweenObjLblSpellDDIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellDDIcon = m_tweenObjLblSpellDDIcon.transform.localPosition.y + Screen.height*0.67f;

		xPosBtnSpellDAIcon = m_tweenObjLblSpellDAIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellDAIcon = m_tweenObjLblSpellDAIcon.transform.localPosition.y + Screen.height*0.67f;

		// DM, with its count button and highlight, uses 0.45W where the other power-ups use 0.4W.
		// Changing one of the three without the others would misalign the highlight over the count
		// button.
		xPosBtnSpellDMIcon = m_tweenObjLblSpellDMIcon.transform.localPosition.x - Screen.width*0.45f;
		yPosBtnSpellDMIcon = m_tweenObjLblSpellDMIcon.transform.localPosition.y + Screen.height*0.67f;

		xPosBtnSpellBFIcon = m_tweenObjLblSpellBFIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellBFIcon = m_tweenObjLblSpellBFIcon.transform.localPosition.y + Screen.height*0.67f;

		xPosBtnSpellFireIcon = m_tweenObjLblSpellFireIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellFireIcon = m_tweenObjLblSpellFireIcon.transform.localPosition.y + Screen.height*0.46f;
		
		xPosBtnSpellGSIcon = m_tweenObjLblSpellGSIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellGSIcon = m_tweenObjLblSpellGSIcon.transform.localPosition.y + Screen.height*0.46f;

		xPosBtnSpellHealIcon = m_tweenObjLblSpellHealIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellHealIcon = m_tweenObjLblSpellHealIcon.transform.localPosition.y + Screen.height*0.46f;

		xPosBtnSpellIceIcon = m_tweenObjLblSpellIceIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellIceIcon = m_tweenObjLblSpellIceIcon.transform.localPosition.y + Screen.height*0.46f;

		xPosBtnSpellLightningIcon = m_tweenObjLblSpellLightningIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellLightningIcon = m_tweenObjLblSpellLightningIcon.transform.localPosition.y + Screen.height*0.46f;

		xPosBtnSpellShurikenIcon = m_tweenObjLblSpellShurikenIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellShurikenIcon = m_tweenObjLblSpellShurikenIcon.transform.localPosition.y + Screen.height*0.46f;

		xPosBtnSpellTornadoIcon = m_tweenObjLblSpellTornadoIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellTornadoIcon = m_tweenObjLblSpellTornadoIcon.transform.localPosition.y + Screen.height*0.46f;

		// The count buttons reuse their plain icons' offsets, which lets the either-or moves in
		// SpellsIn share one tween target per spot.
		xPosBtnSpellDDIconQty = m_tweenObjLblSpellDDIconQty.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellDDIconQty = m_tweenObjLblSpellDDIconQty.transform.localPosition.y + Screen.height*0.67f;
		
		xPosBtnSpellDAIconQty = m_tweenObjLblSpellDAIconQty.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellDAIconQty = m_tweenObjLblSpellDAIconQty.transform.localPosition.y + Screen.height*0.67f;
		
		xPosBtnSpellDMIconQty = m_tweenObjLblSpellDMIconQty.transform.localPosition.x - Screen.width*0.45f;
		yPosBtnSpellDMIconQty = m_tweenObjLblSpellDMIconQty.transform.localPosition.y + Screen.height*0.67f;
		
		xPosBtnSpellBFIconQty = m_tweenObjLblSpellBFIconQty.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellBFIconQty = m_tweenObjLblSpellBFIconQty.transform.localPosition.y + Screen.height*0.67f;
		
		xPosBtnSpellFireIconQty = m_tweenObjLblSpellFireIconQty.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellFireIconQty = m_tweenObjLblSpellFireIconQty.transform.localPosition.y + Screen.height*0.46f;
		
		xPosBtnSpellGSIconQty = m_tweenObjLblSpellGSIconQty.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellGSIconQty = m_tweenObjLblSpellGSIconQty.transform.localPosition.y + Screen.height*0.46f;
		
		xPosBtnSpellHealIconQty = m_tweenObjLblSpellHealIconQty.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellHealIconQty = m_tweenObjLblSpellHealIconQty.transform.localPosition.y + Screen.height*0.46f;
		
		xPosBtnSpellIceIconQty = m_tweenObjLblSpellIceIconQty.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellIceIconQty = m_tweenObjLblSpellIceIconQty.transform.localPosition.y + Screen.height*0.46f;
		
		xPosBtnSpellLightningIconQty = m_tweenObjLblSpellLightningIconQty.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellLightningIconQty = m_tweenObjLblSpellLightningIconQty.transform.localPosition.y + Screen.height*0.46f;
		
		xPosBtnSpellShurikenIconQty = m_tweenObjLblSpellShurikenIconQty.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellShurikenIconQty = m_tweenObjLblSpellShurikenIconQty.transform.localPosition.y + Screen.height*0.46f;
		
		xPosBtnSpellTornadoIconQty = m_tweenObjLblSpellTornadoIconQty.transform.localPosition.x - Screen.width*0.4f;
		yPosBtnSpellTornadoIconQty = m_tweenObjLblSpellTornadoIconQty.transform.localPosition.y + Screen.height*0.46f;
		
		// The slot frames and the Selected proxies share the 0.15H row and the -0.4W offset, so a
		// picked icon tweened to a slot x lines up with its frame.
		xPosLblSlot1Icon = m_tweenObjSlot1Icon.transform.localPosition.x - Screen.width*0.4f;
		yPosLblSlot1Icon = m_tweenObjSlot1Icon.transform.localPosition.y + Screen.height*0.15f;
		
		xPosLblSlot2Icon = m_tweenObjSlot2Icon.transform.localPosition.x - Screen.width*0.4f;
		yPosLblSlot2Icon = m_tweenObjSlot2Icon.transform.localPosition.y + Screen.height*0.15f;
		
		xPosLblSlot3Icon = m_tweenObjSlot3Icon.transform.localPosition.x - Screen.width*0.4f;
		yPosLblSlot3Icon = m_tweenObjSlot3Icon.transform.localPosition.y + Screen.height*0.15f;
		
		xPosSelHighLightIcon = m_tweenObjSelHighlight.transform.localPosition.x - Screen.width*0.411f;
		yPosSelHighLightIcon = m_tweenObjSelHighlight.transform.localPosition.y + Screen.height*0.132f;
		
		xPosSlotFireIcon = m_tweenObjSelFireIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosSlotFireIcon = m_tweenObjSelFireIcon.transform.localPosition.y + Screen.height*0.15f;
		
		xPosSlotGSIcon = m_tweenObjSelGSIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosSlotGSIcon = m_tweenObjSelGSIcon.transform.localPosition.y + Screen.height*0.15f;
		
		xPosSlotHealIcon = m_tweenObjSelHealIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosSlotHealIcon = m_tweenObjSelHealIcon.transform.localPosition.y + Screen.height*0.15f;
		
		xPosSlotIceIcon = m_tweenObjSelIceIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosSlotIceIcon = m_tweenObjSelIceIcon.transform.localPosition.y + Screen.height*0.15f;
		
		xPosSlotLightningIcon = m_tweenObjSelLightningIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosSlotLightningIcon = m_tweenObjSelLightningIcon.transform.localPosition.y + Screen.height*0.15f;
		
		xPosSlotShurikenIcon = m_tweenObjSelShurikenIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosSlotShurikenIcon = m_tweenObjSelShurikenIcon.transform.localPosition.y + Screen.height*0.15f;
		
		xPosSlotTornadoIcon = m_tweenObjSelTornadoIcon.transform.localPosition.x - Screen.width*0.4f;
		yPosSlotTornadoIcon = m_tweenObjSelTornadoIcon.transform.localPosition.y + Screen.height*0.15f;
		
		// The highlight buttons reuse the count buttons' offsets, so a highlight tweened to the
		// same x covers the button exactly.
		xPosDDHighLight = m_tweenObjDDHighLight.transform.localPosition.x - Screen.width*0.4f;
		yPosDDHighLight = m_tweenObjDDHighLight.transform.localPosition.y + Screen.height*0.67f;
		
		xPosDAHighLight = m_tweenObjDAHighLight.transform.localPosition.x - Screen.width*0.4f;
		yPosDAHighLight = m_tweenObjDAHighLight.transform.localPosition.y + Screen.height*0.67f;
		
		xPosDMHighLight = m_tweenObjDMHighLight.transform.localPosition.x - Screen.width*0.45f;
		yPosDMHighLight = m_tweenObjDMHighLight.transform.localPosition.y + Screen.height*0.67f;
		
		xPosBFHighLight = m_tweenObjBFHighLight.transform.localPosition.x - Screen.width*0.4f;
		yPosBFHighLight = m_tweenObjBFHighLight.transform.localPosition.y + Screen.height*0.67f;
	} //end XYPosGameObj

	/// <summary>
	/// Refreshes the GUI coordinates, runs the one-time picker setup, handles the Android keys, and
	/// reacts to the player state. Positions are refreshed first, so everything below and the next
	/// OnGUI work from the proxies as they stand in this step.
	/// </summary>
	void FixedUpdate () {
		XYPosGameObj ();
		// GameBuilderScript.s_isDoneLoading is polled, and m_isLoaded makes this setup run once.
		// The round starts paused, with the head controller off, the covers closed and the picker
		// shown: label at 0.01W and Play at 0.82W, followed by SpellsIn.
		if (GameBuilderScript.s_isDoneLoading && !m_isLoaded) {
			m_isLoaded = true;
			PauseScript.s_isPause = true;
			m_ninjaStat.headController.enabled = false;
			iTween.MoveTo(m_tweenObjTopCover, iTween.Hash("y", Screen.height*0.5f, "time", 0.65, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
			iTween.MoveTo(m_tweenObjBottomCover, iTween.Hash("y", -Screen.height*0.18f, "time", 0.65, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
			iTween.MoveTo(m_tweenObjLblSpell, iTween.Hash("x", Screen.width*1.01f, "time", 0, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
			iTween.MoveTo(m_tweenObjBtnPlay, iTween.Hash("x", -Screen.width*0.18f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
			SpellsIn();
		} //end if

		
		// Android keys: Menu pauses with the same checks as the pause button, and Escape resumes.
		// GetKey is true on every step the key is held, so m_isClick keeps the Menu path from
		// reopening the pause, while the Escape path repeats its resume steps on each held step.
		// Both return early, skipping the state handling below for that step.
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey(KeyCode.Menu) && m_isPlaying) {
				if (NinjaWizardStats.state != NinjaWizardStats.STATE_DEAD)
				{
					if (NinjaWizardStats.state != NinjaWizardStats.STATE_WIN)
					{
						if (PauseScript.s_canPause && !m_isClick)
						{
							m_isClick = true;
							PauseScript.s_isPause = true;
							m_ninjaStat.headController.enabled = false;
							PauseOut();
							DisplayPauseIn ();
							OptionsIn ();
						} //end if
					} //end if
				} //end if
				return; 
			} else if (Input.GetKey(KeyCode.Escape) && m_isPlaying) {
				if (NinjaWizardStats.state != NinjaWizardStats.STATE_DEAD)
				{
					if (NinjaWizardStats.state != NinjaWizardStats.STATE_WIN)
					{
						if (PauseScript.s_canPause)
						{
							m_isClick = false;
							PauseScript.s_isPause = false;
							m_ninjaStat.headController.enabled = true;
							DisplayPauseOut ();
							OptionsOut ();
						} //end if
					} //end if
				} //end if
				return; 
			} //end if
		} //end if

		// Death is handled once, through m_isDead. It spends the picked power-ups, closes the
		// covers, hides the HUD, and brings in the lose banner and the result panel.
		if (NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD) {
			if (!m_isDead)
			{
				m_isDead = true;
				SubtractSpells();
				iTween.MoveTo(m_tweenObjTopCover, iTween.Hash("y", Screen.height*0.5f, "time", 0.65, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjBottomCover, iTween.Hash("y", -Screen.height*0.18f, "time", 0.65, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjPlayerIcon, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjNinjaTokens, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				LoseIn();
				GameResultIn();
			}
		}else if (NinjaWizardStats.state == NinjaWizardStats.STATE_WIN) {
			// A win is handled once, through m_isWin, with the same steps as death but the victory
			// banner, and then the best-time check.
			if (!m_isWin)
			{
				m_isWin = true;
				SubtractSpells();
				iTween.MoveTo(m_tweenObjTopCover, iTween.Hash("y", Screen.height*0.5f, "time", 0.65, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjBottomCover, iTween.Hash("y", -Screen.height*0.18f, "time", 0.65, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjPlayerIcon, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjNinjaTokens, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				VictoryIn();
				GameResultIn();

				// Times are packed as min*10000 + sec*100 + mil, so a single integer comparison
				// orders them; this holds while sec and mil stay below 100. The 99 defaults pack
				// to 999999, so the first win is stored. Example: a saved 1:05:30 packs to 10530
				// and a new 0:58:12 to 5812, which is smaller, so it replaces the record.
				int min = PlayerPrefs.GetInt("TIME_MIN", 99);
				int sec = PlayerPrefs.GetInt("TIME_SEC", 99);
				int mil = PlayerPrefs.GetInt("TIME_MIL", 99);
				if ((min*10000 + sec*100 + mil) > (m_time.m_min*10000 + m_time.m_sec* 100 + m_time.m_mil)) {
					PlayerPrefs.SetInt("TIME_MIN", (int) m_time.m_min);
					PlayerPrefs.SetInt("TIME_SEC", (int) m_time.m_sec);
					PlayerPrefs.SetInt("TIME_MIL", (int) m_time.m_mil);
					PlayerPrefs.Save();
				}//end if
			}
		}
		else if (NinjaWizardStats.state == NinjaWizardStats.STATE_CUTSCENE) {
			// A cutscene closes the covers and hides the HUD once on entry; m_isCutScene also
			// records that they must be reopened afterwards.
			if (!m_isCutScene)
			{
				m_isCutScene = true;
				iTween.MoveTo(m_tweenObjTopCover, iTween.Hash("y", Screen.height*0.5f, "time", 0.65, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjBottomCover, iTween.Hash("y", -Screen.height*0.18f, "time", 0.65, "easeType", "easeOutExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjPlayerIcon, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjNinjaTokens, iTween.Hash("x", -Screen.width*0.25f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
			}
		}
		else {
			// Any other state after a cutscene reopens the screen. The covers leave over 0.65 s
			// and the HUD returns after 0.4 s, to the same targets DisplayPauseOut uses.
			if (m_isCutScene)
			{
				m_isCutScene = false;
				iTween.MoveTo(m_tweenObjTopCover, iTween.Hash("y", -Screen.height*1f, "time", 0.65, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjBottomCover, iTween.Hash("y", Screen.height*1f, "time", 0.65, "easeType", "easeInExpo", "loopType", "none", "delay", 0));
				iTween.MoveTo(m_tweenObjPlayerIcon, iTween.Hash("x", Screen.width*0.28f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0.4));
				iTween.MoveTo(m_tweenObjNinjaTokens, iTween.Hash("x", m_hiRes ? Screen.width*0.39f : Screen.width*0.4f, "time", 0, "easeType", "easeInExpo", "loopType", "none", "delay", 0.4));
			}
		}
	} //end FixedUpdate

	/// <summary>
	/// Destroys the proxies made in Awake. They are not children of this object, so destroying this
	/// object would not remove them. The Selected proxies referenced by currentSpells are among
	/// them, so the array needs no cleanup of its own.
	/// </summary>
	void OnDestroy() {
		Destroy(m_tweenObjPauseBtn);
		Destroy(m_tweenObjUIBox);
		Destroy(m_tweenObjResumeBtn);
		Destroy(m_tweenObjUIRestartBtn);
		Destroy(m_tweenObjUIMainBtn);
		Destroy(m_tweenObjUIRestart2Btn);
		Destroy(m_tweenObjUIMain2Btn);
		Destroy(m_tweenObjMaxComboLbl);
		Destroy(m_tweenObjClearTimeLbl);
		Destroy(m_tweenObjResultMaxComboLbl);
		Destroy(m_tweenObjResultClearTimeLbl);
		Destroy(m_tweenObjPlayerIcon);
		Destroy(m_tweenObjNinjaTokens);
		Destroy(m_tweenObjVictory);
		Destroy(m_tweenObjLose);
		Destroy(m_tweenObjTopCover);
		Destroy(m_tweenObjBottomCover);
		Destroy(m_tweenObjResultBg);
		Destroy(m_tweenObjLblSpell);
		Destroy(m_tweenObjBtnPlay);
		Destroy(m_tweenObjLblSpellDDIcon);
		Destroy(m_tweenObjLblSpellDAIcon);
		Destroy(m_tweenObjLblSpellDMIcon);
		Destroy(m_tweenObjLblSpellBFIcon);
		Destroy(m_tweenObjLblSpellFireIcon);
		Destroy(m_tweenObjLblSpellHealIcon);
		Destroy(m_tweenObjLblSpellIceIcon);
		Destroy(m_tweenObjLblSpellLightningIcon);
		Destroy(m_tweenObjLblSpellShurikenIcon);
		Destroy(m_tweenObjLblSpellTornadoIcon);
		Destroy(m_tweenObjLblSpellGSIcon);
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
		Destroy(m_tweenObjSlot1Icon);
		Destroy(m_tweenObjSlot2Icon);
		Destroy(m_tweenObjSlot3Icon);
		Destroy(m_tweenObjSelHighlight);
		Destroy(m_tweenObjSelFireIcon);
		Destroy(m_tweenObjSelGSIcon);
		Destroy(m_tweenObjSelHealIcon);
		Destroy(m_tweenObjSelIceIcon);
		Destroy(m_tweenObjSelLightningIcon);
		Destroy(m_tweenObjSelShurikenIcon);
		Destroy(m_tweenObjSelTornadoIcon);
		Destroy(m_tweenObjDDHighLight);
		Destroy(m_tweenObjDAHighLight);
		Destroy(m_tweenObjDMHighLight);
		Destroy(m_tweenObjBFHighLight);
		Destroy(m_tweenObjBtnOptionBgmON);
		Destroy(m_tweenObjBtnOptionBgmOFF);
		Destroy(m_tweenObjBtnOptionSfxON);
		Destroy(m_tweenObjBtnOptionSfxOFF);
		Destroy(m_tweenObjBtnOptionLeftHand);
		Destroy(m_tweenObjBtnOptionRightHand);
	} //end OnDestroy
}
