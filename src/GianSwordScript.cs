/*
 * Applies giant-sword hits to enemies and bosses that overlap a 1-unit sphere around the object,
 * and does no work while the game is paused.
 */
using UnityEngine;

public class GianSwordScript : MonoBehaviour {
	
	/// <summary>
	/// Strikes each enemy or boss within 1 unit every fixed step, unless it is flagged
	/// isGiantSword.
	/// </summary>
	void FixedUpdate () 
	{
		if (PauseScript.s_isPause) return;
		
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, 1f);
		
		foreach(Collider c in hitColliders)
		{
			// Targets are recognised by object name, and a collider with any other name is
			// ignored.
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
					if(e.isGiantSword)
					{
					}else{
						e.HitMe(CommonEnemey.HIT_TYPE_GIANT_SWORD);
					}
					
					break;
			}				
				
			case "boss":
			{
					BossStats bs = c.gameObject.GetComponent(typeof(BossStats)) as BossStats;
					if(bs.isGiantSword)
					{
					}else
					{
						bs.HitMe(CommonEnemey.HIT_TYPE_GIANT_SWORD);
					}
					break;
			}			
				
			}		
		}
	}
}
