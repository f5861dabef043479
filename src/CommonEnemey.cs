/*
 * Holds the shared data of an enemy: state and hit-type codes, damage ranges per attack, live
 * stats and cached components. It also holds helpers that subclasses call. DamageSet shows a
 * floating damage number. WaitAttack and WaitHit are coroutines that clear isAttacking and
 * isTakingDamage once the matching animation ends, and MakeToken drops a spread of token pickups.
 * myTrans, myAnimation and ninjawizard are not set here and must be filled in before the helpers
 * that use them run.
 */
using UnityEngine;
using System.Collections;

public class CommonEnemey : MonoBehaviour {
	public const int STATE_IDLE = 0;
	public const int STATE_ENGAGE = 1;
	public const int STATE_ATTACK = 2;
	public const int STATE_DEAD = 4;

	public const int HIT_TYPE_NONE = 0;
	public const int HIT_TYPE_FIRE = 1;
	public const int HIT_TYPE_ICE = 2;
	public const int HIT_TYPE_LIGHTNING = 3;
	public const int HIT_TYPE_TORNADO = 4;
	public const int HIT_TYPE_GIANT_SWORD = 5;
	public const int HIT_TYPE_MELEE = 6;
	public const int HIT_TYPE_SHURIKEN = 7;
	public const int HIT_TYPE_LASER = 8;
	public const int HIT_TYPE_BEAR = 9;
	
	/// <summary>
	/// The int overload of UnityEngine.Random.Range leaves out its upper bound, so each range below
	/// rolls up to one less than its MAX; fire, for example, deals 280 to 299.
	/// </summary>
	public const int DAMAGE_FIRE_MIN = 280;
	public const int DAMAGE_FIRE_MAX = 300;
	public const int DAMAGE_ICE_MIN = 220;
	public const int DAMAGE_ICE_MAX = 230;
	public const int DAMAGE_SWORD_MIN = 80;
	public const int DAMAGE_SWORD_MAX = 100;
	public const int DAMAGE_LIGHTNING_MIN = 50;
	public const int DAMAGE_LIGHTNING_MAX = 200;
	public const int DAMAGE_SHURIKEN_MIN = 15;
	public const int DAMAGE_SHURIKEN_MAX = 20;
	public const int DAMAGE_TORNADO_MIN = 320;
	public const int DAMAGE_TORNADO_MAX = 350;
	public const int DAMAGE_SLASH_MIN = 5;
	public const int DAMAGE_SLASH_MAX = 10;
	public const int DAMAGE_KICK_MIN = 10;
	public const int DAMAGE_KICK_MAX = 15;
	public const int DAMAGE_STAB_MIN = 20;
	public const int DAMAGE_STAB_MAX = 25;
	public const int DAMAGE_MAUL_MIN = 5;
	public const int DAMAGE_MAUL_MAX = 10;
	public const int DAMAGE_HEADBUTT_MIN = 10;
	public const int DAMAGE_HEADBUTT_MAX = 15;
	public const int DAMAGE_POUNCE_MIN = 20;
	public const int DAMAGE_POUNCE_MAX = 25;
	public const int DAMAGE_BASE_RANDOMNESS_MIN = 5;
	public const int DAMAGE_BASE_RANDOMNESS_MAX = 10;
	public const int DAMAGE_MORE_RANDOMNESS_MIN = 0;
	public const int DAMAGE_MORE_RANDOMNESS_MAX = 5;

	/// <summary>
	/// EnemyStats redeclares these four statics with new, so code inside that class sets its own
	/// copies, not these.
	/// </summary>
	public static bool isHitPlay = false;
	public static bool isAttackPlay = false;
	public static bool isBurningPlay = false;
	public static bool isDeadPlay = false;

	/// <summary>
	/// state drives the behaviour loop. prevState is set to STATE_DEAD on death, and the movement
	/// and hit code check it to ignore a dead enemy.
	/// </summary>
	public int state = STATE_IDLE;
	public int prevState = STATE_IDLE;
	public int life;
	public int maxLife;
	public float moveSpeed;
	public float attackSpeed;
	public int damage;

	public bool isFrozen;
	public bool isLightning;
	public bool isTornado;
	public bool isFire;
	public bool isGiantSword;

	public bool isAttacking = false;
	public bool isTakingDamage;

