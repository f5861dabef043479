/*
 * Gives each menu enemy a random look and a delayed start. Start picks a blue, green or red
 * material for a fixed grandchild, a random idle speed and a start timer; FixedUpdate plays idle
 * once the timer drops below a random threshold.
 */
using UnityEngine;

public class MenuNomnomScript : MonoBehaviour
{
    // VARIABLES
    Animation m_anim;
    float m_timer;
    bool m_go;

    /// <summary>
    /// initialization
    /// </summary>
	void Start()
    {
        m_timer = Random.Range(0, 5);
        m_go = false;
        m_anim = transform.GetChild(0).animation;
        m_anim["idle"].speed = Random.Range(0.3f, 0.7f);

        int r = Random.Range(0, 3);

        switch (r)
        {
            case 0:
                transform.GetChild(0).GetChild(2).renderer.material = Resources.Load("materials/nomnom/nomnomblue") as Material;
                break;
            case 1:
                transform.GetChild(0).GetChild(2).renderer.material = Resources.Load("materials/nomnom/nomnomgreen") as Material;
                break;
            case 2:
                transform.GetChild(0).GetChild(2).renderer.material = Resources.Load("materials/nomnom/nomnomred") as Material;
                break;
            default:
                break;
        }
	}

    /// <summary>
    /// called at a fix interval
    /// </summary>
	void FixedUpdate()
    {
        if (m_go)
        {
            m_anim.Play("idle");
        }
        else
        {
            m_timer -= Time.deltaTime;
            // The timer starts at 0 to 4 and the threshold is redrawn each step as 0, 1 or 2; e.g.
            // a timer of 4 must fall below 2 at best, taking at least two seconds.
            if (m_timer < Random.Range(0, 3))
                m_go = true;
        }
	}
}
