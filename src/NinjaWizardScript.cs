using System.Collections;
using UnityEngine;

/// <summary>
/// The hero on prefabs/ninjawizard: moves with the pad, strikes with the button, casts the spells
/// the spell buttons ask for and walks to the boss in the cut-scene.
/// </summary>
public class NinjaWizardScript : NinjaWizardStats
{
  // One strike every MELEE_TIME / attackSpeed seconds: 0.5 s normally, 0.25 s doubled.
  private const float MELEE_TIME = 2.5f;
  private const float MELEE_REACH = 1f;
  private const float LIGHTNING_RANGE = 5f;
  private const float CUTSCENE_DISTANCE = 5f;
  // Pushes the controller down every step so it stays on the ground, as the enemies do.
  private const float GROUND_PUSH = -0.84f;
  // Indexed by melee: MELEE_SLASH, MELEE_KICK, MELEE_STAB.
  private static readonly string[] MELEE_CLIPS = new string[3]{ "slash", "kick", "stab" };
  private float m_meleeTimer;
  // The camera's right when the stick left the centre; zero while the stick rests.
  private Vector3 m_padRight;

  private void Start()
  {
    this.InitPlayer();
    this.moveSpeed = NinjaWizardStats.STATS_MOVE;
    this.attackSpeed = NinjaWizardStats.STATS_ATTACKSPEED;
    NinjaWizardStats.damage = NinjaWizardStats.STATS_DAMAGE;
    // Right hand wins when both keys are set, as in GameGuiScript.CheckHand.
    NinjaWizardStats.s_isRight = PlayerPrefs.GetInt("RIGHT_HAND", 0) == 1 || PlayerPrefs.GetInt("LEFT_HAND", 0) != 1;
    Object.Instantiate(Resources.Load(NinjaWizardStats.s_isRight ? "prefabs/DPad" : "prefabs/DPadLeftHand"));
  }

  private void FixedUpdate()
  {
    this.pos = this.transform.position;
    if (PauseScript.s_isPause)
      return;
    if ((NinjaWizardStats.state == STATE_NORMAL || NinjaWizardStats.state == STATE_HIT) && NinjaWizardStats.life <= 0)
    {
      NinjaWizardStats.state = STATE_DEAD;
      this.ninjaAnimation.Play("death");
      FlurryManager.FlurryDeadEvent();
    }
    if (NinjaWizardStats.state == STATE_HIT)
    {
      this.ninjaAnimation.Play("hit");
      this.StartCoroutine(this.StopAnimationComputation(this.ninjaAnimation["hit"]));
      NinjaWizardStats.state = STATE_NORMAL;
    }
    if (NinjaWizardStats.state == STATE_NORMAL)
    {
      this.Move();
      this.Strike();
    }
    else if (NinjaWizardStats.state == STATE_CUTSCENE)
      this.WalkToBoss();
    // The head looks where the hero faces (HeadLookController turns the hero itself when it has
    // no head bone).
    this.lookHere = this.transform.position + this.transform.forward * 10f;
    this.headController.target = this.lookHere;
  }

  /// <summary>
  /// The pad is read relative to the camera as it was when the stick left the centre: up moves away
  /// from it, right to its right. The frame is kept while the stick is held, since the camera turns
  /// with the hero.
  /// </summary>
  private void Move()
  {
    Vector2 stick = NinjaWizardStats.s_isRight ? Joystick.position : JoystickLeftHandScript.position;
    Vector3 move = Vector3.zero;
    if (stick != Vector2.zero)
    {
      if (this.m_padRight == Vector3.zero)
        this.m_padRight = Camera.main != null ? Camera.main.transform.right : Vector3.right;
      Vector3 right = this.m_padRight;
      Vector3 forward = Vector3.Cross(right, Vector3.up);
      Vector3 dir = right * stick.x + forward * stick.y;
      if (dir.magnitude > 1.0)
        dir = dir.normalized;
      this.transform.LookAt(this.transform.position + dir);
      move = dir * this.moveSpeed * Time.deltaTime;
      this.ninjaAnimation.CrossFade("run");
    }
    else
    {
      this.m_padRight = Vector3.zero;
      this.ninjaAnimation.CrossFade("idle");
    }
    move.y = GROUND_PUSH;
    this.controller.Move(move);
  }

  /// <summary>
  /// melee cycles slash, kick, stab. HitMe reads it for the damage, so it moves on after the hits.
  /// </summary>
  private void Strike()
  {
    this.m_meleeTimer -= Time.deltaTime;
    bool pressed = NinjaWizardStats.s_isRight ? Button.s_isPressed : ButtonLeftHandScript.s_isPressed;
    if (!pressed || this.m_meleeTimer > 0.0)
      return;
    this.m_meleeTimer = MELEE_TIME / this.attackSpeed;
    AnimationState strike = this.ninjaAnimation[MELEE_CLIPS[this.melee]];
    strike.speed = strike.length / this.m_meleeTimer;
    this.ninjaAnimation.Play(MELEE_CLIPS[this.melee]);
    this.StartCoroutine(this.StopAnimationComputation(strike));
    foreach (Collider c in Physics.OverlapSphere(this.transform.position + this.transform.forward * MELEE_REACH, MELEE_REACH))
    {
      BossStats boss = c.GetComponent<BossStats>();
      EnemyStats enemy = c.GetComponent<EnemyStats>();
      if (boss != null)
        boss.HitMe((int) BossStats.ATK_TYPE.SCRATCH);
      else if (enemy != null)
        enemy.HitMe(CommonEnemey.HIT_TYPE_MELEE);
    }
    this.melee = (this.melee + 1) % 3;
  }

