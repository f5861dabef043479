/*
 * Holds the hero's stats and animation setup, with life, state and damage kept in static fields
 * that the on-screen button and the follow camera read directly. InitPlayer looks up the child
 * model, its animation and its components, configures twelve attack and cast animation states, and
 * resets life, state and the scroll flag. It has to run before PlayVictory or the animation
 * coroutines, which use the references it fills. The Load...Effect methods raise a stat and attach
 * a visual, HitNinja lowers life through the static fields, and PlayVictory polls each fixed step
 * for the win condition.
 */
using System.Collections;
using UnityEngine;

public class NinjaWizardStats : MonoBehaviour
{
  public Vector3 lookHere = new Vector3();
  public Vector3 pos = new Vector3();
  public int melee = 0;
  /// <summary>
  /// State codes stored in the static state field; the camera and the button compare against them
  /// to choose what they do.
  /// </summary>
  public const int STATE_NORMAL = 0;
  public const int STATE_HIT = 1;
  public const int STATE_DEAD = 2;
  public const int STATE_FADE = 3;
  public const int STATE_WIN = 4;
  public const int STATE_CUTSCENE = 5;
  public const int MELEE_SLASH = 0;
  public const int MELEE_KICK = 1;
  public const int MELEE_STAB = 2;
  public const int MELEE_PALM = 3;
  public const int MELEE_ROUNDKICK = 4;
  public const int MELEE_SHORYUKEN = 5;
  public const int MELEE_SLASHA1 = 6;
  public const int MELEE_SLASHA2 = 7;
  public const int MELEE_SWORDSMASH = 8;
  public const int SPELL_SHURIKEN = 0;
  public const int SPELL_ICE = 1;
  public const int SPELL_FIRE = 2;
  public const int SPELL_LIGHTNING = 3;
  public const int SPELL_WIND = 4;
  public const int SPELL_HEAL = 5;
  public const int SPELL_SWORD = 6;
  /// <summary>
  /// The doubled values are what LoadDMEffect, LoadASEffect and LoadDDEffect write, and
  /// STATS_MAX_LIFE is what InitPlayer gives maxLife.
  /// </summary>
  public const int STATS_DOUBLE_MOVE = 10;
  public const int STATS_MOVE = 5;
  public const int STATS_DOUBLE_ATTACKSPEED = 10;
  public const int STATS_ATTACKSPEED = 5;
  public const int STATS_DOUBLE_DAMAGE = 2;
  public const int STATS_DAMAGE = 1;
  public const int STATS_MAX_LIFE = 500;
  public const int STATS_HEAL = 300;
  public int maxLife;
  public float moveSpeed;
  public float attackSpeed;
  public bool isBearCam;
  public PolarBearScript polarBear;
  public CharacterController controller;
  public HeadLookController headController;
  public Transform mask;
  public bool m_isCutSceneReached;
  public BossStats bossStats;
  public static bool s_isRight;
  public Animation ninjaAnimation;
  public static bool isHitPlay;
  public static bool isKickPlay;
  public static bool isSlashPlay;
  public static bool isStabPlay;
  public static bool isSpellCastPlay;
  public static bool isShurikenPlay;
  public static bool isFirePlay;
  public static bool isIcePlay;
  public static bool isWindPlay;
  public static bool isTelekinesisPlay;
  public static bool isGiantSwordPlay;
  public static bool isLightningPlay;
  /// <summary>
  /// These are static, so every NinjaWizardStats instance and every other class share one life, one
  /// state and one damage value.
  /// </summary>
  public static int life;
  public static int state;
  public static int damage;

  public void MakePolarBear()
  {
    this.polarBear = (PolarBearScript) (Object.Instantiate(Resources.Load("prefabs/polarbear")) as GameObject).GetComponent(typeof (PolarBearScript));
    GameObject bear = this.polarBear.gameObject;
    // The bear is placed at a fixed world position and takes the hero's current rotation.
    bear.transform.position = new Vector3(-37.9923f, 4.273476f, -47.15937f);
    bear.transform.rotation = this.transform.rotation;
  }

  public void LoadDMEffect()
  {
    this.moveSpeed = STATS_DOUBLE_MOVE;
    GameObject effect = (GameObject) Object.Instantiate(Resources.Load("prefabs/DMEffectPrefab"));
    // Parenting with a zero local position keeps the effect centred on the hero as it moves; each
    // call instantiates another effect.
    effect.transform.parent = this.transform;
    effect.transform.localPosition = Vector3.zero;
  }

