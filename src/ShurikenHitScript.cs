/*
 * Flies a spinning star toward a point 10 units along its forward axis and checks a 0.65-unit
 * sphere each unpaused fixed step. Hitting an enemy or boss applies one shuriken hit and stops the
 * star. Names in the ignore list pass through, any other collider destroys it, and it is removed
 * after 1.2 seconds in any case.
 */
using UnityEngine;

public class ShurikenHitScript : MonoBehaviour {
	
	private Vector3 m_dest = new Vector3();
	
	void Start () 
	{
		m_dest = ((transform.position) + 
			new Vector3(transform.forward.x * 10, transform.forward.y * 10, transform.forward.z * 10));
		
		Destroy(gameObject, 1.2f);
	}
	
	void FixedUpdate () 
	{
		if (PauseScript.s_isPause) return;
		
		// The fixed factor of 0.04 closes 4% of the remaining gap each step, so the star slows as
		// it nears its destination.
		transform.position = Vector3.Lerp(transform.position, m_dest, 0.04f);
		
		transform.Rotate(Vector3.up * 10);
		

		Collider[] hitColliders = Physics.OverlapSphere(transform.position, 0.65f);
		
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
					e.HitMe(CommonEnemey.HIT_TYPE_SHURIKEN);
					Destroy(gameObject);
					// The destroy is deferred: the star stops here so it hits no one else.
					enabled = false;
					return;
			}				
			case "boss":
			{
					BossStats bs = c.gameObject.GetComponent(typeof(BossStats)) as BossStats;
					// A frozen boss takes no hit, but the star is still used up.
					if(bs.isFrozen)
					{
					}else
					{
						bs.HitMe(CommonEnemey.HIT_TYPE_SHURIKEN);
					}
					Destroy(gameObject);
					enabled = false;
					return;
			}
				
				
				
			case "OuterTrigger":
			case "InnerTrigger":
			case "ninjawizard":
			case "Terrain" :
			case "shuriken(Clone)":
			case "FirePrefab(Clone)":
			case "GiantSwordPrefab" :
			case "NinjaTokenPrefab(Clone)" :
					break;
			default:
					Destroy(gameObject);
					break;				
			}		
		}
	}
}
