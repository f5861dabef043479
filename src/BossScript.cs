/*
 * Runs a boss enemy as a state machine that is checked once per fixed-update step: it walks toward
 * either the player or the player's bear, stops when close enough to fight, and picks randomized
 * attacks on a timer. Start launches MainLoop, which calls MyLoop every step. MyLoop's WALK branch
 * calls Move, and Move is what switches the state to BATTLE once the target is in range. Attacks
 * spawn inactive hitbox prefabs as children of the boss and hand them to CheckAttackHit together
 * with matching timings. isTaunt is shared state, raised by random rolls and cleared four seconds
 * later by TauntMe; while it is set the boss neither attacks nor walks.
 */
using UnityEngine;
using System.Collections;

public class BossScript : BossStats {
	private float m_waitAttackTimer;			//wait timer before attack
	/// <summary>
	/// Built up across Move calls; the boss only actually moves once this total passes 2 seconds,
	/// and until then it stands idle.
	/// </summary>
	private float m_moveTimer;		
	private float m_deadTimer;
	private bool m_opacityUp;
	private float m_opacity;
	private float m_fadeTimer;
	/// <summary>
	/// Set on every BATTLE step and consumed by the next WALK step, which then makes a single
	/// 1-in-10 taunt roll and clears it.
	/// </summary>
	private bool m_isFirstEngage;

	/// <summary>
	/// Clears the attack flag and timers before the coroutines start, so the first MyLoop step
	/// begins with no attack in progress and an empty wait timer.
	/// </summary>
	void Start () {
		InitBoss();
		isAttacking = false;
		m_waitAttackTimer = 0f;
		m_deadTimer = 0f;
		StartCoroutine(MainLoop());
		StartCoroutine(DistanceCheck());
    }


	// Move function
	private void Move (Vector3 p_dest) {
		// Move does nothing while the boss is dead, the player is dead or the boss is taking
		// damage, so none of those states can be overridden by walking.
		if(state==(int)STATE.DIE)
			return;
		
		if(NinjaWizardStats.state==NinjaWizardStats.STATE_DEAD)
			return;
		
		if(isTakingDamage)
			return;
		
		
		// Distance is measured on the x/z plane only, so height differences between the boss and
		// its target never keep it out of range.
		Vector2 p1 = new Vector2(this.transform.position.x, this.transform.position.z);
		Vector2 p2 = new Vector2(p_dest.x, p_dest.z);
		float distanceThreshold = 1.5f;
		// The bear target gets a wider stopping radius (3.5 instead of 1.5), so the boss halts
		// further away from it than from the player.
		if(target==TARGET_BEAR)
			distanceThreshold = 3.5f;
		// In range: the boss faces the target, zeroes the attack wait timer so a full wait passes
		// before its first attack, and hands over to BATTLE.
		if(Vector2.Distance(p1, p2)< distanceThreshold) {
			transform.LookAt(new Vector3(p_dest.x, transform.position.y, p_dest.z));
			myAnimation.Play("idle");											
			m_waitAttackTimer=0;
			state=(int)STATE.BATTLE;
			return;
		}
		
		myAnimation.Play("walk");
		
		// The vector is built in local space and then turned into world space, so the boss walks
		// along its own facing. Example: with moveSpeed 2 and a 0.02 s step it moves 2 × 2.85 ×
		// 0.02 = 0.114 units forward and 0.0168 down.
		Vector3 move = new Vector3(0f,-0.84f,moveSpeed*2.85f) * Time.deltaTime; 
		move = transform.TransformDirection(move); 
		
		m_moveTimer+=Time.deltaTime;
		if(m_moveTimer>2) {
			myController.Move(move);
			myAnimation.Play("walk");
		}
		else {
			myController.Move(Vector3.zero);
			myAnimation.Play("idle");
		}
		
		transform.LookAt(new Vector3(p_dest.x, transform.position.y, p_dest.z));
		// Refreshes the cached transform and position after the move.
		myTrans = this.transform;
		pos = myTrans.position;	
	}
	
	/// <summary>
	/// Ends a taunt after four seconds; until then both the BATTLE and WALK branches hold off
	/// attacking and moving.
	/// </summary>
	IEnumerator TauntMe() {
		yield return new WaitForSeconds(4);
		isTaunt = false;
	}
	
