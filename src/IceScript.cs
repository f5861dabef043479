/*
 * Plays the animation on the first child and fades that child's two parts over half a second.
 * Meanwhile, each unpaused fixed step, it strikes enemies and bosses within 3 units with an ice
 * hit, and it destroys itself once its timer passes 0.5 seconds.
 */
using UnityEngine;

public class IceScript : MonoBehaviour {

	private Transform m_ice;
	private float m_timer;
	
	private Color m_color1 = new Color();
	private Color m_color2 = new Color();
	private Transform m_part1;
	private Transform m_part2;
	private float m_faster1;
	
	void Start () 
	{
		m_ice = transform.GetChild(0);
		m_ice.animation.Play();
		
		m_part1 = m_ice.GetChild(1);
		m_part2 = m_ice.GetChild(0);
		m_faster1 = 0f;
		
		m_color1 = m_part1.renderer.material.color;
		m_color2 = m_part2.renderer.material.color;
		
		m_color1.a = 1f;
		m_color2.a = 1f;
		
		m_timer = 0f;
	}
	
	void FixedUpdate () 
	{
		if (PauseScript.s_isPause) return;
		
		m_timer += Time.deltaTime;
		// The checks run from the latest threshold down, so only one band applies. The alpha
		// target is 1 up to 0.25 seconds and 0 after that. From 0.35 seconds the first part's lerp
		// factor gains 1, which makes that lerp reach its target at once.
		if(m_timer > 0.5f)
		{
			// Destroy is deferred to the end of the frame, so the fade and hit checks below still
			// run in this step.
			Destroy(gameObject);
		}else if(m_timer > 0.35f)
		{
			m_faster1 = 1f;
		}else if(m_timer > 0.25f)
		{
			m_color1.a = 0f;
			m_color2.a = 0f;
		}else if(m_timer > 0f)
		{
			m_color1.a = 1f;
			m_color2.a = 1f;
		}
		
		m_part1.renderer.material.color = Color.Lerp(m_part1.renderer.material.color, m_color1, Time.deltaTime * 5f + m_faster1);
		m_part2.renderer.material.color = Color.Lerp(m_part2.renderer.material.color, m_color2, Time.deltaTime * 3f);
		
		
		// Hits every step within 3 units unless the target is frozen. Names listed below do the
		// same as no match.
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, 3f);
		
		foreach(Collider c in hitColliders)
		{
			switch(c.name)
			{
			case "enemy(Clone)":
			case "enemy":
			case "enemy1":
			case "enemy2":
			case "enemy3":
			case "enemy4":
			{
					EnemyStats e = c.gameObject.GetComponent(typeof(EnemyStats)) as EnemyStats;
					if(!e.isFrozen)
					{
						e.HitMe(CommonEnemey.HIT_TYPE_ICE);
					}
					break;
			}				
				
			case "boss":
			{
					BossStats bs = c.gameObject.GetComponent(typeof(BossStats)) as BossStats;
					if(bs.isFrozen)
					{
					}else
					{
						bs.HitMe(CommonEnemey.HIT_TYPE_ICE);
					}
					break;
			}			
				
				
			case "OuterTrigger":
			case "InnerTrigger":
			case "ninjawizard" :
			case "Terrain" :
			case "shuriken(Clone)":
			case "polarbear(Clone)":
					break;
			}		
		}
	}
}