  public void LoadASEffect()
  {
    this.attackSpeed = STATS_DOUBLE_ATTACKSPEED;
    GameObject effect = (GameObject) Object.Instantiate(Resources.Load("prefabs/DAEffectPrefab"));
    effect.transform.parent = this.transform;
    effect.transform.localPosition = Vector3.zero;
  }

  public void LoadDDEffect()
  {
    // Damage is static, so the doubled value applies wherever damage is read, not just on this
    // instance.
    NinjaWizardStats.damage = STATS_DOUBLE_DAMAGE;
    Material[] materialArray = new Material[2]{ (Material) Resources.Load("Materials/player/Ninjawizard"), (Material) Resources.Load("Materials/NinjawizardDecal") };
    Renderer bodyRenderer = this.transform.FindChild("NW").FindChild("Bip001").renderer;
    // Assigning the array replaces every material on the body renderer found under NW/Bip001 with
    // these two.
    bodyRenderer.materials = materialArray;
  }

  /// <summary>
  /// Waits three seconds, then disables the same twelve states that InitPlayer enabled, so they
  /// stop contributing to the pose until something enables them again.
  /// </summary>
  private IEnumerator StopAllAnimationComputation()
  {
    yield return new WaitForSeconds(3f);
    this.ninjaAnimation["cast"].enabled = false;
    this.ninjaAnimation["slash"].enabled = false;
    this.ninjaAnimation["stab"].enabled = false;
    this.ninjaAnimation["kick"].enabled = false;
    this.ninjaAnimation["hit"].enabled = false;
    this.ninjaAnimation["palmstrike"].enabled = false;
    this.ninjaAnimation["roundhousekick"].enabled = false;
    this.ninjaAnimation["shoryuken"].enabled = false;
    this.ninjaAnimation["slashA"].enabled = false;
    this.ninjaAnimation["staffstomp"].enabled = false;
    this.ninjaAnimation["swordsmash"].enabled = false;
    this.ninjaAnimation["throw"].enabled = false;
  }

  public IEnumerator StopAnimationComputation(AnimationState p_animation)
  {
    // Waits for one play of the clip at its current speed: a 1.2 second clip at speed 2 waits 0.6
    // seconds. At speed 0 the quotient is infinite, so the state is never disabled.
    yield return new WaitForSeconds(p_animation.length / p_animation.speed);
    p_animation.enabled = false;
  }

