/*
 * Runs the splash scene: it picks what to draw from the level the game last left, plays a
 * frame-stepped glow animation, and starts the async load of the next scene. Awake sets ads from
 * the FULL_GAME pref, measures the screen and maps each State to a drawing method. Start then sets
 * CurrentState, and OnGUI calls the method mapped to it on every GUI event. Drawing the splash or
 * loading screen turns the animation on, and LateUpdate steps it. When a run ends after the
 * splash, LateUpdate chooses between the intro and the main menu.
 */
using UnityEngine;
using System.Collections;
using A;
using System.Collections.Generic;

public class SplashLoadingScript : MonoBehaviour
{  
    private const int BASE_WIDTH = 320;
    private const int BASE_HEIGHT = 480;
    /// <summary>
    /// Hi-res needs the two screen ratios to sum above this. For example, 640x960 gives 2+2=4 and
    /// counts as hi-res, while 320x480 gives 1+1=2 and counts as low-res.
    /// </summary>
    private const int BASE_RATIO = 2;
    private AsyncOperation m_asyncOperation;
    public GUISkin bbSkin;
    public delegate void OnGuiImplementation();
    private float m_normRatioX;
    private float m_normRatioY;
    private bool m_hiRes { get; set; }
    public State CurrentState { get; set; }
    private Rect m_animationRect = new Rect();
    private Rect m_bgRect = new Rect();
    private Texture2D m_bgTexture2d;
    private Texture2D m_animationTexture2d;
    private bool m_animation;
    /// <summary>
    /// Every State that OnGUI can meet needs an entry here, or the dictionary lookup throws.
    /// </summary>
    private Dictionary<State, OnGuiImplementation> m_menus;
    private int lastlevelLoaded;

    private void Awake()
    {
        // Remove Ads if Full Game
        if(PlayerPrefs.GetInt("FULL_GAME", 0) == 1)
        {
            EvtarelExt.Ads.UndisplayAds();
        }
        // Display Ads if Not Full Game
        else if(PlayerPrefs.GetInt("FULL_GAME", 0) == 0)
        {
            EvtarelExt.Ads.DisplayAds();
        }
        // LastKnownLevel to this script
        lastlevelLoaded = 0;

        // Check for hi / low res
        m_normRatioX = 0f;
        m_normRatioY = 0f;
        m_animation = false;
        m_ctr = 0;
        m_hiRes= false;
        m_isLoad = false;
        GetDisplayDimensions();
        // Assign delegates to states
        AssignStateDelegates();
    }

