/*
 * Drives one hero through the spell screen into play and checks hits, the shuriken, the victory
 * wait and the walk in the cut scene. Round is the shared entry point: it reaches the spell screen
 * through GameTests, taps resume, lets ten frames run and hands back the hero. Both tests start
 * from that point in live play. State lives in static fields such as NinjaWizardStats.state and
 * life, which the tests set and read directly between frames.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class HeroTests
{
    static NinjaWizardScript Round()
    {
        GameTests.SpellScreen();
        Play.Tap("BtnResume");
        Engine.Frames(10);
        return GameTests.Hero;
    }

    [Fact]
    public void AHitPlaysAndReturnsToPlayAndTheShurikenSpendsNothing()
    {
        // Marking a scroll as already picked up sets up the case the victory check below covers: a
        // scroll won earlier must not let the win skip the wait for the token.
        ScrollScript.s_isPickedUp = true;
        NinjaWizardScript hero = Round();
        int life = NinjaWizardStats.life;
        // A hit of 10 is traced here. The state turns to hit at once and back to normal one frame
        // later, and life drops by exactly 10.
        NinjaWizardStats.HitNinja(hero.transform.position, 10);
        Assert.Equal(NinjaWizardStats.STATE_HIT, NinjaWizardStats.state);
        Engine.Frames(1);
        Assert.Equal(NinjaWizardStats.STATE_NORMAL, NinjaWizardStats.state);
        Assert.Equal(life - 10, NinjaWizardStats.life);
        Assert.True(hero.ninjaAnimation.IsPlaying("hit"));

        // A snapshot of every saved preference lets the test prove that casting the shuriken
        // changes none of them, so the shuriken draws on no stock.
        string saved = string.Join(",", PlayerPrefs.All);
        hero.StartCoroutine(hero.AnimateRanged(NinjaWizardStats.SPELL_SHURIKEN));
        Assert.NotNull(GameObject.Find("shuriken(Clone)"));
        Assert.Equal(saved, string.Join(",", PlayerPrefs.All));
        Assert.Empty(Engine.Errors);

        // After the boss falls, the win waits for the dropped token (even after a scroll won the last round); a hero who
        // dies meanwhile stays dead.
        Object.Instantiate(Resources.Load("prefabs/NinjaTokenPrefab"), hero.transform.position + new Vector3(5f, 0f, 0f), Quaternion.identity);
        hero.StartCoroutine(hero.PlayVictory());
        // Hitting for the full remaining life kills the hero while the victory coroutine is still
        // waiting for the token 5 units away. Ten frames later the state must be dead, with the
        // dead event logged once.
        NinjaWizardStats.HitNinja(hero.transform.position, NinjaWizardStats.life);
        Engine.Frames(10);
        Assert.Equal(NinjaWizardStats.STATE_DEAD, NinjaWizardStats.state);
        Assert.Single(Device.Lines, "[analytics] event DEAD");
    }

    [Fact]
    public void InTheCutSceneTheHeroWalksToTheBossAndStopsNearIt()
    {
        NinjaWizardScript hero = Round();
        var boss = new GameObject("boss") { tag = "BossTag" };
        boss.transform.position = hero.transform.position + new Vector3(0, 0, 15);
        NinjaWizardStats.state = NinjaWizardStats.STATE_CUTSCENE;
        Engine.Frames(2);
        Assert.False(hero.m_isCutSceneReached);
        Assert.True(hero.transform.forward.z > 0.9f);
        // The walk gets up to 300 frames, and the loop stops as soon as the hero reports it has
        // reached the boss.
        for (int i = 0; i < 300 && !hero.m_isCutSceneReached; i++) Engine.Frame();
        Assert.True(hero.m_isCutSceneReached);
        // The fade from black takes its 3.5 s however often the screen is tapped meanwhile.
        for (int i = 0; i < 75; i++) { Input.Click(400f, 240f); Engine.Frame(); }
        // The fade texture is a private field of SmoothFollow, so it is read by reflection. An
        // alpha between 0.2 and 0.4 after 75 tapped frames shows the fade is still part-way
        // through.
        var fade = (Texture2D)typeof(SmoothFollow).GetField("m_FadeTexture", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Camera.main.GetComponent<SmoothFollow>());
        Assert.InRange(fade.GetPixel(0, 0).a, 0.2f, 0.4f);
        float distance = (boss.transform.position - hero.transform.position).magnitude;
        Assert.InRange(distance, 4f, 5.5f);
        Assert.Equal(NinjaWizardStats.STATE_CUTSCENE, NinjaWizardStats.state);
    }
}
