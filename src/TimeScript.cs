/*
 * Counts play time in minutes, seconds and hundredths. It advances only after the level has loaded
 * and while the game is not paused and the player has neither died nor won. Start also makes sure
 * the digit pool is loaded.
 */
using UnityEngine;

public class TimeScript : MonoBehaviour
{
    private const int BASE_WIDTH = 320;
    private const int BASE_HEIGHT = 480;
    private const int BASE_RATIO = 111;

    public float m_min;
    public float m_sec;
    public float m_mil;

    private float m_normRatioX;
    private float m_normRatioY;
    private bool m_hiRes { get; set; }

    private void GetDisplayDimensions()
    {
        // For example, 320x480 gives 35.2+86.4=121.6, which is above 111, so it counts as hi-res.
        m_normRatioX = Screen.width * 0.11f;
        m_normRatioY = Screen.height * 0.18f;
        m_hiRes = m_normRatioX + m_normRatioY > BASE_RATIO;
    }

    void Awake()
    {
        // Check for hi / low res
        m_normRatioX = 0f;
        m_normRatioY = 0f;
        m_hiRes= false;
        GetDisplayDimensions();
    }

    // Use this for initialization
    void Start ()
    {   
        NumbersResource.LoadNumbers();
        m_min = 0;
        m_sec = 0;
        m_mil = 0;
    }

    void FixedUpdate ()
    {   
        if(!GameBuilderScript.s_isDoneLoading)
            return;

        if(PauseScript.s_isPause || NinjaWizardStats.STATE_DEAD == NinjaWizardStats.state || NinjaWizardStats.STATE_WIN == NinjaWizardStats.state)
            return;
            
        // Inside FixedUpdate deltaTime is the fixed step, so a step of 0.02 adds 2. Passing 99
        // adds one second and resets to 0, dropping the overshoot, and minutes stop at 99.
        m_mil += Time.deltaTime * 100;

        if(m_mil > 99)
        {
            m_sec++;

            if(m_sec >= 60)
            {
                m_min++;
                if(m_min > 99)
                {
                    m_min = 99;
                }
                m_sec = 0;
            }

            m_mil = 0;
        }
    }

    void OnGUI()
    {

    }
}
