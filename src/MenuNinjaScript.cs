/*
 * Drives the main-menu ninja: its head follows the first touch or, with no touch, a random point
 * picked every 1 to 9 seconds, and it plays a cast animation whenever one of ten NinjaTokens
 * counters changes. Start snapshots those counters; FixedUpdate compares them each step, refreshes
 * the snapshot on a change and plays idle otherwise.
 */
using UnityEngine;

public class MenuNinjaScript : MonoBehaviour
{
    HeadLookController m_controller;
    Animation m_anim;
    int m_prevDd, m_prevDa, m_prevDm, m_prevFire;
    int m_prevSword, m_prevHeal, m_prevIce, m_prevLightning, m_prevShuriken, m_prevTornado;
    bool m_isCast;
    float m_lookTimer;
    int m_randTime;

    /// <summary>
    /// initialization
    /// </summary>
    void Start()
    {
        m_randTime = 0;
        m_lookTimer = 0.0f;
        m_controller = GetComponent(typeof(HeadLookController)) as HeadLookController;
        m_anim = transform.FindChild("NW").animation;
        m_isCast = false;
        m_prevDd = NinjaTokens.s_dd;
        m_prevDa = NinjaTokens.s_da;
        m_prevDm = NinjaTokens.s_dm;
        m_prevFire = NinjaTokens.s_fire;
        m_prevSword = NinjaTokens.s_sword;
        m_prevHeal = NinjaTokens.s_heal;
        m_prevIce = NinjaTokens.s_ice;
        m_prevLightning = NinjaTokens.s_lightning;
        m_prevShuriken = NinjaTokens.s_shuriken;
        m_prevTornado = NinjaTokens.s_tornado;
        // Until the first random pick or touch, the head looks at the main camera.
        m_controller.target = Camera.main.transform.position;
    }

    /// <summary>
    /// called at fix time intervals
    /// </summary>
    void FixedUpdate()
    {
        // CHECK IF THERE IS TOUCH
        if (Input.touchCount == 0)
        {
            // IF NOT LOOK AT RANDOM PLACES
            m_lookTimer += Time.deltaTime;
            // m_randTime starts at 0, so the first untouched step picks a target at once; later
            // picks wait 1 to 9 whole seconds, since the int Random.Range excludes 10.
            if (m_lookTimer > m_randTime)
            {
                m_randTime = Random.Range(1, 10);
                m_lookTimer = 0;
                m_controller.target = Random.insideUnitSphere * 10;
            }
        }
        // ELSE LOOK AT THE POINTING FINGER
        else
        {
            // The touch is mirrored and shifted: on an 800 x 480 screen a touch at (100, 80) gives
            // x = 800 - 100 + 560 = 1260, y = 480 - 80 = 400 and depth -100 - 144 = -244.
            Vector3 v = new Vector3(Screen.width - Input.GetTouch(0).position.x + Screen.width * 0.7f, Screen.height - Input.GetTouch(0).position.y, -100 - Screen.height * 0.3f);
            Vector3 target = Camera.main.ScreenToWorldPoint(v);
            m_controller.target = target;
        }

        // CHECK FOR CHANGES
        if (m_isCast)
        {
            // While casting, token changes are not compared; because the snapshot was taken when
            // the cast began, changes made during the cast start a new one after it finishes.
            if (!m_anim.isPlaying)
                m_isCast = false;
        }
        else
        {
            if (m_prevDd != NinjaTokens.s_dd || m_prevDa != NinjaTokens.s_da || m_prevDm != NinjaTokens.s_dm || m_prevFire != NinjaTokens.s_fire ||
                m_prevSword != NinjaTokens.s_sword || m_prevHeal != NinjaTokens.s_heal || m_prevIce != NinjaTokens.s_ice || m_prevLightning != NinjaTokens.s_lightning ||
                m_prevShuriken != NinjaTokens.s_shuriken || m_prevTornado != NinjaTokens.s_tornado)
            {
                m_prevDd = NinjaTokens.s_dd;
                m_prevDa = NinjaTokens.s_da;
                m_prevDm = NinjaTokens.s_dm;
                m_prevFire = NinjaTokens.s_fire;
                m_prevSword = NinjaTokens.s_sword;
                m_prevHeal = NinjaTokens.s_heal;
                m_prevIce = NinjaTokens.s_ice;
                m_prevLightning = NinjaTokens.s_lightning;
                m_prevShuriken = NinjaTokens.s_shuriken;
                m_prevTornado = NinjaTokens.s_tornado;

                m_isCast = true;
                m_anim.Play("cast");
            }
            else
            {
                m_anim.Play("idle");
            }
        }
    }
}
