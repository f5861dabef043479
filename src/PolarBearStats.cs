/*
 * Holds the bear's state and combo constants, its component references and its hit reactions.
 * state and the is*Play flags are static, so every bear shares them; PolarBearScript sets the
 * flags when attacks or prop hits happen. InitBear must run before anything uses controller,
 * polarBearAnimation or ninjaWizard.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PolarBearStats : MonoBehaviour 
{

	public const int STATE_NORMAL = 1;
	public const int STATE_IDLE = 2;
	public const int STATE_ATTACK = 3; 
	public const int STATE_ENGAGE = 5;

	public const int MELEE_MAUL = 0;
	public const int MELEE_HEADBUTT = 1;
	public const int MELEE_POUNCE = 2;

	public const int HIT_LEFT = 0;
	public const int HIT_RIGHT = 1;
	public const int HIT_HARD = 2;


	public static bool isMaulPlay = false;
	public static bool isHeadButtPlay = false;
	public static bool isPouncePlay = false;
	public static bool isLaserPlay = false;
	public static bool isObjectDestroyPlay = false;


	public static int state = 0;
	
	public int melee = 0;
	public NinjaWizardScript ninjaWizard = null;
	public Collider bearCollider = null;
	public CharacterController controller = null;
	public Animation polarBearAnimation = null;

	public float moveALittle = 0;
	public bool isKnockback = false;

	public Vector3 pos = new Vector3 ();

	public void InitBear()
	{
		controller = this.GetComponent<CharacterController>();
		polarBearAnimation = transform.FindChild("bear").animation;
		isKnockback = false;
		bearCollider = this.collider;

		ninjaWizard = GameObject.FindWithTag("NinjaWizardTag").GetComponent( typeof(NinjaWizardScript) ) as NinjaWizardScript;
		// Example: attackSpeed 2 plays the strike animations at half speed.
		polarBearAnimation["maul"].speed = ninjaWizard.attackSpeed * 0.25f;
		polarBearAnimation["headbutt"].speed = ninjaWizard.attackSpeed * 0.25f;
		polarBearAnimation["pounce"].speed = ninjaWizard.attackSpeed * 0.25f;
		state = STATE_NORMAL;
		isMaulPlay = false;
	}

	/// <summary>
	/// Sets moveALittle to -333 for 10.8 seconds, then clears the knockback.
	/// </summary>
	IEnumerator KnockBack()
	{
		moveALittle = -333;
		yield return new WaitForSeconds(10.8f);
		moveALittle = 0;
		isKnockback = false;
	}
	
	/// <summary>
	/// Plays the matching hit animation. Only a hard hit starts a knockback, and during it the bear
	/// ignores Move and the engage state.
	/// </summary>
	public IEnumerator HitBear( int p_type )
	{
		string animS = string.Empty;
		switch( p_type )
		{
		case HIT_LEFT:
			animS = "hitleft";
			break;
		case HIT_RIGHT:
			animS = "hitright";
			break;
		case HIT_HARD:
			animS = "hithard";
			isKnockback = true;
			break;
		}
		polarBearAnimation.Play(animS);
		// A knockback already running is stopped first, so its end does not cut the new one short.
		if( isKnockback ) { StopCoroutine( "KnockBack" ); StartCoroutine( "KnockBack" ); }

		yield return new WaitForFixedUpdate(); 
	}
}