  private void WalkToBoss()
  {
    GameObject boss = GameObject.FindWithTag("BossTag");
    if (this.m_isCutSceneReached || boss == null)
    {
      this.ninjaAnimation.CrossFade("idle");
      return;
    }
    Vector3 to = boss.transform.position - this.transform.position;
    to.y = 0.0f;
    if (to.magnitude <= CUTSCENE_DISTANCE)
    {
      this.m_isCutSceneReached = true;
      return;
    }
    this.transform.LookAt(this.transform.position + to);
    Vector3 move = to.normalized * this.moveSpeed * Time.deltaTime;
    move.y = GROUND_PUSH;
    this.controller.Move(move);
    this.ninjaAnimation.CrossFade("run");
  }

  /// <summary>
  /// Started by the spell buttons with a SPELL_ id. Every spell but the shuriken spends one saved
  /// charge.
  /// </summary>
  public IEnumerator AnimateRanged(int p_spell)
  {
    if (NinjaWizardStats.state != STATE_NORMAL && NinjaWizardStats.state != STATE_HIT)
      yield break;
    string clip = p_spell == SPELL_SHURIKEN ? "throw" : "cast";
    this.ninjaAnimation.Play(clip);
    this.StartCoroutine(this.StopAnimationComputation(this.ninjaAnimation[clip]));
    Vector3 front = this.transform.position + this.transform.forward * 1.5f;
    GameObject spell;
    switch (p_spell)
    {
      case SPELL_SHURIKEN:
        // Raised off the ground: the star breaks on any collider it does not know.
        Object.Instantiate(Resources.Load("prefabs/spells/shuriken"), front + Vector3.up, this.transform.rotation);
        break;
      case SPELL_ICE:
        NinjaTokens.s_ice--;
        PlayerPrefs.SetInt("ICE_NUM", NinjaTokens.s_ice);
        Object.Instantiate(Resources.Load("prefabs/spells/IcePrefab"), this.transform.position + this.transform.forward * 2.5f, this.transform.rotation);
        break;
      case SPELL_FIRE:
        NinjaTokens.s_fire--;
        PlayerPrefs.SetInt("FIRE_NUM", NinjaTokens.s_fire);
        // FireScript flies along its up axis, so up is turned to the hero's forward.
        Object.Instantiate(Resources.Load("prefabs/spells/FirePrefab"), front + Vector3.up, this.transform.rotation * Quaternion.Euler(90f, 0.0f, 0.0f));
        break;
      case SPELL_LIGHTNING:
        NinjaTokens.s_lightning--;
        PlayerPrefs.SetInt("LIGHTNING_NUM", NinjaTokens.s_lightning);
        foreach (Collider c in Physics.OverlapSphere(this.transform.position, LIGHTNING_RANGE))
        {
          BossStats boss = c.GetComponent<BossStats>();
          EnemyStats enemy = c.GetComponent<EnemyStats>();
          if (boss != null && !boss.isLightning)
            boss.HitMe((int) BossStats.ATK_TYPE.THUNDER);
          else if (enemy != null && !enemy.isLightning)
            enemy.HitMe(CommonEnemey.HIT_TYPE_LIGHTNING);
        }
        break;
      case SPELL_WIND:
        NinjaTokens.s_tornado--;
        PlayerPrefs.SetInt("WIND_NUM", NinjaTokens.s_tornado);
        // WhirlwindScript, two levels down, drives its grandparent along its own -up axis, so
        // -up is turned to the hero's forward.
        Object.Instantiate(Resources.Load("prefabs/spells/tornadoprefab"), front, this.transform.rotation * Quaternion.Euler(-90f, 0.0f, 0.0f));
        break;
      case SPELL_HEAL:
        NinjaTokens.s_heal--;
        PlayerPrefs.SetInt("HEAL_NUM", NinjaTokens.s_heal);
        NinjaWizardStats.life = Mathf.Min(NinjaWizardStats.life + NinjaWizardStats.STATS_HEAL, this.maxLife);
        spell = (GameObject) Object.Instantiate(Resources.Load("prefabs/spells/HealPrefab"));
        spell.transform.parent = this.transform;
        spell.transform.localPosition = Vector3.zero;
        break;
      case SPELL_SWORD:
        NinjaTokens.s_sword--;
        PlayerPrefs.SetInt("SWORD_NUM", NinjaTokens.s_sword);
        // The shuriken lets the sword through by this exact name.
        spell = (GameObject) Object.Instantiate(Resources.Load("prefabs/spells/GiantSwordPrefab"), front, this.transform.rotation);
        spell.name = "GiantSwordPrefab";
        Object.Destroy(spell, 1f);
        break;
    }
    PlayerPrefs.Save();
  }
}