	public Transform myTrans;
	public NinjaWizardStats ninjawizard;

	/// <summary>
	/// Hit-flash pulse: opacity climbs or falls by fadeTimer/2 per step depending on opacityUp.
	/// deadTimer counts time since death for the fade-out.
	/// </summary>
	public bool opacityUp;
	public float opacity;
	public float fadeTimer;
	public float deadTimer;

	//polar bear related
	public bool isAttakingBear = false;

	public CharacterController myController;
	public Animation myAnimation;
	
	/// <summary>
	/// Last position recorded by movement; CheckAttackHit centres its hit test on it.
	/// </summary>
	public Vector3 pos = new Vector3();

	/// <summary>
	/// Spawns a damage prefab and has it show p_damage in white at the enemy's current position.
	/// </summary>
	public void DamageSet(int p_damage) {
		GameObject damageObj = Instantiate(Resources.Load("prefabs/damagePrefab")) as GameObject;
		DamageScript ds = damageObj.GetComponent<DamageScript>();
		ds.Properties(DamageScript.DAMAGE_WHITE, p_damage, transform.position);
	}
	
	//for ninjawizard attack
	public IEnumerator WaitAttack() {
		// Pausing stays disabled until no clip on myAnimation is playing, checked once per fixed
		// step; only then is isAttacking cleared.
		PauseScript.s_canPause = false;
		while(true) {
			if(!myAnimation.isPlaying) {
				isAttacking = false;
				break;
			}
			yield return new WaitForFixedUpdate();
		}
		PauseScript.s_canPause = true;
	}
	
	/// <summary>
	/// Unlike WaitAttack, this waits only for the "hit" clip, and it leaves pausing alone.
	/// </summary>
	public IEnumerator WaitHit() {
		while(true) {
			if(!myAnimation.IsPlaying("hit")) {
				isTakingDamage = false;
				break;
			}
			yield return new WaitForFixedUpdate();
		}
	}
	
	/// <summary>
	/// Spawns p_count tokens, and p_count must be at least 1 because slot 0 is always filled. The
	/// first sits at the enemy's x and z at the player's height. Each later one is offset from the
	/// one before by xPos along right and zPos along forward, which are world axes here since
	/// rotation is identity.
	/// </summary>
	public void MakeToken(int p_count) {
		//transforms array of tokens
		Transform[] tokensTrans = new Transform[p_count];
		
		//these used for spawning tokens in different positions
		int xPos = 0;
		int zPos = 1;
		int xLimit = -1;
		int counter = 0;
		bool xToggle = false;
		bool zToggle = false;
		
		//init first token
		GameObject tokenObj = Instantiate(Resources.Load("prefabs/NinjaTokenPrefab")) as GameObject;
		tokenObj.transform.position = new Vector3(myTrans.position.x, ninjawizard.pos.y, myTrans.position.z);
		tokenObj.transform.rotation = Quaternion.identity;
		tokensTrans[0] = tokenObj.transform;
		
		//do the rest
		for(int i = 1; i < p_count; i++) {
			tokenObj = Instantiate(Resources.Load("prefabs/NinjaTokenPrefab")) as GameObject;
			tokenObj.transform.position = new Vector3(myTrans.position.x, ninjawizard.pos.y, myTrans.position.z);
			tokenObj.transform.rotation = Quaternion.identity;
			tokensTrans[i] = tokenObj.transform;
			
			// The offsets change whenever counter passes xLimit, and xLimit grows each time xPos
			// reaches 1 or -1, so the steps get longer. From the start values the offsets run
			// (-1,0), (0,-1), (1,0), (1,0), (0,1), a widening walk around the first token.
			counter++;
			if(counter > xLimit) {
				if(xToggle) {
					xPos++;
				} else {
					xPos--;
				}
				if(zToggle) {
					zPos++;
					if(zPos == 1)
						zToggle = false;
				} else {
					zPos--;
					if(zPos == -1)
						zToggle = true;
				}
				if(xPos == 1) {
					xToggle = false;
					xLimit++;
				} else if(xPos == -1) {
					xToggle = true;
					xLimit++;
				}
				counter = 0;
			}
			
			// This replaces the spawn position set a few lines above.
			tokenObj.transform.position = tokensTrans[i-1].position + tokensTrans[i-1].right*xPos + tokensTrans[i-1].forward*zPos;
		}
	}
}
