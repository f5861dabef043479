/*
 * Runs one enemy's behaviour on top of EnemyStats. Start caches components, finds the player by
 * tag and starts two fixed-step coroutines. DistanceCheck picks the target and state from
 * distance, while MainLoop runs MyLoop, which plays idle, attack or engage behaviour for that
 * state. An attack picks one of two animations, spawns inactive maul effects and hands them to
 * CheckAttackHit, which times the hits. Engaging calls Move to walk toward the player or the polar
 * bear, and Move can itself switch state to attack.
 */
using UnityEngine;
using System.Collections;

public class EnemyScript : EnemyStats {
	private const int MOVE_WALK = 0;
	private const int MOVE_RUN = 1;
	
	private float m_moveTimer = 0;
	private float m_waitAttackTimer;
	
	private void Start() {
		InitEnemy();
		isAttacking = false;
		playFireAudio = false;
		rigidbody.sleepVelocity = 0;
		// ninjawizard is read on every later step, so an object tagged NinjaWizardTag must exist
		// when this enemy starts.
		ninjawizard = GameObject.FindWithTag("NinjaWizardTag").GetComponent(typeof(NinjaWizardStats)) as NinjaWizardStats;
		StartCoroutine(MainLoop());
		StartCoroutine(DistanceCheck());
	}
	
	/// <summary>
	/// p_type is not read. Movement is skipped during cutscenes, after death and while the hit
	/// animation runs.
	/// </summary>
	private void Move(int p_type, Vector3 p_dest) {
		if(NinjaWizardStats.state == NinjaWizardStats.STATE_CUTSCENE) return;
		if(prevState == CommonEnemey.STATE_DEAD) return;
		if(isTakingDamage) return;
		//attack mode
		Vector2 myV2 = new Vector2(myTrans.position.x, myTrans.position.z);
		Vector2 destV2 = new Vector2(p_dest.x, p_dest.z);
		
		//distance between ninja and the enemy
		float dist = 1.5f;
		if(isAttakingBear) dist = 3.5f;
		if(Vector2.Distance(myV2, destV2) < dist) {
			myTrans.LookAt(new Vector3(p_dest.x, myTrans.position.y, p_dest.z));
			if(state != STATE_ENGAGE) {
				myAnimation.Play("idle");
				state = STATE_IDLE;
			} else {
				myAnimation.Play("idle");
				m_waitAttackTimer = 0;
				state = STATE_ATTACK;
			}
			
			return;
		}
		
		//move if condition is met
		Vector3 movement = new Vector3(0, -0.84f, moveSpeed*1.55f*Time.deltaTime);
		movement = transform.TransformDirection(movement);
		
		//if less than 5 units, delay the z translation
		m_moveTimer += Time.deltaTime;
		if(Vector2.Distance(myV2, destV2) < 5 || isAgreNow) {
			if(m_moveTimer > 1) {
				myController.Move(movement);
				myAnimation.Play("walk");
			} else {
				myController.Move(Vector3.zero);
				myAnimation.Play("idle");
			}
		} else {
			myController.Move(Vector3.zero);
			myAnimation.Play("idle");
			m_moveTimer = 0;
		}
		
		//rotate
		myTrans.LookAt(new Vector3(p_dest.x, myTrans.position.y, p_dest.z));
		
		// The update of pos that ends this method is skipped by this return and by the
		// stop-distance return, so pos keeps the position from the last moving step.
		if(prevState == STATE_DEAD) { myController.Move(Vector3.zero); return; }
		// An enemy that has fallen below height 1 is removed.
		if(myTrans.position.y < 1) {
			Destroy(this.gameObject);
		}
		//hack
		pos = transform.position;
	}
	
	//update, this should be the only update in this class
	private IEnumerator MainLoop() {
		while(true) {
			MyLoop();
			yield return new WaitForFixedUpdate();
		}
	}
	
