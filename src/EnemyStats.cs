/*
 * Gives an enemy its type-specific setup, its reaction to being hit and the timing of its own
 * swings. HitMe is the entry point for damage. It applies the status effect of the hit type, rolls
 * and subtracts damage and shows the number. It then either starts the hit flash with FadeMe or
 * runs the death path through UsualDieStuff and DeadAnimation. Short delay coroutines clear the
 * status flags that HitMe sets. CheckAttackHit and DistanceCheck are started by the subclass to
 * land swings and choose the target. Opacity, fadeTimer and deadTimer are shared by the flash, the
 * death fade and the engage code, and each of them resets these values.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class EnemyStats : CommonEnemey {
	//for spawner to detect type
	public const int TYPE_GREEN = 0;
	public const int TYPE_BLUE = 1;
	public const int TYPE_RED = 2;

	/// <summary>
	/// These hide the CommonEnemey statics of the same name.
	/// </summary>
	public static new bool isHitPlay;
	public static new bool isAttackPlay;
	public static new bool isDeadPlay;
	public static new bool isBurningPlay = false;

	//class variables
	public int type;
	public bool isAgreNow;
	public bool playFireAudio;
	
	private static Dictionary<string, int> cc;

	/// <summary>
	/// Must run before anything that uses myAnimation, and it expects a child named nom_medium that
	/// has an Animation. Every type plays attack at half speed; only walk speed differs: green 1,
	/// blue 0.75, red 0.5.
	/// </summary>
	public void InitEnemy() {
		myTrans = GetComponent<Transform>();
		myController = GetComponent<CharacterController>();
		myAnimation = transform.FindChild("nom_medium").animation;
		isFrozen = false;
		isLightning = false;
		isTornado = false;
		isFire = false;
		isGiantSword = false;
		state = STATE_IDLE;
		switch(type) {
		case TYPE_GREEN: //slow
			myAnimation["attack"].speed = 0.5f;
			myAnimation["walk"].speed = 1f;
			break;
		case TYPE_BLUE: //medium
			myAnimation["attack"].speed = 0.5f;
			myAnimation["walk"].speed = 0.75f;
			break;
		case TYPE_RED: //fast
			myAnimation["attack"].speed = 0.5f;
			myAnimation["walk"].speed = 0.5f;
			break;
		}
		fadeTimer = 0;
		opacity = 0;
		opacityUp = false;
		isAgreNow = false;
	}
	
	void UsualDieStuff() {
		prevState = STATE_DEAD;

		// Ignoring these collisions lets the player and the bear pass through the corpse.
		Physics.IgnoreCollision(collider, ninjawizard.collider);
		if(ninjawizard.polarBear != null) Physics.IgnoreCollision(collider, ninjawizard.polarBear.collider);

		switch(type) {
		case TYPE_GREEN:
			// Half the time a token drop happens: green drops 1 to 3 tokens, blue 2 to 4 and red 3
			// to 8, since the int Range leaves out its maximum.
			if(UnityEngine.Random.Range(0, 2) == 0) { MakeToken(UnityEngine.Random.Range(1, 4)); }
			break;
		case TYPE_BLUE:
			if(UnityEngine.Random.Range(0, 2) == 0) { MakeToken(UnityEngine.Random.Range(2, 5)); }
			break;
		case TYPE_RED:
			if(UnityEngine.Random.Range(0, 2) == 0) { MakeToken(UnityEngine.Random.Range(3, 9)); }
			break;
		}
	}

	//coroutine that can destry
	public IEnumerator DeadAnimation(int p_type) {
		// This runs every fixed step until the object is destroyed. HIT_TYPE_NONE and
		// HIT_TYPE_BEAR deaths do nothing here, and the other types fade at once, except fire.
		while(true) {
			prevState = STATE_DEAD;
			switch(p_type) {
			case HIT_TYPE_NONE:
				break;
			case HIT_TYPE_FIRE:
				// Fire: for the first 3 s the burning hit clip plays. Between 3 and 3.5 s the
				// death clip starts once, guarded by playFireAudio. After that the fade runs, and
				// deadTimer then advances both here and inside DeathFade on each step.
				deadTimer += Time.deltaTime;
				if(deadTimer > 3 && deadTimer < 3.5f) {
					if(!playFireAudio) {
						isDeadPlay = true;
						myAnimation.Play("death");
						playFireAudio = true;
					}
				} else if(deadTimer <= 3) {
					isBurningPlay = true;
					myAnimation.Play("hit");
				} else {
					BroadcastMessage("SetShader");
					fadeTimer = 0;
					opacity = 0;
					opacityUp = false;
					DeathFade();
				}
				break;
			case HIT_TYPE_ICE:
				DeathFade();
				break;
			case HIT_TYPE_GIANT_SWORD:
				DeathFade();
				break;
			case HIT_TYPE_LASER:
				DeathFade();
				break;
			case HIT_TYPE_LIGHTNING:
				DeathFade();
				break;
			case HIT_TYPE_MELEE:
				DeathFade();
				break;
			case HIT_TYPE_SHURIKEN:
				DeathFade();
				break;
			case HIT_TYPE_TORNADO:
				DeathFade();
				break;
			}
			
			yield return new WaitForFixedUpdate();
		}
	}

	/// <summary>
	/// A hit flash of just over 0.5 s. Opacity starts at 0, jumps to 0.3 and then rises by
	/// fadeTimer/2 each step. With 0.02 s steps it climbs by 0.01, 0.02, 0.03 and so on until it
	/// passes 1 and starts falling.
	/// </summary>
	public IEnumerator FadeMe(int p_type) {
		while(true) {
			fadeTimer += Time.deltaTime;
			if(opacity < 0.3f) {
				opacityUp = true;
				opacity = 0.3f;
			} else if(opacity > 1.0f) {
				opacityUp = false;
				opacity = 1f;
			}
			if(opacityUp) {
				opacity += fadeTimer/2f;
			} else {
				opacity -= fadeTimer/2f;
			}
			BroadcastMessage("SetOpacity", opacity);
			if(fadeTimer > 0.5f) {
				// Ice keeps its tint here; FreezeMe restores the shader when the freeze ends.
				if(p_type != HIT_TYPE_ICE) BroadcastMessage("ReturnShader");
				fadeTimer = 0;
				opacity = 0;
				opacityUp = false;
				break;
			}
			yield return new WaitForFixedUpdate();
		}
	}
	
	/// <summary>
	/// The same pulse as FadeMe, plus a rise of 0.015 per step. Once deadTimer reaches 5, it does
	/// nothing.
	/// </summary>
	private void DeathFade() {
		deadTimer += Time.deltaTime;
		if(deadTimer >= 5) return;

		Vector3 movement = new Vector3(0, 0.015f, 0);
		movement = transform.TransformDirection(movement);
		myController.Move(movement);

		fadeTimer += Time.deltaTime;
		if(opacity < 0.3f) {
			opacityUp = true;
			opacity = 0.3f;
		} else if(opacity > 1.0f) {
			opacityUp = false;
			opacity = 1f;
		}
		if(opacityUp) {
			opacity += fadeTimer/2f;
		} else {
			opacity -= fadeTimer/2f;
		}
		BroadcastMessage("SetOpacity", opacity);
	}
	
	private IEnumerator FreezeMe() {
		// After 6 s the doubling undoes the halving that HitMe applies for ice. Repeated ice hits
		// each halve and each later double, so the speeds end where they began.
		yield return new WaitForSeconds(6f);
		moveSpeed *= 2;
		attackSpeed *= 2;
		isFrozen = false;
		BroadcastMessage("ReturnShader");
	}
	private IEnumerator LightningMe() {
		// Each of these clears the flag HitMe set, after a fixed delay. A second hit of the same
		// type starts another timer, and whichever timer finishes first clears the flag.
		yield return new WaitForSeconds(0.3f);
		isLightning = false;
	}
	private IEnumerator TornadoMe() {
		yield return new WaitForSeconds(1f);
		isTornado = false;
	}
	private IEnumerator FireMe() {
		yield return new WaitForSeconds(0.3f);
		isFire = false;
	}
	private IEnumerator GiantSwordMe() {
		yield return new WaitForSeconds(1.0f);
		isGiantSword = false;
	}
	
	//state reducers
	public void HitMe(int p_type) {
		// Any hit makes the enemy aggressive. Hits on a dead enemy only reset its shader.
		isAgreNow = true;
		if(prevState == STATE_DEAD) {
			BroadcastMessage("SetShader");
			return;
		}
		// randomness is the hit type's own bonus; a melee or bear move not listed below leaves it
		// at 0.
		int randomness = 0;
		switch(p_type) {
			case HIT_TYPE_NONE:
				break;
			case HIT_TYPE_ICE: //slowdown
				StartCoroutine(FreezeMe());
				myTrans.FindChild("nom_medium").FindChild("nomnom_medium").renderer.material.color = new Color(0f, 0.7f, 1f, 1f);
				moveSpeed *= 0.5f;
				attackSpeed *= 0.5f;
				isFrozen = true;
				randomness = UnityEngine.Random.Range(DAMAGE_ICE_MIN, DAMAGE_ICE_MAX);
				break;
			case HIT_TYPE_FIRE:
				StartCoroutine(FireMe());
				randomness = UnityEngine.Random.Range(DAMAGE_FIRE_MIN, DAMAGE_FIRE_MAX);
				isFire = true;
				break;
			case HIT_TYPE_GIANT_SWORD:
				StartCoroutine(GiantSwordMe());
				isGiantSword = true;
				randomness = UnityEngine.Random.Range(DAMAGE_SWORD_MIN, DAMAGE_SWORD_MAX);
				break;
			case HIT_TYPE_LASER:
				// Laser adds a fixed 30.
				randomness = 30;
				break;
			case HIT_TYPE_LIGHTNING:
				StartCoroutine(LightningMe());
				isLightning = true;
				randomness = UnityEngine.Random.Range(DAMAGE_LIGHTNING_MIN, DAMAGE_LIGHTNING_MAX);
				break;
			case HIT_TYPE_MELEE:
				// Melee and bear damage depend on the move the player or the bear is using at the
				// moment of the hit.
				switch(ninjawizard.melee) {
					case NinjaWizardStats.MELEE_SLASH:
						randomness = UnityEngine.Random.Range(DAMAGE_SLASH_MIN, DAMAGE_SLASH_MAX);
						break;
					case NinjaWizardStats.MELEE_KICK:
						randomness = UnityEngine.Random.Range(DAMAGE_KICK_MIN, DAMAGE_KICK_MAX);
						break;
					case NinjaWizardStats.MELEE_STAB:
						randomness = UnityEngine.Random.Range(DAMAGE_STAB_MIN, DAMAGE_STAB_MAX);
					break;
				}
				break;
			case HIT_TYPE_SHURIKEN:
				randomness = UnityEngine.Random.Range(DAMAGE_SHURIKEN_MIN, DAMAGE_SHURIKEN_MAX);
				break;
			case HIT_TYPE_TORNADO: //+320-350 damage dice
				StartCoroutine(TornadoMe());
				isTornado = true;
				randomness = UnityEngine.Random.Range(DAMAGE_TORNADO_MIN, DAMAGE_TORNADO_MAX);
				break;
			case HIT_TYPE_BEAR:
				switch(ninjawizard.polarBear.melee) {
					case PolarBearStats.MELEE_MAUL:
						randomness = UnityEngine.Random.Range(DAMAGE_MAUL_MIN, DAMAGE_MAUL_MAX);
						break;
					case PolarBearStats.MELEE_HEADBUTT:
						randomness = UnityEngine.Random.Range(DAMAGE_HEADBUTT_MIN, DAMAGE_HEADBUTT_MAX);
						break;	
					case PolarBearStats.MELEE_POUNCE:
						randomness = UnityEngine.Random.Range(DAMAGE_POUNCE_MIN, DAMAGE_POUNCE_MAX);
						break;
				}
				break;
		}

		//hit animation
		isHitPlay = true;
		// The hit clip interrupts only when the enemy is not mid-attack. WaitHit later clears
		// isTakingDamage, which pauses Move until then.
		if(!isAttacking) {
			myAnimation.Play("hit");
			isTakingDamage = true;
			StartCoroutine(WaitHit());
		}
		
		//actual damage to take out of life
		int finalDamage = NinjaWizardStats.damage*UnityEngine.Random.Range(DAMAGE_BASE_RANDOMNESS_MIN, DAMAGE_BASE_RANDOMNESS_MAX) + UnityEngine.Random.Range(DAMAGE_MORE_RANDOMNESS_MIN, DAMAGE_MORE_RANDOMNESS_MAX) + randomness;
		life -= finalDamage;
		DamageSet(finalDamage);
		ComboScript.hitNumber++;
		if(p_type != HIT_TYPE_ICE) BroadcastMessage("ReturnShader");
		fadeTimer = 0;
		opacity = 0;
		opacityUp = false;

		//check if dead
		if(life <= 0)
		{
			// Setting state to STATE_DEAD below stops DistanceCheck, any pending CheckAttackHit
			// swings and the MyLoop switch. UsualDieStuff sets prevState, so later hits and moves
			// are ignored.
			isDeadPlay = true;
			myAnimation.Play("death");
			BroadcastMessage("SetShader");
			// A fire death burns for 3 s before its death animation and fade, so it stays 3 s longer.
			Destroy(this.gameObject, p_type == HIT_TYPE_FIRE ? 5.5f : 2.5f);
			BroadcastMessage("SetShader");
			fadeTimer = 0;
			opacity = 0;
			opacityUp = false;
			UsualDieStuff();
			StartCoroutine(DeadAnimation(p_type));
			state = STATE_DEAD;
		} else {
			BroadcastMessage("SetShader");
			StartCoroutine(FadeMe(p_type));
		}
	}

	/// <summary>
	/// Each wait is attackSpeed times the next entry, and the waits run one after another. With
	/// attackSpeed 2, the two swings of attack2 land 0.2 s and 0.7 s after the start. p_objs needs
	/// an entry for each time, and if the enemy dies between waits the rest are skipped.
	/// </summary>
	public IEnumerator CheckAttackHit(float[] p_time, GameObject[] p_objs) {
		for(int i = 0; i < p_time.Length; i++) {
			yield return new WaitForSeconds(attackSpeed*p_time[i]);
			if(state == STATE_DEAD) break;
			p_objs[i].SetActiveRecursively(true);
			isAttackPlay = true;
			Destroy(p_objs[i], 0.1f);
			// A hit is anything overlapping a sphere of radius 1.5 centred half a unit ahead of
			// pos, and targets are matched by the names of their spawned clones.
			Vector3 fwd = pos + myTrans.forward*0.5f;
			Collider[] cols = Physics.OverlapSphere(fwd, 1.5f);
			foreach(Collider c in cols) {
				switch(c.name) {
				case "ninjawizard(Clone)":
					if(NinjaWizardStats.state != NinjaWizardStats.STATE_DEAD) {
						GameObject headButtEffObj = Instantiate(Resources.Load("prefabs/bear/effects/BearHeadButtEffectPrefab")) as GameObject;
						headButtEffObj.transform.parent = transform;
						headButtEffObj.transform.localPosition = new Vector3(0.6837906f, 0.543236f, 1.061885f);
						headButtEffObj.transform.localEulerAngles = new Vector3(334.86f, 320.6f, 107.2027f);
						headButtEffObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
						Destroy(headButtEffObj, 0.1f);
						// Player damage runs from 75% of damage up to one less than damage: damage
						// 20 gives 15 to 19.
						NinjaWizardStats.HitNinja(ninjawizard.pos, UnityEngine.Random.Range((int)(damage*0.75f), damage));
					}
					break;
				case "polarbear(Clone)":
					GameObject bheadButtEffObj = Instantiate(Resources.Load("prefabs/bear/effects/BearHeadButtEffectPrefab")) as GameObject;
					bheadButtEffObj.transform.parent = transform;
					bheadButtEffObj.transform.localPosition = new Vector3(0.6837906f, 0.543236f, 1.061885f);
					bheadButtEffObj.transform.localEulerAngles = new Vector3(334.86f, 320.6f, 107.2027f);
					bheadButtEffObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
					Destroy(bheadButtEffObj, 0.1f);
					// The bear's hit runs as a coroutine on this enemy and is passed a random 0 or
					// 1.
					StartCoroutine(ninjawizard.polarBear.HitBear(UnityEngine.Random.Range(0, 2)));
					break;
				}
			}
		}
	}

	/// <summary>
	/// Re-picks the target and state each fixed step. It stops for good once dead or when the
	/// player state is 2. With the player more than 4 away, the bear branch compares dist3, the
	/// bear distance.
	/// </summary>
	public IEnumerator DistanceCheck() {
		float dist;
		while(true) {
			if(state == STATE_DEAD) break;
			if(NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD) { state = STATE_IDLE; break; }
			Vector2 myV2 = new Vector2(myTrans.position.x, myTrans.position.z);
			Vector2 ninjaV2 = new Vector2(ninjawizard.pos.x, ninjawizard.pos.z);
			dist = Vector2.Distance(myV2, ninjaV2);
			// From the player, 2.5 to 4 means engage and 2 or less means attack. Between 2 and
			// 2.5, or at exactly 4, the state is kept. Either choice also makes the player the
			// target.
			if(dist > 2.5f && dist < 4.0f) { isAttakingBear = false; state = STATE_ENGAGE; }
			else if(dist <= 2.0f) { isAttakingBear = false; state = STATE_ATTACK; }
			else if(dist > 4.0f && ninjawizard.polarBear != null) {
				Vector2 myV3 = new Vector2(myTrans.position.x, myTrans.position.z);
				Vector2 bearV3 = new Vector2(ninjawizard.polarBear.pos.x, ninjawizard.polarBear.pos.z);
				float dist3 = Vector2.Distance(myV3, bearV3);
				// From the bear, 3.5 to 5 means engage and 3 or less means attack. From 3 to 3.5
				// and from 5 to 20, only the target switches to the bear, and past 20 nothing
				// changes.
				if(dist3 > 3.5f && dist3 < 5.0f) { isAttakingBear = true; state = STATE_ENGAGE; }
				else if(dist3 <= 3.0f) { isAttakingBear = true; state = STATE_ATTACK; }
				else if(dist3 > 3.0f && dist3 < 3.5f) { isAttakingBear = true; }
				else if(dist3 > 3.5f && dist3 < 20.0f) { isAttakingBear = true; }
			}
			
			yield return new WaitForFixedUpdate();
		}
	}
}