  public void InitPlayer()
  {
    PauseScript.s_canPause = true;
    this.m_isCutSceneReached = false;
    // The mask and the animation are both looked up under the child named NW; if that child or its
    // mask child is missing, the chained call throws.
    this.mask = this.transform.FindChild("NW").FindChild("mask").transform;
    this.headController = this.GetComponent<HeadLookController>();
    this.controller = this.GetComponent<CharacterController>();
    this.ninjaAnimation = this.transform.FindChild("NW").animation;
    AnimationState animationState1 = this.ninjaAnimation["cast"];
    AnimationState animationState2 = this.ninjaAnimation["slash"];
    AnimationState animationState3 = this.ninjaAnimation["stab"];
    AnimationState animationState4 = this.ninjaAnimation["kick"];
    AnimationState animationState5 = this.ninjaAnimation["hit"];
    AnimationState animationState6 = this.ninjaAnimation["palmstrike"];
    AnimationState animationState7 = this.ninjaAnimation["roundhousekick"];
    AnimationState animationState8 = this.ninjaAnimation["shoryuken"];
    AnimationState animationState9 = this.ninjaAnimation["slashA"];
    AnimationState animationState10 = this.ninjaAnimation["staffstomp"];
    AnimationState animationState11 = this.ninjaAnimation["swordsmash"];
    AnimationState animationState12 = this.ninjaAnimation["throw"];
    // Layer 10 with additive blending puts these attack and cast clips above the base layer, so
    // they add to the pose from lower layers instead of replacing it.
    animationState1.layer = 10;
    animationState2.layer = 10;
    animationState3.layer = 10;
    animationState4.layer = 10;
    animationState5.layer = 10;
    animationState6.layer = 10;
    animationState7.layer = 10;
    animationState8.layer = 10;
    animationState9.layer = 10;
    animationState10.layer = 10;
    animationState11.layer = 10;
    animationState12.layer = 10;
    animationState1.blendMode = AnimationBlendMode.Additive;
    animationState2.blendMode = AnimationBlendMode.Additive;
    animationState3.blendMode = AnimationBlendMode.Additive;
    animationState4.blendMode = AnimationBlendMode.Additive;
    animationState5.blendMode = AnimationBlendMode.Additive;
    animationState6.blendMode = AnimationBlendMode.Additive;
    animationState7.blendMode = AnimationBlendMode.Additive;
    animationState8.blendMode = AnimationBlendMode.Additive;
    animationState9.blendMode = AnimationBlendMode.Additive;
    animationState10.blendMode = AnimationBlendMode.Additive;
    animationState11.blendMode = AnimationBlendMode.Additive;
    animationState12.blendMode = AnimationBlendMode.Additive;
    // ClampForever holds each clip on its last frame after it ends instead of stopping it. A state
    // therefore keeps affecting the pose until it is disabled, as StopAnimationComputation does
    // after one play.
    animationState1.wrapMode = WrapMode.ClampForever;
    animationState2.wrapMode = WrapMode.ClampForever;
    animationState3.wrapMode = WrapMode.ClampForever;
    animationState4.wrapMode = WrapMode.ClampForever;
    animationState5.wrapMode = WrapMode.ClampForever;
    animationState6.wrapMode = WrapMode.ClampForever;
    animationState7.wrapMode = WrapMode.ClampForever;
    animationState8.wrapMode = WrapMode.ClampForever;
    animationState9.wrapMode = WrapMode.ClampForever;
    animationState10.wrapMode = WrapMode.ClampForever;
    animationState11.wrapMode = WrapMode.ClampForever;
    animationState12.wrapMode = WrapMode.ClampForever;
    // All twelve states start enabled at full weight; the coroutine started below switches them
    // off three seconds later.
    animationState1.enabled = true;
    animationState2.enabled = true;
    animationState3.enabled = true;
    animationState4.enabled = true;
    animationState5.enabled = true;
    animationState6.enabled = true;
    animationState7.enabled = true;
    animationState8.enabled = true;
    animationState9.enabled = true;
    animationState10.enabled = true;
    animationState11.enabled = true;
    animationState12.enabled = true;
    animationState1.weight = 1f;
    animationState2.weight = 1f;
    animationState3.weight = 1f;
    animationState4.weight = 1f;
    animationState5.weight = 1f;
    animationState6.weight = 1f;
    animationState7.weight = 1f;
    animationState8.weight = 1f;
    animationState9.weight = 1f;
    animationState10.weight = 1f;
    animationState11.weight = 1f;
    animationState12.weight = 1f;
    this.StartCoroutine(this.StopAllAnimationComputation());
    // Each call resets life to the full 500 and the state to normal.
    this.maxLife = STATS_MAX_LIFE;
    NinjaWizardStats.life = this.maxLife;
    this.isBearCam = false;
    NinjaWizardStats.state = STATE_NORMAL;
    // A scroll picked up in an earlier round does not win this one.
    ScrollScript.s_isPickedUp = false;
  }

  public static void HitNinja(Vector3 p_pos, int p_damage)
  {
    // Life is not clamped and there is no death check here: with 100 life, a hit of 150 leaves
    // -50.
    NinjaWizardStats.life -= p_damage;
    ((GameObject) Object.Instantiate(Resources.Load("prefabs/damagePrefab"))).GetComponent<DamageScript>().Properties("damageRed", p_damage, p_pos);
    // STATE_HIT is set on every hit, including the one that empties life.
    NinjaWizardStats.state = STATE_HIT;
  }

  /// <summary>
  /// Each run waits one fixed step, broadcasts ReturnShader to the components on this object and
  /// its children, and then checks for a win.
  /// </summary>
  public IEnumerator PlayVictory()
  {
    yield return new WaitForFixedUpdate();
    this.BroadcastMessage("ReturnShader");
    // && binds tighter than ||. So the hero wins either when no ScrollScript and no
    // NinjaTokenScript objects remain in the scene, or as soon as the static scroll flag is set.
    if (Object.FindObjectsOfType(typeof (ScrollScript)).Length <= 0 && Object.FindObjectsOfType(typeof (NinjaTokenScript)).Length <= 0 || ScrollScript.s_isPickedUp)
    {
      NinjaWizardStats.state = STATE_WIN;
      this.headController.enabled = false;
      this.ninjaAnimation.Play("victory");
    }
    // Restarts itself every fixed step, so the win check repeats for as long as this object lives,
    // even after winning. Until the win it leaves the hero's state (hit, dead) as it is.
    this.StartCoroutine(this.PlayVictory());
  }
}