    private IEnumerator Start()
    {
        // Loading background
        m_bgTexture2d = Resources.Load("textures/ui/bg/evtarel_splash") as Texture2D;
        m_animationTexture2d = Resources.Load("textures/ui/bg/smokeglow_1024") as Texture2D;
        // The glow texture is stretched over eight screens each way and shifted in LateUpdate, so
        // one screen-sized cell shows at a time.
        m_animationRect = new Rect(0f, 0f, Screen.width * 8f, Screen.height * 8f);
        m_bgRect = new Rect(0f, 0f, Screen.width, Screen.height);
        lastlevelLoaded = MainCoreScript.currentLevel;

        // Codes other than 0 skip the splash and show the text-only Welcome screen while the main
        // menu loads at once. Some codes first call an ads manager action.
        switch(lastlevelLoaded)
        {
            //first_run
            case 0:
                CurrentState = State.Splash;
            break;   

            //MORE_APPS_ID     
            case 11:
                EvtarelAdsManagerScript.EvtarelMoreApps();
                CurrentState = State.Welcome;
                m_asyncOperation = Application.LoadLevelAsync("MainMenuScene");     
            break;

            //RATE_SCREEN
            case 22:
                EvtarelAdsManagerScript.RateApp();
                CurrentState = State.Welcome;
                m_asyncOperation = Application.LoadLevelAsync("MainMenuScene");
            break;
            
            //GOTO_SHOP
            case 33:
                CurrentState = State.Welcome;
                m_asyncOperation = Application.LoadLevelAsync("MainMenuScene");     
            break;
            
            //MENU
            case 66:
                CurrentState = State.Welcome;
                m_asyncOperation = Application.LoadLevelAsync("MainMenuScene");
            break; 
            
            //FREE_APP_ID
            case 77:
                EvtarelAdsManagerScript.FreeApp();
                CurrentState = State.Welcome;
                m_asyncOperation = Application.LoadLevelAsync("MainMenuScene");
            break;
        }
       
        // For code 0 no operation is set yet, so this yields one frame and the load starts later
        // from LateUpdate.
        yield return m_asyncOperation;
    }
    private void AssignStateDelegates()
    {
        m_menus = new Dictionary<State, OnGuiImplementation>();
        m_menus[State.Splash] = new OnGuiImplementation(ShowSplashScreen);
        m_menus[State.Welcome] = new OnGuiImplementation(ShowWelcome);
        m_menus[State.Loading] = new OnGuiImplementation(ShowLoading);
    }
    private void ShowSplashScreen()
    {
        m_animation= true;
        // Marks that the load after the splash is still due. LateUpdate clears it once it starts
        // that load.
        m_isLoad = true;
        GUI.DrawTexture(m_bgRect, m_bgTexture2d);
        GUI.DrawTexture(m_animationRect, m_animationTexture2d);
    }
    private void ShowLoading()
    {
        m_animation= true;
        GUI.DrawTexture(m_bgRect, m_bgTexture2d);
        GUI.DrawTexture(m_animationRect, m_animationTexture2d);
    }
    private void ShowWelcome()
    {        
        // The style is looked up by name in the skin that OnGUI assigns.
        GUI.Label(m_bgRect,"LOADING...\n\n PLEASE WAIT", m_hiRes ? "RegularFont" : "SmallFont");
    }

    private void GetDisplayDimensions()
    {
        m_normRatioX = (float)Screen.width / BASE_WIDTH;
        m_normRatioY = (float)Screen.height / BASE_HEIGHT;
        m_hiRes = m_normRatioX + m_normRatioY > BASE_RATIO;
    }

    private void Update()
    {

    }

    private void OnGUI()
    {
        GUI.skin = bbSkin;
        m_menus[CurrentState]();
    }

    private int m_ctr;
    private bool m_isLoad;
    private void LateUpdate()
    {
        if(m_animation){
            // Each frame moves the view one cell left. LateUpdate runs before OnGUI, so the row
            // reset below happens before drawing, and each row shows eight cells with x from 0 to
            // -7 screens.
            m_animationRect.x -= Screen.width;
            if(m_animationRect.x <= -Screen.width * 8 && m_animationRect.y <= 0f)
            {
                m_animationRect.x = 0;
                m_animationRect.y -= Screen.height;
                m_ctr ++;
            }

            // Seven row steps end a run: 7 rows of 8 cells give 56 frames, after which the view
            // returns to the first cell.
            if(m_ctr == 7)
            {
                m_ctr = 0;
                m_animation = false;
                m_animationRect.x = 0f;
                m_animationRect.y = 0f;
                if(m_isLoad)
                {
                    // INTRO is set just before the first intro load, so only the first finished
                    // splash goes to IntroScene and later ones go to the main menu.
                    if(PlayerPrefs.GetInt("INTRO", 0) == 1)
                    {
                        m_asyncOperation = Application.LoadLevelAsync("MainMenuScene");
                    }
                    else
                    {
                        PlayerPrefs.SetInt("INTRO", 1);
                        PlayerPrefs.Save();  
                        m_asyncOperation = Application.LoadLevelAsync("IntroScene");
                    }
                           
                    m_isLoad = false;
                    // The loading state keeps the animation going without starting another load.
                    CurrentState = State.Loading;
                }
                if (!m_asyncOperation.isDone)
                       {
                    
                }
            }
        }
    }
}
