/*
 * Moves a fire effect toward a point 10 units along its up axis and shrinks its first child toward
 * 0.2 scale. Each fixed step it also strikes enemies and bosses within 3 units, until the object
 * is destroyed after 0.45 seconds. While the game is paused it does nothing and its timer does not
 * advance.
 */
using UnityEngine;

public class FireScript : MonoBehaviour {
	
	private Vector3 m_dest = new Vector3();
	private float m_timer;
	private Vector3 m_scale = new Vector3();
	
	void Start () 
	{
		m_dest = ((transform.position) + 
			new Vector3(transform.up.x * 10, transform.up.y * 10, transform.up.z * 10));
		m_timer = 0f;
		m_scale = new Vector3(0.2f, 0.2f, 0.2f);
		Destroy(gameObject, 0.45f);
	}
	
	void FixedUpdate () 
	{
		if (PauseScript.s_isPause) return;
		
		m_timer += Time.deltaTime;
		// The start point is the current position and the factor is the elapsed time, so each step
		// closes a growing share of the remaining gap, for example 10% at 0.1 seconds.
		transform.position = Vector3.Lerp(transform.position, m_dest, m_timer);
		
		transform.GetChild(0).localScale = Vector3.Lerp(transform.GetChild(0).localScale, m_scale, m_timer);
		
		
		// The fire is not destroyed on a hit, so it hits every step while a target is within
		// 3 units. Targets flagged isFire are skipped.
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
					if(e.isFire)
					{
					}else{
						e.HitMe(CommonEnemey.HIT_TYPE_FIRE);
					}
					
					break;
			}				
				
			case "boss":
			{
					BossStats bs = c.gameObject.GetComponent(typeof(BossStats)) as BossStats;
					if(!bs.isFire)
					{
						bs.HitMe(CommonEnemey.HIT_TYPE_FIRE);
					}
					break;
			}			
				
			}		
		}
	}
}
