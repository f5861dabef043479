/*
 * Runs the companion bear's behaviour: Start launches MainLoop, which calls MyLoop once per
 * physics step to act on the shared state inherited from PolarBearStats. Idle looks for enemies
 * around the master or walks back to it through ObeyYourMaster. Engage runs at the target or
 * sometimes switches to a two-second eye laser. Attack times melee strikes, and WaitAttack blocks
 * movement until each strike's animation ends. Update calls DistanceCheck every frame, and
 * collisions can retarget the bear, so state changes from several paths. A non-null m_bossScript
 * means the target is a boss; otherwise m_nearestEnemyScript holds the target's script.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PolarBearScript : PolarBearStats
{
	/// <summary>
	/// Modes for Move: run goes at 1.5 times the master's moveSpeed and walk at 1.0 times.
	/// </summary>
	const int MOVE_WALK = 0;
	const int MOVE_RUN = 1;

	GameObject m_nearestEnemy = null;
	EnemyScript m_nearestEnemyScript = null;
	BossScript m_bossScript = null;
	
	/// <summary>
	/// Countdown in seconds. When it drops below zero, the attack state fires a melee strike and
	/// laser mode fires a ranged hit, and each attack pushes it forward again.
	/// </summary>
	float m_waitAttackTimer = 0;
	/// <summary>
	/// Index 0 is the left eye and 1 the right, as filled in Start. Every path that turns them on
	/// or off changes both together.
	/// </summary>
	LightningBolt[] m_eyes = null; //eye fires
	Vector3 m_runAwayDest = new Vector3 (); // run away destination.
	

	/// <summary>
	/// When it runs out in the attack state, the melee combo goes back to maul.
	/// </summary>
	float m_meleeTimer = 0;
	bool m_isAttacking = false;
	/// <summary>
	/// Set while an ObeyYourMaster coroutine is running, so MyLoop never starts a second one.
	/// </summary>
	bool m_isObeyYourMaster = false;
	bool m_isLaser = false;  //wait until complete laser attack
	/// <summary>
	/// Seconds spent in laser mode. Past 2.0 the laser ends.
	/// </summary>
	float m_laserTimer = 0;


	void Start()
	{
		InitBear ();	

		m_isLaser = false;
		m_laserTimer = 0;
		m_isAttacking = false;
		m_isObeyYourMaster = false;
		// Needs child objects named lEye and rEye, each with a LightningBolt component.
		m_eyes 
			= new LightningBolt[]
				{
					transform.FindChild("lEye").GetComponent( typeof(LightningBolt) ) as LightningBolt,
					transform.FindChild("rEye").GetComponent( typeof(LightningBolt) ) as LightningBolt
				};

		
		m_waitAttackTimer = 1.0f; // wait 1 second before attack 
		StartCoroutine( MainLoop() );
	}

	/// <summary>
	/// Returns false while the master is dead, so MyLoop does nothing that step except play idle.
	/// </summary>
	bool CheckLife()
	{
		if( NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD )
		{
			polarBearAnimation.Play("idle");
			return false;
		}
		return true;
	}

	/// <summary>
	/// Does nothing while a strike is playing or during knockback. Distance is measured on the XZ
	/// plane only. The step uses the current facing and LookAt runs afterwards, so the turn toward
	/// p_dest applies from the next call.
	/// </summary>
	public void Move( int p_type, Vector3 p_dest )
	{
		if( m_isAttacking ) return;
		if( isKnockback ) return;

		Vector2 myV2 = new Vector2 (transform.position.x, transform.position.z);
		Vector2 destV2 = new Vector2 (p_dest.x, p_dest.z);
		// Within 2.5 units the bear stops and faces p_dest. If it was engaging, it switches to
		// attack, which is how a chase ends in melee.
		if( Vector2.Distance(myV2, destV2) < 2.5f )
		{
			transform.LookAt( new Vector3( p_dest.x, transform.position.y, p_dest.z ) );
			if( state != STATE_ENGAGE )
			{
				polarBearAnimation.Play ("idle");
				state = STATE_IDLE;
			}
			else
			{
				polarBearAnimation.Play ("idle");
				state = STATE_ATTACK;
			}
			
			return;
		}

		switch( p_type )
		{
		case MOVE_RUN:
			polarBearAnimation.CrossFade ("run");
			// Example: moveSpeed 4 and deltaTime 0.02 give 0.12 units forward, turned into world
			// space, plus a constant 0.84 downward to keep the controller on the ground.
			Vector3 movementR = new Vector3 (0,-0.84f, ninjaWizard.moveSpeed * 1.5f * Time.deltaTime);
			movementR = transform.TransformDirection(movementR);
			controller.Move(movementR);
			break;
		case MOVE_WALK:
			polarBearAnimation.CrossFade("walk");
			Vector3 movementW = new Vector3 (0,-0.84f, ninjaWizard.moveSpeed * 1.0f * Time.deltaTime);
			movementW = transform.TransformDirection(movementW);
			controller.Move(movementW);
			break;
		}
		transform.LookAt( new Vector3( p_dest.x, transform.position.y, p_dest.z ) );

		pos = transform.position;
	}
	
	/// <summary>
	/// Searches a radius of 10 around the master's position, not the bear's, and the first matching
	/// collider wins. A known boss ends the search at once. A dead regular enemy still sets engage
	/// but clears the target, so the engage state falls back to idle.
	/// </summary>
	bool AttackEnemyNearMe()
	{
		if( m_bossScript != null )
		{
			return true;
		}

		Vector3 myPos = ninjaWizard.pos;
		Collider[] colliders = Physics. OverlapSphere( myPos, 10 );
		foreach( Collider c in colliders )
		{
			switch( c.name  )
			{
			case "enemy(Clone)":
				m_nearestEnemy = c.gameObject;
				m_nearestEnemyScript = c.gameObject.GetComponent( typeof(EnemyScript) ) as EnemyScript;
				if( m_nearestEnemyScript.state == CommonEnemey.STATE_DEAD )
				{
					m_nearestEnemy = null;
					m_nearestEnemyScript = null;
				}
				state = STATE_ENGAGE;
				return true;
			case "Boss":
			case "boss":
				m_nearestEnemy = c.gameObject;
				m_bossScript = c.gameObject.GetComponent( typeof(BossScript) ) as BossScript;
				state = STATE_ENGAGE;
				return true;
			}
		}
		return false;
	}
	
	
	bool FollowMaster()
	{
		Vector3 myPos = this.transform.position;
		// Random.Range on ints excludes the upper bound, so the radius is 5 to 99. Returns false
		// when the master is inside that radius. A farther master is therefore more likely to
		// start a follow.
		Collider[] colliders = Physics. OverlapSphere( myPos, Random.Range (5, 100 ) );
		foreach( Collider c in colliders )
		{
			switch( c.name  )
			{
			case "ninjawizard(Clone)":
				state = STATE_IDLE;
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Damages every enemy or boss collider in a 1.2-unit sphere 1.5 units in front, then plays the
	/// current combo move. Each effect is parented only to set its local offset, unparented so it
	/// stays in place in the world, and destroyed after 0.4 s.
	/// </summary>
	void AttackMelee()
	{
		if( m_nearestEnemy == null )
		{
			return;
		}

		Vector3 myPos = this.transform.position + (this.transform.forward * 1.5f);
		Collider[] colliders = Physics. OverlapSphere( myPos, 1.2f );
		foreach( Collider c in colliders )
		{
			switch( c.name )
			{
			case "enemy(Clone)":
			case "enemy":
			case "enemy1":
			case "enemy2":
			case "enemy3":
			case "enemy4":
				EnemyStats enemy = c.gameObject.GetComponent( typeof(EnemyStats) ) as EnemyStats;
				enemy.HitMe( CommonEnemey.HIT_TYPE_BEAR );
				break;
			case "Boss":
			case "boss":
				BossStats boss = c.gameObject.GetComponent( typeof(BossStats) ) as BossStats;
				boss.HitMe( CommonEnemey.HIT_TYPE_BEAR );
				break;
			}
		}
		
		switch( melee )
		{
		case MELEE_MAUL:
			GameObject bMaul = Instantiate (Resources.Load("prefabs/bear/effects/BearMaulEffectPrefab") ) as GameObject;
			bMaul.transform.parent = this.transform;
			bMaul.transform.localPosition = new Vector3( 0.836422f, -0.3646514f, 2.242982f );
			bMaul.transform.localEulerAngles = new Vector3(  358.1335f, 308.6373f, 92.33328f );
			bMaul.transform.parent = null;

			Destroy(bMaul, 0.4f );

			isMaulPlay = true;
			polarBearAnimation.Play("maul");
			break;
		case MELEE_HEADBUTT:
			GameObject bHeadbutt = Instantiate (Resources.Load("prefabs/bear/effects/BearHeadButtEffectPrefab") ) as GameObject;
			bHeadbutt.transform.parent = this.transform;
			bHeadbutt.transform.localPosition = new Vector3( 0,-0.255f, 2.0f );
			bHeadbutt.transform.localEulerAngles = Vector3.zero;

			Destroy(bHeadbutt, 0.4f );
			
			bHeadbutt.transform.parent = null;

			isHeadButtPlay = true;
			polarBearAnimation.Play("headbutt");
			break;
		case MELEE_POUNCE:
			GameObject bPounce = Instantiate (Resources.Load("prefabs/bear/effects/BearPounceEffectPrefab") ) as GameObject;
			bPounce.transform.parent = this.transform;
			bPounce.transform.localPosition = new Vector3( 0,-1.28f, 0.0f );
			bPounce.transform.localEulerAngles = Vector3.zero;

			Destroy(bPounce, 0.4f );
			
			bPounce.transform.parent = null;

			isPouncePlay = true;
			polarBearAnimation.Play("pounce");
			break;
		
		}
		// Cycles the combo: maul, then headbutt, then pounce, then maul again.
		melee = (melee+1) % 3;

		// Example: timer at -0.02 with attackSpeed 2 gives (7.98)/2 = 3.99 s until the next
		// strike, and m_meleeTimer becomes 3.99 + 4 = 7.99 s.
		m_waitAttackTimer = (m_waitAttackTimer + 8.0f) / ninjaWizard.attackSpeed;
		m_meleeTimer = m_waitAttackTimer + 8.0f / ninjaWizard.attackSpeed;
	}

	/// <summary>
	/// Points both eyes at the target and hits it once with a laser. It uses m_nearestEnemyScript
	/// when there is no boss, so it must be set then.
	/// </summary>
	void AttackRanged()
	{
		isLaserPlay = true;
		if( m_bossScript == null )
		{
			m_eyes[0].enabled = true;
			m_eyes[0].eyeRenderer.enabled = true;
			m_eyes[0].target = m_nearestEnemyScript.myTrans;

			m_eyes[1].enabled = true;
			m_eyes[1].eyeRenderer.enabled = true;
			m_eyes[1].target = m_nearestEnemyScript.myTrans;

			m_nearestEnemyScript.HitMe( CommonEnemey.HIT_TYPE_LASER );
		}
		else 
		{
			m_eyes[0].enabled = true;
			m_eyes[0].eyeRenderer.enabled = true;
			m_eyes[0].target = m_bossScript.myTrans;

			m_eyes[1].enabled = true;
			m_eyes[1].eyeRenderer.enabled = true;
			m_eyes[1].target = m_bossScript.myTrans;

			m_bossScript.HitMe( CommonEnemey.HIT_TYPE_LASER );
		}

		// Example: timer -0.01 with attackSpeed 1 gives 1.99 s until the next laser hit.
		m_waitAttackTimer = (m_waitAttackTimer + 2.0f) / ninjaWizard.attackSpeed;
	}
	
	IEnumerator MainLoop()
	{
		for(;;)
		{
			MyLoop();
			yield return new WaitForFixedUpdate();
		}
	}

	
	/// <summary>
	/// Clears m_isAttacking once the strike animation stops. Until then Move returns early and the
	/// idle state does nothing.
	/// </summary>
	IEnumerator WaitAttack()
	{
		for(;;)
		{ 
			if( ! polarBearAnimation.isPlaying )
			{
				m_isAttacking = false;
				break;
			}
			
			yield return new WaitForFixedUpdate();
		}
	}

	/// <summary>
	/// Walks the bear toward the master each physics step until it is within 2.5 units. After each
	/// step it also quits if state has left idle.
	/// </summary>
	IEnumerator ObeyYourMaster()
	{
		for(;;)
		{
			if( NinjaWizardStats.state != NinjaWizardStats.STATE_CUTSCENE )
			{
				Vector2 myV2 = new Vector2 (transform.position.x, transform.position.z);
				Vector2 destV2 = new Vector2 (ninjaWizard.pos.x, ninjaWizard.pos.z);

				if( Vector2.Distance(myV2, destV2) < 2.5f )
				{
					transform.LookAt( new Vector3( ninjaWizard.pos.x, transform.position.y, ninjaWizard.pos.z ) );
					polarBearAnimation.Play ("idle");
					// A zero wait timer lets the first attack fire on the first attack-state step.
					m_waitAttackTimer = 0;
					m_isObeyYourMaster = false;
					break;
				}
				
				polarBearAnimation.Play("walk");
				Vector3 movement = new Vector3 (0,-0.84f, ninjaWizard.moveSpeed * 1.0f * Time.deltaTime);
				movement = transform.TransformDirection(movement);
				
				controller.Move(movement);
				transform.LookAt( new Vector3( ninjaWizard.pos.x, transform.position.y, ninjaWizard.pos.z ) );
			}
			else
			{
				Vector2 myV2 = new Vector2 (transform.position.x, transform.position.z);
				Vector2 destV2 = new Vector2 (ninjaWizard.pos.x, ninjaWizard.pos.z);
				
				if( Vector2.Distance(myV2, destV2) < 2.5f )
				{
					transform.LookAt( new Vector3( ninjaWizard.pos.x, transform.position.y, ninjaWizard.pos.z ) );
					polarBearAnimation.Play ("idle");
					m_waitAttackTimer = 0;
					m_isObeyYourMaster = false;
					break;
				}
				
				polarBearAnimation.Play("walk");
				Vector3 movement = new Vector3 (0,-0.84f, ninjaWizard.moveSpeed * 1.0f * Time.deltaTime);
				movement = transform.TransformDirection(movement);
				
				controller.Move(movement);
				transform.LookAt( new Vector3( ninjaWizard.pos.x, transform.position.y, ninjaWizard.pos.z ) );
			}
			yield return new WaitForFixedUpdate();

			// DistanceCheck or AttackEnemyNearMe can change state during the yield, which ends the
			// follow.
			if( state != STATE_IDLE )
			{
				m_isObeyYourMaster = false;
				break;
			}
		}
	}
	
	void MyLoop()
	{
		if( PauseScript.s_isPause ) return;
		
		if( ! CheckLife() ) return;
		
		switch( state )
		{
		case STATE_NORMAL:
			// InitBear sets STATE_NORMAL, and the first step moves it on to idle.
			state = STATE_IDLE;
			break;
			
		case STATE_IDLE:
			if( m_isAttacking )
			{
				break;
			}

			// Enemy search is skipped during cutscenes. A found target switches state to engage.
			if( NinjaWizardStats.state != NinjaWizardStats.STATE_CUTSCENE && AttackEnemyNearMe() )
			{
				polarBearAnimation.Play ("idle");
				return;
			}

			// Not crossfaded while following, because ObeyYourMaster plays walk.
			if( ! m_isObeyYourMaster )
			{
				polarBearAnimation.CrossFade ("idle");
			}
			if( FollowMaster() && ! m_isObeyYourMaster )
			{
				StartCoroutine( ObeyYourMaster() );
				m_isObeyYourMaster = true;
			}
			break;
			
		case STATE_ATTACK:
			// During knockback the bear slides by moveALittle, which KnockBack sets negative, so
			// the bear moves backward. SimpleMove ignores the y component.
			if( isKnockback )
			{
				Vector3 movementMove = new Vector3 (0,-9.84f, moveALittle * Time.deltaTime );
				movementMove = transform.TransformDirection(movementMove);
				controller.SimpleMove(movementMove);
				pos = transform.position;
				break;
			}

			if( m_bossScript == null )
			{
				// A missing or dead target turns off both eyes, clears the target and returns to
				// idle.
				if( m_nearestEnemy == null || m_nearestEnemyScript.state == CommonEnemey.STATE_DEAD )
				{
					m_eyes[0].enabled = false;
					m_eyes[0].eyeRenderer.enabled = false;
					m_eyes[0].target = null;

					m_eyes[1].enabled = false;
					m_eyes[1].eyeRenderer.enabled = false;
					m_eyes[1].target = null;

					m_nearestEnemy = null;
					m_nearestEnemyScript = null;
					state = STATE_IDLE;
					break;
				}

			}
			else
			{
				if( m_nearestEnemy == null || m_bossScript.state == CommonEnemey.STATE_DEAD )
				{
					m_eyes[0].enabled = false;
					m_eyes[0].eyeRenderer.enabled = false;
					m_eyes[0].target = null;

					m_eyes[1].enabled = false;
					m_eyes[1].eyeRenderer.enabled = false;
					m_eyes[1].target = null;

					m_nearestEnemy = null;
					m_bossScript = null;
					state = STATE_IDLE;
					break;
				}
			}

			if( NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD )
			{
				state = STATE_IDLE;
				break;
			}

			// Turns to face the target on the horizontal plane only.
			transform.LookAt( new Vector3( m_nearestEnemy.transform.position.x, transform.position.y, m_nearestEnemy.transform.position.z ) );
		   
			m_waitAttackTimer -= Time.deltaTime;
			m_meleeTimer -= Time.deltaTime;
			// A strike sets m_isAttacking, and WaitAttack clears it when the animation finishes.
			if( m_waitAttackTimer < 0 )
			{
				AttackMelee();
				m_isAttacking = true;

				StartCoroutine( WaitAttack() );
			}
			if( m_meleeTimer < 0 )
			{
				m_meleeTimer = 0;
				melee = 0;
			}

			if( ! m_isAttacking )
			{
				polarBearAnimation.CrossFade("idle");
			}			
			break;
			
		case STATE_ENGAGE:
			if( isKnockback ) break;

			if( NinjaWizardStats.state == NinjaWizardStats.STATE_CUTSCENE )
			{
				state = STATE_IDLE;
				break;
			}

			if( m_nearestEnemy == null )
			{
				state = STATE_IDLE;
				break;
			}


			if( ! m_isLaser )
			{
				// A 1 in 300 chance each step to switch to laser mode instead of running.
				if( Random.Range ( 0, 300 ) == 0 )
				{
					m_isLaser = true;
					break;
				}

				Move( MOVE_RUN, m_nearestEnemy.transform.position );
			}
			else
			{
				// Laser mode ends after 2 s or when the target is gone or dead. Clearing the
				// target lets the idle search pick one again.
				m_laserTimer += Time.deltaTime;

				if( m_bossScript == null )
				{
					if( m_nearestEnemy == null || m_nearestEnemyScript.state == CommonEnemey.STATE_DEAD || m_laserTimer > 2.0f )
					{
						m_nearestEnemy = null;
						m_nearestEnemyScript = null;

						m_eyes[0].enabled = false;
						m_eyes[0].eyeRenderer.enabled = false;
						m_eyes[0].target = null;

						m_eyes[1].enabled = false;
						m_eyes[1].eyeRenderer.enabled = false;
						m_eyes[1].target = null;

						m_isLaser = false;
						m_laserTimer = 0; 
						break;
					}
				}
				else
				{
					if( m_nearestEnemy == null || m_bossScript.state == CommonEnemey.STATE_DEAD || m_laserTimer > 2.0f )
					{
						m_nearestEnemy = null;
						m_bossScript = null;

						m_eyes[0].enabled = false;
						m_eyes[0].eyeRenderer.enabled = false;
						m_eyes[0].target = null;

						m_eyes[1].enabled = false;
						m_eyes[1].eyeRenderer.enabled = false;
						m_eyes[1].target = null;

						m_isLaser = false;
						m_laserTimer = 0;
						break;
					}
				}

				m_waitAttackTimer -= Time.deltaTime;
				if( m_waitAttackTimer < 0 )
				{
					AttackRanged();
				}
			}
			break;
		}
	}


	/// <summary>
	/// Bumping a regular enemy makes it the target. Bumped props get a Rigidbody if they lack one,
	/// are blasted away from the bear and are destroyed after 3 s. Any object name not listed sets
	/// idle.
	/// </summary>
	void OnControllerColliderHit( ControllerColliderHit hit )
	{
		switch( hit.gameObject.name )
		{
		case "enemy(Clone)":
			m_nearestEnemy = hit.gameObject;
			m_nearestEnemyScript = hit.gameObject.GetComponent( typeof(EnemyScript) ) as EnemyScript;
			break;
		case "Terrain":
		case "ground(Clone)":
			// A normal.y below 0.8 means a slope steeper than about 37 degrees.
			if( hit.normal.y < 0.8f )
			{
				if( m_runAwayDest != Vector3.zero )
				{
					m_runAwayDest = this.transform.position; //you can climb back
				}
			}
			break;
		case "HousePrefab":
		case "SignPostPrefab":
		case "TreePrefab":
		case "WellPrefab":
		case "house(Clone)":
		case "tree(Clone)":
		case "signpost(Clone)":
		case "well(Clone)":
			isObjectDestroyPlay = true;
			Rigidbody rigid = hit.gameObject.GetComponent( typeof(Rigidbody) ) as Rigidbody;
			if( rigid == null )
			{
				rigid = hit.gameObject.AddComponent( typeof(Rigidbody) ) as Rigidbody;
			}
			
			float blastRadius = 5.0f;
			float blastPower = 100.0f;
			// Power 100 from the bear's position, radius 5, upwards modifier 3.
			rigid.AddExplosionForce(blastPower, this.transform.position, blastRadius, 3.0f);
			Destroy (hit.gameObject, 3.0f );
			break;
		default:
			{
				state = STATE_IDLE;
				break;
			}
		} 
	}

	/// <summary>
	/// Runs every frame. At a distance above 3 and below 20 it engages, unless a strike is playing;
	/// at 2.5 or less it attacks. Between 2.5 and 3, or at 20 and beyond, state is left as it is.
	/// Example: 10 gives engage, and 2.7 leaves state unchanged.
	/// </summary>
	void DistanceCheck()
	{
		if( m_nearestEnemy == null )
		{
			state = PolarBearStats.STATE_IDLE;
			return;
		}

		if( m_bossScript == null )
		{
			// A regular enemy in its idle state sends the bear back to idle.
			if( m_nearestEnemyScript.state == CommonEnemey.STATE_IDLE )
			{
				state = STATE_IDLE;
				return;
			}
		}

		
		Vector2 myV2 = new Vector2( transform.position.x, transform.position.z );
		Vector2 destV2 = new Vector2 ( m_nearestEnemy.transform.position.x , m_nearestEnemy.transform.position.z );
		float distance = Vector2.Distance( myV2, destV2);
		if( distance > 3.0f && distance < 20 )
		{
			if( ! m_isAttacking )
			{
				state = STATE_ENGAGE;
			}
		}
		else if( distance <= 2.5f )
		{
			state = STATE_ATTACK;
		}
	}

	void Update ()
	{
		DistanceCheck();
	}
}