	/// <summary>
	/// Runs MyLoop once per physics step for the life of the component.
	/// </summary>
	IEnumerator MainLoop() {
		while(true) {
			MyLoop();
			yield return new WaitForFixedUpdate();
		}		
	}
	
	void MyLoop() {
		// While paused the state machine is frozen entirely, and no timers advance.
		if(PauseScript.s_isPause)
			return;
		
		switch(state) {
		case (int)STATE.IDLE_MOVE:
			myAnimation.Play("idle");
			break;
		case (int)STATE.BATTLE:
			//player.stats.state==5 = dead
			
			if(target==TARGET_NINJA)
				transform.LookAt(new Vector3(ninjawizard.pos.x, transform.position.y, ninjawizard.pos.z));
			if(target==TARGET_BEAR)
				transform.LookAt(new Vector3(ninjawizard.polarBear.pos.x, transform.position.y, ninjawizard.polarBear.pos.z));
			
			m_isFirstEngage = true;
			
			if(NinjaWizardStats.state==NinjaWizardStats.STATE_DEAD) {
				state=(int)STATE.IDLE_MOVE;
			}
			else {
				
				if(isTaunt==false) {
						
					m_waitAttackTimer+=Time.deltaTime;
					int myRand = 0;
					// The wait grows shorter as attackSpeed rises. Example: attackSpeed 2 gives an
					// attack every 4 seconds of non-taunting BATTLE time.
					if(m_waitAttackTimer > 6f - attackSpeed) {
						isAttackPlay =true;
						// The base roll is an int from 0 to 3. Below 50% health it has a 1-in-3
						// chance of being shifted by 3, and below 20% a 1-in-2 chance. Example:
						// life 15 of 100 gives 0.15; a roll of 1 that is shifted becomes 4, a
						// quick scratch.
						int myAttackRand = Random.Range(0,4);
						float myHealthPercentage = (float)life/maxLife;
						if(myHealthPercentage<0.2f) {
							if(Random.Range(0,2)==0)
								myAttackRand+=3;
						}
						else if(myHealthPercentage<0.5f) {
							if(Random.Range(0,3)==0)
								myAttackRand+=3;
						}
						switch(myAttackRand) {
						case 0: //punch
							// Each timing array holds exactly one entry per hitbox in the array
							// passed with it to CheckAttackHit.
							float[] atkTime = new float[]{0.7f};
							GameObject tempBox1 = Instantiate(Resources.Load("prefabs/bear/effects/BearMaulEffectPrefab")) as GameObject;										
							tempBox1.transform.parent = this.transform;
							tempBox1.transform.localPosition = new Vector3(0.2819032f, 0.3519459f, 2.662969f);
							tempBox1.transform.localEulerAngles = new Vector3(35.01171f, 311.4064f, 91.03772f);
							tempBox1.transform.localScale = new Vector3(5f,3f,3f);
							// Hitboxes are created inactive, parented to the boss so they follow
							// its movement and facing.
							tempBox1.SetActiveRecursively(false);
							GameObject[] boxArray1 = new GameObject[]{tempBox1};
							StartCoroutine (CheckAttackHit(atkTime, boxArray1));									
							isPunchPlay = true;
							
							myAnimation.Play("punch");	
							
							myRand = 0;
							break;
						case 1: //scratch
							float[] atkTime1= new float[]{0.6f,0.18f,0.16f};
							
							GameObject tempBox3 = Instantiate(Resources.Load("prefabs/bear/effects/BearMaulEffectPrefab")) as GameObject;										
							tempBox3.transform.parent = this.transform;
							tempBox3.transform.localPosition = new Vector3(0.7964004f, 0.2493408f, 2.315937f);
							tempBox3.transform.localEulerAngles = new Vector3(334.9429f, 298.8375f, 98.47768f);
							tempBox3.transform.localScale = new Vector3(5f,3f,3f);
							tempBox3.SetActiveRecursively(false);
							
							
							GameObject tempBox4 = Instantiate(Resources.Load("prefabs/bear/effects/BearMaulEffectPrefab")) as GameObject;										
							tempBox4.transform.parent = this.transform;
							tempBox4.transform.localPosition = new Vector3(0.07467421f, 0.72995f, 1.900745f);
							tempBox4.transform.localEulerAngles = new Vector3(3.661701f, 312.4631f, 122.2771f);
							tempBox4.transform.localScale = new Vector3(5f,3f,3f);
							tempBox4.SetActiveRecursively(false);
							
							GameObject tempBox5 = Instantiate(Resources.Load("prefabs/bear/effects/BearMaulEffectPrefab")) as GameObject;										
							tempBox5.transform.parent = this.transform;
							tempBox5.transform.localPosition = new Vector3(0.5895488f, 0.2777171f, 2.232831f);
							tempBox5.transform.localEulerAngles = new Vector3(332.8049f, 297.5576f, 85.1584f);
							tempBox5.transform.localScale = new Vector3(5f,3f,3f);
							tempBox5.SetActiveRecursively(false);
							
							GameObject[] boxArray3 = new GameObject[]{tempBox3,tempBox4,tempBox5};
							StartCoroutine (CheckAttackHit(atkTime1, boxArray3));	
							
							isScratchPlay = true;
							
							myAnimation.Play("scratch");
							
							myRand = 50;
							break;
						case 2: //stomp
							float[] atkTime2 = new float[]{0.84f};
									
							GameObject tempBox7 = Instantiate(Resources.Load("prefabs/bear/effects/BearPounceEffectPrefab")) as GameObject;										
							tempBox7.transform.parent = this.transform;
							tempBox7.transform.localPosition = new Vector3(0,-0.62f,0.8f);
							tempBox7.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
							tempBox7.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
							tempBox7.SetActiveRecursively(false);
							
							GameObject[] boxArray5 = new GameObject[]{tempBox7};
							StartCoroutine (CheckAttackHit(atkTime2, boxArray5));	
							isStompPlay = true;
							myAnimation.Play("stomp");
							
							myRand = 80;
							break;
						case 3: //punch quick
						// A shifted roll of 3 gives 6, which reuses the quick punch; no other
						// shifted value goes past 5.
						case 6: // 3 plus the low-health 3 is the quick punch too
							// The quick variants reuse the same hitbox placements as their normal
							// versions, but with a shorter first timing (0.4 instead of 0.7 here).
							float[] atkTime3 = new float[]{0.4f};
							GameObject tempBox8 = Instantiate(Resources.Load("prefabs/bear/effects/BearMaulEffectPrefab")) as GameObject;										
							tempBox8.transform.parent = this.transform;
							tempBox8.transform.localPosition = new Vector3(0.2819032f, 0.3519459f, 2.662969f);
							tempBox8.transform.localEulerAngles = new Vector3(35.01171f, 311.4064f, 91.03772f);
							tempBox8.transform.localScale = new Vector3(5f,3f,3f);
							tempBox8.SetActiveRecursively(false);
							GameObject[] boxArray6 = new GameObject[]{tempBox8};
							StartCoroutine (CheckAttackHit(atkTime3, boxArray6));									
							isPunchPlay = true;
							
							myAnimation.Play("punch_quick");	
							
							myRand = 0;
							break;
						case 4: //scratch quick
							float[] atkTime4= new float[]{0.45f,0.18f,0.16f};
							
							GameObject tempBox9 = Instantiate(Resources.Load("prefabs/bear/effects/BearMaulEffectPrefab")) as GameObject;										
							tempBox9.transform.parent = this.transform;
							tempBox9.transform.localPosition = new Vector3(0.7964004f, 0.2493408f, 2.315937f);
							tempBox9.transform.localEulerAngles = new Vector3(334.9429f, 298.8375f, 98.47768f);
							tempBox9.transform.localScale = new Vector3(5f,3f,3f);
							tempBox9.SetActiveRecursively(false);
							
							
							GameObject tempBox10 = Instantiate(Resources.Load("prefabs/bear/effects/BearMaulEffectPrefab")) as GameObject;										
							tempBox10.transform.parent = this.transform;
							tempBox10.transform.localPosition = new Vector3(0.07467421f, 0.72995f, 1.900745f);
							tempBox10.transform.localEulerAngles = new Vector3(3.661701f, 312.4631f, 122.2771f);
							tempBox10.transform.localScale = new Vector3(5f,3f,3f);
							tempBox10.SetActiveRecursively(false);
							
							GameObject tempBox11 = Instantiate(Resources.Load("prefabs/bear/effects/BearMaulEffectPrefab")) as GameObject;										
							tempBox11.transform.parent = this.transform;
							tempBox11.transform.localPosition = new Vector3(0.5895488f, 0.2777171f, 2.232831f);
							tempBox11.transform.localEulerAngles = new Vector3(332.8049f, 297.5576f, 85.1584f);
							tempBox11.transform.localScale = new Vector3(5f,3f,3f);
							tempBox11.SetActiveRecursively(false);
							
							GameObject[] boxArray7 = new GameObject[]{tempBox9,tempBox10,tempBox11};
							StartCoroutine (CheckAttackHit(atkTime4, boxArray7));	
							
							isScratchPlay = true;
							
							myAnimation.Play("scratch_quick");
							
							myRand = 50;
							break;
						case 5: //stomp quick
							float[] atkTime5 = new float[]{0.35f};
									
							GameObject tempBox13 = Instantiate(Resources.Load("prefabs/bear/effects/BearPounceEffectPrefab")) as GameObject;										
							tempBox13.transform.parent = this.transform;
							tempBox13.transform.localPosition = new Vector3(0,-0.62f,0.8f);
							tempBox13.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
							tempBox13.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
							tempBox13.SetActiveRecursively(false);
							
							GameObject[] boxArray9 = new GameObject[]{tempBox13};
							StartCoroutine (CheckAttackHit(atkTime5, boxArray9));	
							isStompPlay = true;
							myAnimation.Play("stomp_quick");		
							
							myRand = 80;
							break;
						}
						// WaitAttack is started right after isAttacking is set, and the 1-in-10
						// roll below can start a taunt after any attack.
						isAttacking = true;
						StartCoroutine(WaitAttack());
						int tauntRand = Random.Range(0,10);
						if(tauntRand==0) {
							isTaunt = true;
							StartCoroutine(TauntMe());
						}
						if(NinjaWizardStats.state!=NinjaWizardStats.STATE_DEAD)	
							m_waitAttackTimer=0;
					}
					
					// When no attack is in progress, the boss keeps turning toward the target and
					// shows either the taunt or idle.
					if(isAttacking==false) {
						
						if(target==TARGET_NINJA)
					    	myTrans.transform.LookAt(new Vector3(ninjawizard.pos.x, transform.position.y, ninjawizard.pos.z));
						if(target==TARGET_BEAR)
							myTrans.transform.LookAt(new Vector3(ninjawizard.polarBear.pos.x, transform.position.y, ninjawizard.polarBear.pos.z));
						
						if(isTaunt==true) {
							isTauntPlay = true;
							myAnimation.Play("taunt");
						}
						else
							myAnimation.CrossFade("idle");
					}
				}
			}
				
			break;
		case (int)STATE.DIE:
			break;
		case (int)STATE.WALK:
			
			// If the player dies mid-walk, the boss plays its taunt and drops back to IDLE_MOVE,
			// where it then only idles.
			if(NinjaWizardStats.state==NinjaWizardStats.STATE_DEAD)
				myAnimation.Play("taunt");
			
			if(NinjaWizardStats.state==NinjaWizardStats.STATE_DEAD) {
				state=(int)STATE.IDLE_MOVE;
			}
			else {
				
				// An attack in progress blocks both walking and taunting.
				if(isAttacking==true)
					break;
				
				if(isTaunt==true) {
					isTauntPlay = true;
					if(target==TARGET_NINJA)
						this.transform.LookAt(new Vector3(ninjawizard.pos.x, transform.position.y, ninjawizard.pos.z));
					if(target==TARGET_BEAR)
						this.transform.LookAt(new Vector3(ninjawizard.polarBear.pos.x, transform.position.y, ninjawizard.polarBear.pos.z));
					myAnimation.Play("taunt");
				}
				else {
					
					// Only the first WALK step after a BATTLE can roll this taunt, because the
					// flag is cleared straight away.
					if(m_isFirstEngage) {
						//first enagement
						int tauntRand = Random.Range(0,10);
						if(tauntRand==0) {
							isTaunt = true;
							StartCoroutine(TauntMe());
						}
						m_isFirstEngage = false;
					}
					
					if(isTaunt==true)
						break;
					
					// Move may switch the state to BATTLE, so the next MyLoop step takes the
					// battle branch.
					if(isAttacking==false) {
						if(target==TARGET_NINJA)
							Move (ninjawizard.pos);
						if(target==TARGET_BEAR)
							Move (ninjawizard.polarBear.pos);
					}
					if(m_fadeTimer!=0) {
						this.BroadcastMessage("ReturnShader");
						m_fadeTimer = 0;
						m_opacity = 0f;
						m_opacityUp = false;
					}
					break;
				}
			}
				
			break;
		}
	}
}
