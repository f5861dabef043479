/*
 * Plays whole levels through simulated touch input and checks gates, enemies, tokens, the boss cut
 * scene, scroll drops and the bear companion. The hero is walked by driving the on-screen pad and
 * strikes through the button. Round resets the game and seeds it, and Walk turns a world-space
 * target into pad positions frame by frame. Alive lists enemies not yet dead, while FightAll and
 * EnterGate build fights and scene changes out of Walk. The static s_pad carries the pad's touch
 * id between frames of a walk and is reset to -1 afterwards, so each walk begins with a fresh
 * touch-down.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class LevelTests
{
    /// <summary>
    /// Touch id of the finger held on the pad, or -1 when none is down. Walk presses down on its
    /// first step and moves the same finger on later steps.
    /// </summary>
    static int s_pad = -1;

    /// Boots, opens the game scene and presses Play on the spell screen (with bear food chosen when asked).
    static NinjaWizardScript Round(int seed, bool bear = false)
    {
        Play.Fresh();
        // Seeding before the scenes load makes random rolls repeatable, and the tests below depend
        // on particular seeds for their drops.
        Random.seed = seed;
        // Both keys are set so that bear food is owned, with one in stock, before the spell screen
        // is drawn.
        if (bear) { PlayerPrefs.SetInt("IS_BF_PURCHASED", 1); PlayerPrefs.SetInt("BF_NUM", 1); }
        Play.Load("SplashScene");
        Play.Load("GameScene");
        Engine.Frames(120);
        if (bear) Play.Tap(GUI.LastFrame.First(g => g.Style.StartsWith("IconBFQty")));
        // The second resume-styled item drawn in the last frame is the one pressed. ElementAt(1)
        // throws if fewer than two are drawn.
        Play.Tap(GUI.LastFrame.Where(g => g.Style == "BtnResume").ElementAt(1));
        return GameObject.FindWithTag("NinjaWizardTag").GetComponent<NinjaWizardScript>();
    }

    /// Holds the pad toward a point (and the strike button if asked) a frame at a time, until it is reached or `until` holds.
    static void Walk(Vector3 to, int frames, Func<bool> until = null, bool strike = false)
    {
        Rect pad = GameObject.Find("pad").guiTexture.GetScreenRect(), button = GameObject.Find("button").guiTexture.GetScreenRect();
        // The strike finger, if asked for, goes down once and stays down for the whole walk. A
        // value of -1 marks no strike.
        int finger = strike ? Input.TouchDown(button.center.x, button.center.y) : -1;
        // The hero reads a held pad in the camera's frame of the moment the finger went down.
        Vector3 right = Camera.main.transform.right, forward = Vector3.Cross(right, Vector3.up);
        // The loop ends when the frame budget runs out or when until turns true. Without until, it
        // also ends once the hero is within 0.3 units of the target on the flat.
        for (int i = 0; i < frames && !(until != null && until()); i++)
        {
            Vector3 d = to - GameObject.FindWithTag("NinjaWizardTag").transform.position;
            // Height is dropped so that slopes count toward neither the distance nor the
            // direction.
            d.y = 0;
            if (until == null && d.magnitude < 0.3f) break;
            d = d.normalized;
            // The flat direction is projected onto the camera's right axis and its flat forward
            // axis, then scaled by 0.45 of the pad size. For example, a direction straight along
            // right on a 100-pixel pad puts the finger 45 pixels right of centre, inside the
            // 50-pixel half-width.
            Vector2 p = pad.center + new Vector2(Vector3.Dot(d, right) * pad.width * 0.45f, Vector3.Dot(d, forward) * pad.height * 0.45f);
            // The first step touches down and stores the id, and later steps move that same
            // finger, so the game sees one continuous hold.
            if (s_pad < 0) s_pad = Input.TouchDown(p.x, p.y); else Input.TouchMove(s_pad, p.x, p.y);
            Engine.Frames(1);
        }
        // Releasing the pad and resetting s_pad means the next walk begins with a new touch-down
        // instead of moving a finger that is gone.
        Input.TouchUp(s_pad);
        s_pad = -1;
        if (finger >= 0) Input.TouchUp(finger);
        // One more frame lets the game see the releases before the caller asserts anything.
        Engine.Frames(1);
    }

    /// <summary>
    /// Enemies still in the scene but in the dead state are left out, so callers treat a dying
    /// enemy as already beaten.
    /// </summary>
    static EnemyScript[] Alive() { return Object.FindObjectsOfType(typeof(EnemyScript)).Cast<EnemyScript>().Where(e => e.state != CommonEnemey.STATE_DEAD).ToArray(); }

    /// Strikes the nearest living enemy until none is left, casting heal when low if asked.
    static void FightAll(NinjaWizardScript hero, bool heal = false)
    {
        // At most 40 rounds of approach and strike run, each up to 30 frames long, so a fight that
        // never ends makes the later asserts fail instead of hanging the test.
        for (int n = 0; n < 40 && Alive().Length > 0; n++)
        {
            // Heal is cast whenever life is below 250. StartCoroutine runs the spell on the hero
            // directly, without any spell button.
            if (heal && NinjaWizardStats.life < 250) hero.StartCoroutine(hero.AnimateRanged(NinjaWizardStats.SPELL_HEAL));
            EnemyScript target = Alive().OrderBy(e => (e.transform.position - hero.transform.position).sqrMagnitude).First();
            // The walk ends early once the chosen target dies, and the next iteration picks
            // whichever enemy is now nearest.
            Walk(target.transform.position, 30, () => target.state == CommonEnemey.STATE_DEAD, strike: true);
        }
    }

    static void EnterGate(Vector3 to, string scene)
    {
        // The walk stops as soon as the loaded scene is printed, with up to 300 frames to get
        // there. Two more frames let the new scene's objects start.
        Walk(to, 300, () => Play.Printed("[scene] loaded " + scene));
        Engine.Frames(2);
    }

    [Fact]
    public void FirstGateWallsThePathSpawnsItsEnemiesWhoFightDieDropTokensAndOpenTheNextGate()
    {
        NinjaWizardScript hero = Round(2);
        // The bars are looked up before entering, so their state can be checked right after the
        // gate closes behind the hero.
        Transform set1 = GameObject.Find("set1").transform, bar1 = set1.FindChild("bar1"), bar2 = set1.FindChild("bar2");
        EnterGate(new Vector3(-34.5f, 4.2f, -38f), "Ground1Scene");
        Assert.False(bar1.collider.isTrigger);
        Assert.Equal(-42f, bar1.position.z, 2);
        Assert.False(bar2.collider.isTrigger);
        // With seed 2 the gate's two enemies stand at x of -36 and -33.
        Assert.Equal(new[] { -36f, -33f }, Alive().Select(e => e.transform.position.x).OrderBy(x => x));

        bool numbers = false;
        EnemyScript first = Alive().OrderBy(e => e.transform.position.x).First();
        FloatingHPScript bar = first.GetComponent<FloatingHPScript>();
        // This first walk lasts only until the enemy takes damage, so the health bar's end point
        // can be checked while the enemy is still alive.
        Walk(first.transform.position, 60, () => first.life < first.maxLife, strike: true);
        Assert.True(bar.lineRenderer.Positions[1].x > -0.4f);
        // The damage-label flag is OR-ed in on every frame, so a label seen at any moment counts
        // even if it is gone by the time the enemy dies.
        Walk(first.transform.position, 300, () => (numbers |= GUI.LastFrame.Any(g => g.Style.StartsWith("LblDamage"))) && first.state == CommonEnemey.STATE_DEAD, strike: true);
        Engine.Frames(10);
        Assert.True(numbers);
        Assert.Equal("Reflective/Bumped VertexLit", first.transform.FindChild("nom_medium/nomnom_medium").renderer.material.shader.name);
        Assert.True(first.transform.position.y > 4.3f);
        FightAll(hero);
        Assert.True(NinjaWizardStats.life < hero.maxLife);
        Assert.True(Camera.main.GetComponent<ComboScript>().highestCombo > 1);

        // Ninety frames let the dead enemies clear away and their tokens be collected before the
        // scene, the token count and the gate are checked.
        Engine.Frames(90);
        Assert.Empty(Object.FindObjectsOfType(typeof(EnemyScript)));
        Assert.True(PlayerPrefs.GetInt("NINJA_TOKENS") > 0);
        Assert.True(bar2.collider.isTrigger);
        Assert.Equal(0, bar2.GetChildCount());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LastGateStartsTheCutSceneAndTheBossFightsDiesAndDropsAScrollThatUnlocksItsSpell()
    {
        NinjaWizardScript hero = Round(14); // a seed on which the boss drops a scroll (1 in 5)
        // The ground beside the paths is closed: bar5 is reached through the gates, each opened by its fight.
        for (int bar = 1; bar <= 4; bar++)
        {
            // Each walk heads along x -34.5 toward z equal to bar times 10 minus 48, giving -38,
            // -28, -18 and -8 for bars 1 to 4. It stops once enemies appear, so each fight happens
            // at its gate.
            Walk(new Vector3(-34.5f, 4.2f, bar * 10f - 48f), 300, () => Alive().Length > 0);
            FightAll(hero, heal: true);
            Engine.Frames(90);
        }
        // Walking to z -3 first lines the hero up before the last gate at z 3.
        Walk(new Vector3(-34.5f, 4.2f, -3f), 300);
        EnterGate(new Vector3(-34.5f, 4.2f, 3f), "Ground4Scene");
        Assert.Equal(NinjaWizardStats.STATE_CUTSCENE, NinjaWizardStats.state);
        // Every one-way passage on the ground must be solid once the cut scene has begun.
        Assert.All(GameObject.Find("ground(Clone)").GetComponentsInChildren<OneTimePassScript>(), g => Assert.False(g.collider.isTrigger));
        Engine.Frames(5);
        BossScript boss = GameObject.FindWithTag("BossTag").GetComponent<BossScript>();
        Transform cam = Camera.main.transform;
        // During the cut scene an item wider than the screen, overhanging its left edge, is drawn,
        // and the camera starts within 8 units of the boss.
        Assert.Contains(GUI.LastFrame, g => g.Rect.x < 0 && g.Rect.width > Screen.width);
        Assert.True((cam.position - boss.transform.position).magnitude < 8f);
        // Counted as 12 seconds at 30 frames each. By then the hero has reached the boss and the
        // camera faces it, and two more seconds end the cut scene.
        Engine.Frames(12 * 30);
        Assert.True(hero.m_isCutSceneReached);
        Assert.True(Vector3.Dot(cam.forward, (boss.transform.position - cam.position).normalized) > 0.9f);
        Engine.Frames(2 * 30);
        Assert.Equal(NinjaWizardStats.STATE_NORMAL, NinjaWizardStats.state);
        Engine.Frames(60);
        Assert.True(NinjaWizardStats.life < hero.maxLife);
        Assert.True(boss.transform.position.z < 14f);

        // The width of the full life bar is kept, so a single strike can be shown to shorten it.
        GuiItem full = GUI.LastFrame.First(g => g.Text == "<bossLifebarGreen>");
        // An until that never holds makes this walk use all 60 frames of striking.
        Walk(boss.transform.position, 60, () => false, strike: true);
        Assert.True(boss.life < boss.maxLife);
        Assert.True(GUI.LastFrame.First(g => g.Text == "<bossLifebarGreen>").Rect.width < full.Rect.width);
        // Up to ten wind casts, 30 frames apart, finish the boss, with a heal first whenever life
        // is below 250.
        for (int n = 0; n < 10 && boss.state != (int)BossStats.STATE.DIE; n++)
        {
            if (NinjaWizardStats.life < 250) hero.StartCoroutine(hero.AnimateRanged(NinjaWizardStats.SPELL_HEAL));
            hero.StartCoroutine(hero.AnimateRanged(NinjaWizardStats.SPELL_WIND));
            Engine.Frames(30);
        }
        Assert.True(boss.life < 0);
        // Eighty frames let the dead boss be removed and its scroll drop.
        Engine.Frames(80);
        Assert.Null(GameObject.FindWithTag("BossTag"));

        ScrollScript scroll = (ScrollScript)Object.FindObjectOfType(typeof(ScrollScript));
        Walk(scroll.transform.position, 120, () => ScrollScript.s_isPickedUp);
        Engine.Frames(5);
        Assert.Equal(NinjaWizardStats.STATE_WIN, NinjaWizardStats.state);
        Assert.Contains(GUI.LastFrame, g => g.Style == "LblVictory");
        // The scroll's type indexes this list of names. For example, type 3 gives WIND, so
        // IS_WIND_PURCHASED must read 1 and WIND_NUM must read 10.
        string spell = new[] { "FIRE", "ICE", "LIGHTNING", "WIND", "HEAL", "SWORD" }[scroll.type];
        Assert.Equal(1, PlayerPrefs.GetInt("IS_" + spell + "_PURCHASED"));
        Assert.Equal(10, PlayerPrefs.GetInt(spell + "_NUM"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BearBroughtByBearFoodFollowsFightsBesideTheHeroAndIsKnockedBackByAHardHit()
    {
        NinjaWizardScript hero = Round(8, bear: true); // a seed on which the bear's eye laser (1 in 300 a step) comes in this fight
        PolarBearScript bear = hero.polarBear;
        Assert.Equal("polarbear(Clone)", bear.name);
        EnterGate(new Vector3(-34.5f, 4.2f, -38f), "Ground1Scene");

        var clips = new System.Collections.Generic.HashSet<string>();
        bool laser = false, knocked = false, hard = false;
        Vector3 struck = Vector3.zero;
        float back = 0f;
        // The watcher runs on every frame of the walks. It records which bear clips were enabled
        // and whether the eye laser reached its target. On the first pounce during an attack, it
        // hits the bear hard and notes where. It always returns false, so it never ends a walk by
        // itself.
        Func<bool> watch = () =>
        {
            foreach (AnimationState a in bear.polarBearAnimation) if (a.enabled) clips.Add(a.name);
            LightningBolt eye = bear.transform.FindChild("lEye").GetComponent<LightningBolt>();
            laser |= eye.target != null && eye.eyeRenderer.enabled && eye.GetComponent<LineRenderer>().Positions[1] == eye.target.position;
            if (!knocked && PolarBearStats.state == PolarBearStats.STATE_ATTACK && clips.Contains("pounce"))
            {
                knocked = true;
                struck = bear.transform.position;
                bear.StartCoroutine(bear.HitBear(PolarBearStats.HIT_HARD));
                hard = bear.polarBearAnimation.IsPlaying("hithard");
            }
            // back keeps the largest distance from the struck position seen while knockback lasts,
            // so the bear coming back later does not lower it.
            if (knocked && bear.isKnockback) back = Mathf.Max(back, Vector3.Distance(struck, bear.transform.position));
            return false;
        };
        for (int n = 0; n < 20 && Alive().Length > 0; n++)
        {
            EnemyScript target = Alive().OrderBy(e => (e.transform.position - hero.transform.position).sqrMagnitude).First();
            Walk(target.transform.position, 30, () => watch() || target.state == CommonEnemey.STATE_DEAD, strike: true);
        }
        // Assert.Subset requires all four named clips to have been seen, and clips may hold others
        // besides.
        Assert.Subset(clips, new System.Collections.Generic.HashSet<string> { "run", "maul", "headbutt", "pounce" });
        Assert.True(laser);
        Assert.True(hard);
        Assert.True(back > 0.5f);

        // After 330 settling frames the hero walks 10 units off, and 150 more frames give the bear
        // time to follow to within 3 units.
        Engine.Frames(330);
        Walk(hero.transform.position + new Vector3(10f, 0f, 0f), 100);
        Engine.Frames(150);
        Assert.True(Vector3.Distance(bear.transform.position, hero.transform.position) < 3f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EnemyAndBearEffectsSwapTheShaderOnAHitFaceTheCameraAndSpin()
    {
        NinjaWizardScript hero = Round(1);
        EnterGate(new Vector3(-34.5f, 4.2f, -38f), "Ground1Scene");
        EnemyScript enemy = Alive().OrderBy(e => e.transform.position.x).First();
        Renderer body = enemy.transform.FindChild("nom_medium/nomnom_medium").renderer;
        string shader = body.material.shader.name;
        Walk(enemy.transform.position, 90, () => enemy.life < enemy.maxLife, strike: true);
        Assert.Equal("Reflective/Bumped VertexLit", body.material.shader.name);
        Engine.Frames(25);
        Assert.Equal(shader, body.material.shader.name);
        Transform hp = enemy.GetComponent<FloatingHPScript>().lineRenderer.transform;
        Assert.True(Vector3.Dot(hp.forward, (Camera.main.transform.position - hp.position).normalized) > 0.99f);

        Transform pounce = ((GameObject)Object.Instantiate(Resources.Load("prefabs/bear/effects/BearPounceEffectPrefab"))).transform;
        Engine.Frames(3);
        Assert.True(pounce.eulerAngles.y >= 10f);
        Assert.Empty(Engine.Errors);
    }

    /// A lost round leaves the hero's state at dead until the next round's hero starts, after the ground is built.
    [Fact]
    public void GatesOfTheNextRoundStillOpenAfterARoundLost()
    {
        // Setting dead before Round reproduces the state a lost round leaves behind.
        NinjaWizardStats.state = NinjaWizardStats.STATE_DEAD;
        Round(1);
        EnterGate(new Vector3(-34.5f, 4.2f, -38f), "Ground1Scene");
        // Both enemies of the first gate must spawn despite the stale dead state.
        Assert.Equal(2, Alive().Length);
    }

    /// The callers pass the hit types as numbers (the bear 9 and 8, the ice spell 2, the hero ATK_TYPE.SCRATCH) and the
    /// bear tests `state == 4` for a dead boss: each must land on the branch its caller means.
    [Fact]
    public void BossTakesEachCallersHitTypeAndTheBearLetsGoOfItOnceDead()
    {
        NinjaWizardScript hero = Round(1, bear: true);
        PolarBearScript bear = hero.polarBear;
        // Loading the boss level directly skips the gates. The boss is then placed 2 units in
        // front of the bear, so for 120 frames only the bear fights it.
        Engine.LoadLevelNow("Ground4Scene", true);
        BossScript boss = GameObject.FindWithTag("BossTag").GetComponent<BossScript>();
        boss.transform.position = bear.transform.position + new Vector3(0f, 0f, 2f);
        Engine.Frames(120);
        Assert.True(boss.life < boss.maxLife);
        Assert.Equal(BossStats.TARGET_BEAR, boss.target);
        // Striking the boss must switch its target from the bear to the hero.
        Walk(boss.transform.position, 120, () => boss.target == BossStats.TARGET_NINJA, strike: true);
        Assert.Equal(BossStats.TARGET_NINJA, boss.target);
        hero.StartCoroutine(hero.AnimateRanged(NinjaWizardStats.SPELL_ICE));
        for (int f = 0; f < 30 && !boss.isFrozen; f++) Engine.Frames(1);
        Assert.True(boss.isFrozen);
        // The frozen tint is read from a fixed child path inside the boss model.
        Assert.Equal(new Color(0f, 0.7f, 1f, 1f), boss.transform.GetChild(0).GetChild(2).renderer.material.color);

        for (int n = 0; n < 10 && boss.state != (int)BossStats.STATE.DIE; n++)
        {
            hero.StartCoroutine(hero.AnimateRanged(NinjaWizardStats.SPELL_WIND));
            Engine.Frames(30);
        }
        Assert.True(boss.life < 0);
        // After the boss dies, 90 frames are watched one at a time. Any bear attack clip playing,
        // or a visible eye, would show the bear still fighting the dead boss.
        Engine.Frames(3);
        bool swings = false;
        for (int f = 0; f < 90; f++)
        {
            Engine.Frames(1);
            swings |= new[] { "maul", "headbutt", "pounce" }.Any(bear.polarBearAnimation.IsPlaying) || bear.transform.FindChild("lEye").renderer.enabled;
        }
        Assert.False(swings);
        Assert.Equal(PolarBearStats.STATE_IDLE, PolarBearStats.state);
        Assert.Empty(Engine.Errors);
    }

    /// With the hero away, an enemy beside the bear fights the bear; a second hard hit on the bear starts its knockback anew.
    [Fact]
    public void AnEnemyBesideTheBearFightsItAndASecondHardHitStartsTheKnockbackAnew()
    {
        NinjaWizardScript hero = Round(2, bear: true);
        PolarBearScript bear = hero.polarBear;
        EnterGate(new Vector3(-34.5f, 4.2f, -38f), "Ground1Scene");
        EnemyScript enemy = Alive().OrderBy(e => e.transform.position.x).First();
        // Placing the enemy 2 units in front of the bear, away from the hero, makes the bear its
        // only close target.
        enemy.transform.position = bear.pos + new Vector3(0f, 0f, 2f);
        Engine.Frames(2);
        Assert.True(Vector3.Distance(enemy.transform.position, hero.transform.position) > 4f);
        Assert.Equal(CommonEnemey.STATE_ATTACK, enemy.state);
        Assert.True(enemy.isAttakingBear);

        bear.StartCoroutine(bear.HitBear(PolarBearStats.HIT_HARD));
        Engine.Frames(150);
        // The second hard hit comes 150 frames after the first. 180 frames later the bear must
        // still be in knockback, which shows the second hit restarted it.
        bear.StartCoroutine(bear.HitBear(PolarBearStats.HIT_HARD));
        Engine.Frames(180);
        Assert.True(bear.isKnockback);
        Assert.Empty(Engine.Errors);
    }
}