	/// <summary>
	/// Everything stops while paused. When the player wins, each living enemy plays death once and
	/// is destroyed 3 s later.
	/// </summary>
	private void MyLoop() {
		if(PauseScript.s_isPause) return;
		//states
		if(NinjaWizardStats.state == NinjaWizardStats.STATE_WIN) {
			if(state != STATE_DEAD) {
				Destroy(this.gameObject, 3.0f);
				myAnimation.Play("death");
				state = STATE_DEAD;
			}
			return;
		}
		switch(state) {
		case STATE_IDLE:
			myAnimation.Play("idle");
			m_moveTimer = 0;
			if(isAgreNow) state = STATE_ENGAGE;
			break;
		case STATE_ATTACK:
			if(NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD) { state = STATE_IDLE; break; }
			// An attack fires when the timer passes 5 - attackSpeed seconds. With attackSpeed 2
			// the enemy attacks every 3 s; when freezing halves it to 1, the wait grows to 4 s.
			m_waitAttackTimer += Time.deltaTime;
			if(m_waitAttackTimer > (5-attackSpeed)) { //attack
				int attack2Odds = 0;
				switch(type) {
				case TYPE_GREEN:
					attack2Odds = 5;
					break;
				case TYPE_RED:
					attack2Odds = 3;
					break;
				case TYPE_BLUE:
					attack2Odds = 4;
				break;
				}
				// The chance of the two-swipe "attack2" is 1 in attack2Odds: green 1/5, blue 1/4, red
				// 1/3. Any other type leaves attack2Odds at 0; Random.Range(0,0) returns 0, so it always
				// uses attack2.
				int n = Random.Range (0, attack2Odds);
				if(n == 0) {
					myAnimation.Play("attack2");
					isAttacking = true;
					StartCoroutine(WaitAttack());

					//do effects and time
					float[] attackTime2 = new float[2] {0.1f, 0.25f};
					GameObject e2LeftObj = Instantiate(Resources.Load("prefabs/bear/effects/BearMaulEffectPrefab")) as GameObject;
					e2LeftObj.transform.parent = transform;
					e2LeftObj.transform.localPosition = new Vector3(0.1813261f, 0.9651685f, 1.350257f);
					e2LeftObj.transform.localEulerAngles = new Vector3(8.873169f, 83.63924f, 226.1874f);
					e2LeftObj.transform.localScale = new Vector3(3, 1.8f, 2);
					e2LeftObj.SetActiveRecursively(false);
					GameObject e2RightObj = Instantiate(Resources.Load("prefabs/bear/effects/BearMaulEffectPrefab")) as GameObject;
					e2RightObj.transform.parent = transform;
					e2RightObj.transform.localPosition = new Vector3(0.6837906f, 0.543236f, 1.061885f);
					e2RightObj.transform.localEulerAngles = new Vector3(334.86f, 320.6f, 107.2027f);
					e2RightObj.transform.localScale = new Vector3(3, 1.8f, 2);
					e2RightObj.SetActiveRecursively(false);
					GameObject[] objs2 = new GameObject[2] {e2LeftObj, e2RightObj};
					StartCoroutine(CheckAttackHit(attackTime2, objs2));
				} else {
					myAnimation.Play("attack");
					isAttacking = true;
					StartCoroutine(WaitAttack());
					
					//do effects and time
					float[] attackTime = new float[1] {0.45f};
					GameObject eObj = Instantiate(Resources.Load("prefabs/bear/effects/BearMaulEffectPrefab")) as GameObject;
					eObj.transform.parent = transform;
					eObj.transform.localPosition = new Vector3(0.6837906f, 0.543236f, 1.061885f);
					eObj.transform.localEulerAngles = new Vector3(334.86f, 320.6f, 107.2027f);
					eObj.transform.localScale = new Vector3(3, 1.8f, 2);
					eObj.SetActiveRecursively(false);
					GameObject[] objs = new GameObject[1] {eObj};
					StartCoroutine(CheckAttackHit(attackTime, objs));
				}

				m_waitAttackTimer = 0;
			}
			// Between swings the enemy keeps facing whichever target DistanceCheck chose.
			if(!isAttacking) {
				//rotate
				if(!isAttakingBear) myTrans.LookAt(new Vector3(ninjawizard.pos.x, myTrans.position.y, ninjawizard.pos.z));
				else myTrans.LookAt(new Vector3(ninjawizard.polarBear.pos.x, myTrans.position.y, ninjawizard.polarBear.pos.z));
				myAnimation.CrossFade ("idle");
			}
			break;
		case STATE_DEAD:
			break;
		case STATE_ENGAGE:
			if(NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD) { state = STATE_IDLE; break; }
			SmoothFollow.s_isEngageMode = true;
			if(!isAttacking) {
				if(!isAttakingBear) Move(STATE_ENGAGE, ninjawizard.pos);
				else Move(STATE_ENGAGE, ninjawizard.polarBear.pos);
			}
			// A hit flash still in progress is cut short, and the normal shader is restored, once
			// the enemy is engaging.
			if(fadeTimer != 0) {
				BroadcastMessage("ReturnShader");
				fadeTimer = 0;
				opacity = 0;
				opacityUp = false;
			}
			break;
		}
	}
}
