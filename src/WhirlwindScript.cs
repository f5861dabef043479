/*
 * Fades a tornado's material in from transparent, plays its animation and pulls its parent toward
 * a point 3 units back along its own up axis. Each unpaused fixed step it strikes enemies and
 * bosses in a sphere ahead of it. After three seconds it destroys its grandparent object, and this
 * object goes with it.
 */
using UnityEngine;

public class WhirlwindScript : MonoBehaviour {

	private float m_timer;
	private Vector3 m_dest = new Vector3();
	private Color m_colStart = new Color();
	private Color m_colEnd = new Color();
	
	void Start () 
	{
		m_colStart = renderer.material.color;
		m_colEnd = m_colStart;
		// Only the start color is made transparent, so the lerp in FixedUpdate fades from alpha 0
		// up to the material's original color.
		m_colStart.a = 0f;
		renderer.material.color = m_colStart;
		
		animation.Play();
		m_timer = 0f;
		m_dest = ((transform.position) + 
			new Vector3(transform.up.x * (-3), transform.up.y * (-3), transform.up.z * (-3)));
	}
	
	void FixedUpdate () 
	{
		if (PauseScript.s_isPause) return;
		
		// The hit sphere sits 0.5 ahead along forward with radius 0.8. It hits every step
		// unless the target is flagged isTornado.
		Vector3 nowPlace = (transform.position + 
			new Vector3(transform.forward.x * 0.5f, transform.forward.y * 0.5f, transform.forward.z * 0.5f));
		Collider[] hitColliders = Physics.OverlapSphere(nowPlace, 0.8f);
		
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
					if(e.isTornado)
					{
					}else{
						e.HitMe(CommonEnemey.HIT_TYPE_TORNADO);
					}
					
					break;
			}				
				
			case "boss":
			{
					BossStats bs = c.gameObject.GetComponent(typeof(BossStats)) as BossStats;
					if(bs.isTornado)
					{
					}else
					{
						bs.HitMe(CommonEnemey.HIT_TYPE_TORNADO);
					}
					break;
			}			
				
				
			case "OuterTrigger":
			case "InnerTrigger":
			case "ninjawizard" :
				case "ninjawizard(Clone)":
			case "Terrain" :
			case "shuriken(Clone)":
			case "tornadoprefab(Clone)":
					break;
			}		
		}
		
		m_timer += Time.deltaTime;
		
		if(m_timer > 3f)
		{
			Destroy(transform.parent.parent.gameObject);
		}else if(m_timer > 0f)
		{
			// The factor is deltaTime times 1.5, so with a 0.02 second step the parent covers 3%
			// of the remaining distance each step.
			transform.parent.position = Vector3.Lerp(transform.parent.position, m_dest, Time.deltaTime * 1.5f);
		}
		
		renderer.material.color = Color.Lerp(renderer.material.color, m_colEnd, Time.deltaTime * 4.5f);
	}
}
