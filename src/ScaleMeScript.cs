/*
 * Pulses the object's x and z scale by 0.001 per physics step, flipping between growing and
 * shrinking every 3 seconds; y is held at 1.
 */
using UnityEngine;

public class ScaleMeScript : MonoBehaviour
{
    float m_scaleTimer;
    bool m_isBig;
	
	// Use this for initialization
	void Start ()
    {
        
        m_scaleTimer = 0.0f;
        m_isBig = true;	
	}
	
	void FixedUpdate ()
    {
        m_scaleTimer += Time.deltaTime;

        // At the default 0.02 s fixed step, about 150 steps pass per phase, so scale shifts by
        // roughly 0.15.
        if (m_scaleTimer > 3.0f)
        {
            if(m_isBig)
            {
                m_isBig = false;
            }
            else
            {
                m_isBig = true;
            }
            m_scaleTimer = 0.0f;
        }
        if (m_isBig)
        {
            transform.localScale = new Vector3(transform.localScale.x + 0.001f, 1f, transform.localScale.z + 0.001f); 
        }
        else
        {
            transform.localScale = new Vector3(transform.localScale.x - 0.001f, 1f, transform.localScale.z - 0.001f);
        }
		
	}
}
