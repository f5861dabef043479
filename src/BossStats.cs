/*
 * Runs a boss enemy: its stats, the damage it takes from each attack type, its melee hits on the
 * wizard or the bear, its death with random loot, and the opacity pulse it shows when hit.
 * InitBoss has to run first, because it fills the transform, animation and wizard references that
 * HitMe, CheckAttackHit and DistanceCheck read. HitMe picks the target and lowers life, and it
 * starts the timed coroutines that later clear each hit flag. DistanceCheck turns the distance to
 * the target into a state, and CheckAttackHit applies timed hits until the state becomes DIE.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossStats : CommonEnemey
{
	private static Dictionary<string, int> cb;
	
	public bool isTaunt;
	public const int TARGET_NINJA = 0;
	public const int TARGET_BEAR = 1;
	/// <summary>
	/// Each member equals an inherited state constant, so a cast to int can be stored in and
	/// compared with the inherited state field.
	/// </summary>
	public enum STATE { IDLE_MOVE = STATE_IDLE, WALK = STATE_ENGAGE, BATTLE = STATE_ATTACK, DIE = STATE_DEAD }
	/// <summary>
	/// HitMe receives a plain int and compares it with these members cast to int, so each value
	/// must stay equal to its inherited hit-type constant.
	/// </summary>
	public enum ATK_TYPE { NORMAL = HIT_TYPE_NONE, FIRE = HIT_TYPE_FIRE, FREEZE = HIT_TYPE_ICE, THUNDER = HIT_TYPE_LIGHTNING, TORNADO = HIT_TYPE_TORNADO, SWORD = HIT_TYPE_GIANT_SWORD, SCRATCH = HIT_TYPE_MELEE, CLAW = HIT_TYPE_SHURIKEN, POLAR_RAINBOW = HIT_TYPE_LASER, HEADBUTT = HIT_TYPE_BEAR }
	
	/// <summary>
	/// These flags are static, so every instance shares them; HitMe sets isHitPlay and isDeadPlay.
	/// </summary>
	public static bool isScratchPlay = false, isPunchPlay = false, isStompPlay = false, isTauntPlay = false, isHitPlay = false, isAttackPlay = false, isDeadPlay = false;
	public bool isDropScroll;
	public int target;
	
	/// <summary>
	/// Sets fixed stats (1600 life, 80 damage) and starts the boss walking toward the wizard.
	/// </summary>
	public void InitBoss()
	{
		myTrans = GetComponent<Transform>();
		myController = GetComponent<CharacterController>();
		
		myAnimation = transform.FindChild("Nomnomboss").animation;
		
		maxLife = 1600;
		life = maxLife;
		moveSpeed = 3.0f;
		attackSpeed = 2.5f;
		damage = 80;
		
		isDropScroll = false;
		
		ninjawizard = GameObject.FindWithTag("NinjaWizardTag").GetComponent(typeof(NinjaWizardStats)) as NinjaWizardStats;
		
		// target is ninja at first
		target = TARGET_NINJA;
		
		state = (int)STATE.WALK;
	}
	
	void UsualDieStuff() {
		ninjawizard.BroadcastMessage("ReturnShader");
		Transform tempEffect = ninjawizard.transform.FindChild("DAEffectPrefab(Clone)");
		if(tempEffect != null) Destroy(tempEffect.gameObject);
		StartCoroutine(ninjawizard.PlayVictory());
		
		// Random.Range with int bounds leaves out the upper bound, so this is a 1-in-5 drop. The
		// inner call picks one of six scrolls (0 to 5), placed at the boss's x and z and the
		// wizard's y.
		if(Random.Range(0,5)==0) {
			isDropScroll = true;
			switch(Random.Range(0,6)) {
				case 0: 
					        GameObject Scroll1 = Instantiate(Resources.Load("prefabs/scrolls/FireScrollPrefab")) as GameObject;
				            Scroll1.transform.position = new Vector3(transform.position.x, ninjawizard.pos.y, transform.position.z);
				            Scroll1.transform.rotation = Quaternion.identity;
					        break;
			    case 1: 
					        GameObject Scroll2 = Instantiate(Resources.Load("prefabs/scrolls/IceScrollPrefab")) as GameObject;
				            Scroll2.transform.position = new Vector3(transform.position.x, ninjawizard.pos.y, transform.position.z);
				            Scroll2.transform.rotation = Quaternion.identity;
					        break;
				case 2: 
					        GameObject Scroll3 = Instantiate(Resources.Load("prefabs/scrolls/HealScrollPrefab")) as GameObject;
				            Scroll3.transform.position = new Vector3(transform.position.x, ninjawizard.pos.y, transform.position.z);
				            Scroll3.transform.rotation = Quaternion.identity;
					        break;
				case 3: 
					        GameObject Scroll4 = Instantiate(Resources.Load("prefabs/scrolls/LightningScrollPrefab")) as GameObject;
				            Scroll4.transform.position = new Vector3(transform.position.x, ninjawizard.pos.y, transform.position.z);
				            Scroll4.transform.rotation = Quaternion.identity;
					        break;
				case 4: 
					        GameObject Scroll5 = Instantiate(Resources.Load("prefabs/scrolls/SwordScrollPrefab")) as GameObject;
				            Scroll5.transform.position = new Vector3(transform.position.x, ninjawizard.pos.y, transform.position.z);
				            Scroll5.transform.rotation = Quaternion.identity;
					        break;
				case 5: 
					        GameObject Scroll6 = Instantiate(Resources.Load("prefabs/scrolls/WindScrollPrefab")) as GameObject;
				            Scroll6.transform.position = new Vector3(transform.position.x, ninjawizard.pos.y, transform.position.z);
				            Scroll6.transform.rotation = Quaternion.identity;
					        break;
			}
		}
		
		// The token amount is between 9 and 25 inclusive.
		MakeToken(Random.Range(9, 26));
	}
	
	/// <summary>
	/// Each fixed update moves opacity by fadeTimer/2, kept between 0.3 and 1, so the steps grow as
	/// time passes. HitMe resets opacity to 0, so the first pass clamps it to 0.3 and makes it
	/// rise. The loop stops once fadeTimer passes 0.5 s.
	/// </summary>
	public IEnumerator FadeMe(int p_type) {
		while(true) {
			fadeTimer += Time.deltaTime;
			if(opacity < 0.3f) {
				opacityUp = true;
				opacity = 0.3f;
			}
			else if(opacity > 1) {
				opacityUp = false;
				opacity = 1;
			}
			
			if(opacityUp == true)
				opacity += (fadeTimer / 2.0f);
			else
				opacity -= (fadeTimer / 2.0f);
			
			BroadcastMessage("SetOpacity", opacity);
			
			if(fadeTimer > 0.5f) {
				// A freeze keeps its tint here; FreezeMe puts the shader back after six seconds.
				if(p_type != (int)ATK_TYPE.FREEZE) BroadcastMessage("ReturnShader");
				fadeTimer = 0;
				opacity = 0;
				opacityUp = false;
				break;
			}
			
			
			yield return new WaitForFixedUpdate();
		}
	}
	
	/// <summary>
	/// For each call until deadTimer reaches 5 s, moves the boss 0.005 units along its own up axis
	/// and pulses opacity. fadeTimer is not reset here, so each step is larger than the one before.
	/// </summary>
	void DeathFade() {		
		deadTimer += Time.deltaTime;
		if(deadTimer >= 5.0f) return;
		Vector3 tempV3 = new Vector3(0.0f, 0.005f, 0.0f);
        tempV3 = transform.TransformDirection(tempV3);
        myController.Move(tempV3);
		
		fadeTimer += Time.deltaTime;
		if(opacity < 0.3f) {
			opacityUp = true;
			opacity = 0.3f;
		}
		else if(opacity > 1) {
			opacityUp = false;
			opacity = 1;
		}
			
		if(opacityUp == true)
			opacity += fadeTimer/2.0f;
		else
			opacity -= fadeTimer/2.0f;
			
		BroadcastMessage("SetOpacity", opacity);
	}
	
	/// <summary>
	/// Doubling the speeds reverses the halving that HitMe applies to a frozen boss.
	/// </summary>
	IEnumerator FreezeMe() {
		yield return new WaitForSeconds(6.0f);
		moveSpeed *= 2.0f;
		attackSpeed *= 2.0f;
		isFrozen = false;
		BroadcastMessage("ReturnShader");
	}
	
	/// <summary>
	/// The fire, lightning, tornado and giant-sword flags each clear after their own delay.
	/// </summary>
	IEnumerator LightningMe() {
		yield return new WaitForSeconds(0.3f);
		isLightning = false;
	}
	
	IEnumerator TornadoMe() {
		yield return new WaitForSeconds(1.0f);
		isTornado = false;
	}
	
	IEnumerator FireMe() {
		yield return new WaitForSeconds(0.3f);
		isFire = false;
	}
	
	IEnumerator GiantSwordMe() {
		yield return new WaitForSeconds(1.0f);
		isGiantSword = false;
	}
	
    public void HitMe( int p_type )
    {
		// A boss already at or below zero life only goes back to DIE, so a late hit never drops
		// loot or replays the death a second time.
		if(life <= 0) {
			state = (int)STATE.DIE;
			return;
		}
		
		// Any hit ends a taunt.
		isTaunt = false; 
		
		int atkMag = 0;
		
		switch(p_type)
		{
		    // Bear attacks (POLAR_RAINBOW, HEADBUTT) point the boss at the bear; every other type
		    // points it at the wizard. The extra damage atkMag is fixed, drawn from a range, or
		    // depends on which melee move the wizard or bear is using.
		    case (int)ATK_TYPE.NORMAL:
		        break;
			    
			case (int)ATK_TYPE.FREEZE:
				target = TARGET_NINJA;
				StartCoroutine(FreezeMe());
				// Tints the renderer at child 0, grandchild 2, light blue.
				myTrans.GetChild(0).GetChild(2).renderer.material.color = new Color(0,0.7f,1.0f,1.0f);
				moveSpeed = 0.5f * moveSpeed;
				attackSpeed = 0.5f * attackSpeed;
				isFrozen = true;
				atkMag = Random.Range(DAMAGE_ICE_MIN, DAMAGE_ICE_MAX);
				break;
				
			case (int)ATK_TYPE.FIRE:
				target = TARGET_NINJA;
				StartCoroutine(FireMe());
				atkMag = Random.Range(DAMAGE_FIRE_MIN,DAMAGE_FIRE_MAX);
				isFire = true;
				break;
				
			case (int)ATK_TYPE.SWORD:
				target = TARGET_NINJA;
				StartCoroutine(GiantSwordMe());
				isGiantSword = true;
				atkMag = Random.Range(DAMAGE_SWORD_MIN, DAMAGE_SWORD_MAX);
				break;
				
			case (int)ATK_TYPE.POLAR_RAINBOW:
				target = TARGET_BEAR;
				atkMag = 30;
				break;
				
			case (int)ATK_TYPE.THUNDER:			
				target = TARGET_NINJA;
				StartCoroutine(LightningMe());
				isLightning = true;
				atkMag = Random.Range(DAMAGE_LIGHTNING_MIN, DAMAGE_LIGHTNING_MAX);
				break;
			
			case (int)ATK_TYPE.SCRATCH:
				target = TARGET_NINJA;
				switch(ninjawizard.melee) {
				    case NinjaWizardStats.MELEE_KICK: atkMag = Random.Range(DAMAGE_KICK_MIN, DAMAGE_KICK_MAX); break;
				    case NinjaWizardStats.MELEE_SLASH: atkMag = Random.Range(DAMAGE_SLASH_MIN, DAMAGE_SLASH_MAX); break;
				    case NinjaWizardStats.MELEE_STAB: atkMag = Random.Range(DAMAGE_STAB_MIN, DAMAGE_STAB_MAX); break;
				}
				break;
			
			case (int)ATK_TYPE.CLAW:
				target = TARGET_NINJA;
				atkMag = Random.Range(DAMAGE_SHURIKEN_MIN, DAMAGE_SHURIKEN_MAX);
				break;
				
			case (int)ATK_TYPE.TORNADO:
				target = TARGET_NINJA;
				StartCoroutine(TornadoMe());
				isTornado = true;
				atkMag = Random.Range(DAMAGE_TORNADO_MIN, DAMAGE_TORNADO_MAX);
				break;
			
			case (int)ATK_TYPE.HEADBUTT:
				target = TARGET_BEAR;
				switch(ninjawizard.polarBear.melee) {
				    case PolarBearStats.MELEE_MAUL: atkMag = Random.Range(DAMAGE_MAUL_MIN, DAMAGE_MAUL_MAX); break;
				    case PolarBearStats.MELEE_HEADBUTT: atkMag = Random.Range(DAMAGE_HEADBUTT_MIN, DAMAGE_HEADBUTT_MAX); break;
				    case PolarBearStats.MELEE_POUNCE: atkMag = Random.Range(DAMAGE_POUNCE_MIN, DAMAGE_POUNCE_MAX); break;
				}
				break;
		}
		
		
		
		
		isHitPlay = true;
		
        // The hit animation plays only when the boss is not attacking, so an attack animation is
        // not cut short.
        if(isAttacking == false) { 
			myAnimation.Play("hit"); isTakingDamage = true;
			StartCoroutine(WaitHit());
		}
		
		// Example: if NinjaWizardStats.damage is 10, the base roll 2, the extra roll 5, and atkMag
		// 30 from POLAR_RAINBOW, then real_damage is 10*2+5+30 = 55.
		int real_damage = NinjaWizardStats.damage * Random.Range(DAMAGE_BASE_RANDOMNESS_MIN, DAMAGE_BASE_RANDOMNESS_MAX) + Random.Range(DAMAGE_MORE_RANDOMNESS_MIN, DAMAGE_MORE_RANDOMNESS_MAX) + atkMag;
		
        life = life - real_damage;
		
		// Set Effect
		DamageSet(real_damage);
		
		ComboScript.hitNumber += 1;
		// Resets the fade state so that the FadeMe started below begins a new pulse and does not
		// go on from an earlier one.
		if(p_type != (int)ATK_TYPE.FREEZE) BroadcastMessage("ReturnShader");
		fadeTimer = 0;
		opacity = 0;
		opacityUp = false;
        // Zero life or less is death. Death work runs once here: destroy after 2.5 s, the victory
        // call on the wizard, loot, and the fade.
        if(life <= 0){
			// The object is destroyed 2.5 s later, which gives the death animation and the fade
			// time to play.
			isDeadPlay = true; myAnimation.Play("death"); BroadcastMessage("SetShader"); Destroy(gameObject, 2.5f); 
			BroadcastMessage("SetShader"); 
			fadeTimer = 0;
		    opacity = 0;
		    opacityUp = false;
			UsualDieStuff();
			
		    StartCoroutine(FadeMe(p_type));
			state = (int)STATE.DIE;
        } 
		else {
			BroadcastMessage("SetShader"); 
			StartCoroutine(FadeMe(p_type));
		}
    }
	
	IEnumerator ChangeTarget() {
		yield return new WaitForSeconds(1.0f);
		target = TARGET_NINJA;
	}
	
	/// <summary>
	/// p_time and p_objs are parallel arrays, so p_objs needs at least as many entries as p_time.
	/// Each wait counts from the end of the one before. Example: with attackSpeed 2.5 and p_time
	/// {0.2, 0.4}, the first hit comes after 0.5 s and the second 1.0 s after that.
	/// </summary>
	public IEnumerator CheckAttackHit(float[] p_time, GameObject[] p_objs)
	{
		int i = 0;
		
		while(i < p_time.Length)
		{
			yield return new WaitForSeconds(attackSpeed * p_time[i]);
			
			// Check state for stop
			if(state == (int)STATE.DIE) break;
			
			p_objs[i].SetActiveRecursively(true);
		    EnemyStats.isAttackPlay = true;
			Destroy(p_objs[i], 0.1f);
			
			
			Vector3 fwd = pos + myTrans.forward * 1;
		
    	    // Looks for colliders within 1.5 units of a point one unit in front of the boss.
    	    // Targets are found by their cloned object names.
    	    Collider[] cols = Physics.OverlapSphere(fwd, 1.5f);
			
            foreach(Collider c in cols) 
			{
			    switch(c.name) {
			        case "ninjawizard(Clone)":
			            if(NinjaWizardStats.state != NinjaWizardStats.STATE_DEAD) {
					        GameObject Hitnjw1 = Instantiate(Resources.Load("prefabs/bear/effects/BearHeadButtEffectPrefab")) as GameObject;
                            Hitnjw1.transform.parent = transform;
				            Hitnjw1.transform.localPosition = new Vector3(0.2210084f, 0.2632308f, 1.814383f);
				            Hitnjw1.transform.localEulerAngles = new Vector3(326.7592f, 19.80276f, 0.0f);
			                Hitnjw1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
					        Destroy(Hitnjw1, 0.1f);
					        // With damage 80, the wizard takes between 60 and 79, because the
					        // upper bound is left out.
					        NinjaWizardStats.HitNinja(ninjawizard.pos,Random.Range((int)(damage*0.75f),damage));
			            }
			            break;
			        case "polarbear(Clone)":
					    GameObject Hitp1 = Instantiate(Resources.Load("prefabs/bear/effects/BearHeadButtEffectPrefab")) as GameObject;
                        Hitp1.transform.parent = transform;
				        Hitp1.transform.localPosition = new Vector3(0.6837906f, 0.543236f, 1.061885f);
				        Hitp1.transform.localEulerAngles = new Vector3(334.8600f, 320.6000f, 107.2027f);
			            Hitp1.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				        Destroy(Hitp1, 0.1f);
					    StartCoroutine(ninjawizard.polarBear.HitBear(2));
						// After striking the bear, the boss goes back to the wizard one second
						// later.
						StartCoroutine(ChangeTarget());
					    break;
			    }
				
			}
			
			i++;
		}
	}
	
	/// <summary>
	/// Runs once per fixed update. It stops without changing state when the boss is dead, and it
	/// sets IDLE_MOVE when the wizard is dead.
	/// </summary>
	public IEnumerator DistanceCheck()
	{
		while(true)
		{
			if(state == (int)STATE.DIE) break;
			else if(NinjaWizardStats.state == NinjaWizardStats.STATE_DEAD) {
				state = (int)STATE.IDLE_MOVE;
				break;
			}
			
			Vector2 myV2 = new Vector2(myTrans.position.x, myTrans.position.z);
			
			//ninja/bear
			Vector2 ninjaV2 = new Vector2();
			if(target == TARGET_NINJA) ninjaV2 = new Vector2(ninjawizard.pos.x, ninjawizard.pos.z);
			else if(target == TARGET_BEAR) ninjaV2 = new Vector2(ninjawizard.polarBear.pos.x, ninjawizard.polarBear.pos.z);
			
			// Only x and z count, so height differences are ignored.
			float xzDist = Vector2.Distance(myV2, ninjaV2);
			
			// Between 2.5 and 4.0 the boss walks; at 2.0 or less it attacks. Between 2.0 and 2.5,
			// or at 4.0 and beyond, the state is left unchanged. So at 2.3 the boss keeps fighting
			// if it was already in battle, or keeps walking if it was already walking.
			if(xzDist > 2.5f && xzDist < 4.0f) state = (int)STATE.WALK;
			else if(xzDist <= 2.0f) state = (int)STATE.BATTLE;
			
			yield return new WaitForFixedUpdate();
		}
	}
	
	
}
