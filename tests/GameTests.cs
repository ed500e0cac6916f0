/*
 * Drives the host's Menu and Game scenes frame by frame through the stub engine and checks the
 * game through Program's statics and its Status line. The constructor calls Begin, so each test
 * opens on a freshly built menu, and Play then presses start and runs one frame so the Game scene
 * is built. The helpers advance time only in whole Steps and loop on frames until a condition
 * holds, such as an object with a tag appearing or a cloud leaving the scene. The tests therefore
 * wait on events rather than on guessed timings, while durations given to Run are checked against
 * exact frame counts.
 */
using System;
using UnityEngine;
using Xunit;

// Une seule classe : les tests passent l'un après l'autre sur l'état statique du moteur
public class GameTests
{
    public GameTests() => Program.Begin();

    static void Play()
    {
        Program.menu.ChargerNouvelleScene();
        Engine.Frame(Program.Step);
    }

    static void Run(float seconds, float horizontal = 0)
    {
        Input.horizontal = horizontal;
        // The frame count is rounded, so 0.2 s is 10 frames; unlike Main there is no minimum of
        // one, so a duration under half a Step runs no frame at all.
        for (int i = 0; i < Math.Round(seconds / Program.Step); i++) Engine.Frame(Program.Step);
        Input.horizontal = 0;
    }

    static float X => Program.player.transform.position.x;

    /// <summary>
    /// The player moves one frame at a time at full axis until within 0.1 of x, so x must lie
    /// within the player's bounds or the loop never ends.
    /// </summary>
    static void MoveTo(float x)
    {
        while (Math.Abs(x - X) > 0.1f) Run(Program.Step, Math.Sign(x - X));
    }

    /// <summary>
    /// Only objects in the scene list are searched, so the prefabs held by the player and the
    /// spawner are never returned, only their copies.
    /// </summary>
    static GameObject Find(string tag)
    {
        while (GameObject.FindWithTag(tag) == null) Engine.Frame(Program.Step);
        return GameObject.FindWithTag(tag);
    }

    static GameObject Fire()
    {
        Input.space = true;
        Engine.Frame(Program.Step);
        Input.space = false;
        // The rocket must be created in the frame that sees space; the Missile found is the new
        // one only if no other rocket is still in the scene.
        return Find("Missile");
    }

    // Le joueur se place sous le nuage jusqu'à ce qu'il disparaisse
    static void Catch(GameObject cloud)
    {
        MoveTo(cloud.transform.position.x);
        while (Engine.objects.Contains(cloud)) Engine.Frame(Program.Step);
    }

    [Fact]
    public void MenuStartLoadsAndRunsGame()
    {
        Assert.Equal("menu [start] [quit]", Program.Status());
        Play();
        Assert.Equal("x=0.0 score=0 life=3 km=99 clouds=1 rockets=0", Program.Status());
    }

    [Fact]
    public void QuitQuits()
    {
        Application.quitRequested = false;
        Program.menu.QuitterLeJeu();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void PlayerMovesInsideBounds()
    {
        Play();
        Run(0.2f, 1);
        // 10 frames reach x = 1 to three decimals, a speed of 5 units a second, while the later
        // full seconds stop at the bounds.
        Assert.Equal(1, X, 3);
        Run(1, 1);
        Assert.Equal(1.5f, X);
        Run(1, -1);
        Assert.Equal(-1.5f, X);
    }

    [Fact]
    public void SpaceFiresRocketRemovedAtMaxY()
    {
        Play();
        MoveTo(Find("Enemy").transform.position.x > 0 ? -1.5f : 1.5f);
        var rocket = Fire();
        Run(0.5f);
        Assert.True(rocket.transform.position.y > -0.6f);
        Run(1.5f);
        Assert.DoesNotContain(rocket, Engine.objects);
        Assert.Equal(5f, rocket.transform.position.y);
    }

    [Fact]
    public void CloudsSpawnOnTimeFallAndAreRemovedAtMinY()
    {
        Play();
        Program.player.SetActive(false);
        var first = Find("Enemy");
        Assert.Equal(4.34f, first.transform.position.y);
        Assert.InRange(first.transform.position.x, -1.5f, 1.5f);
        Run(1.9f);
        Assert.Equal([first], Engine.objects.FindAll(o => o.CompareTag("Enemy")));
        Run(0.2f);
        Assert.Equal(-6f, first.transform.position.y);
        Assert.NotEqual(first, Find("Enemy"));
    }

    [Fact]
    public void RocketHitsCloudAndScores()
    {
        Play();
        var cloud = Find("Enemy");
        MoveTo(cloud.transform.position.x);
        var rocket = Fire();
        Run(1);
        Assert.DoesNotContain(cloud, Engine.objects);
        Assert.DoesNotContain(rocket, Engine.objects);
        Assert.Equal("1", Program.score.text);
    }

    [Fact]
    public void CloudHitsPlayerWhoIsSafeForThreeSeconds()
    {
        Play();
        Catch(Find("Enemy"));
        Assert.Equal("2", Program.life.text);
        Assert.True(Program.player.GetComponent<Animator>().GetBool("IsPlayerHit"));
        Assert.False(Program.player.GetComponent<BoxCollider2D>().enabled);
        Catch(Find("Enemy")); // le suivant arrive pendant les 3 s
        Assert.Equal("2", Program.life.text);
        Catch(Find("Enemy"));
        Assert.Equal("1", Program.life.text);
    }

    [Fact]
    public void KmCountsDownOneASecond()
    {
        Play();
        Run(3);
        Assert.Equal("96", Program.km.text);
    }

    static void Lose()
    {
        Play();
        while (Program.life.text != "0") Catch(Find("Enemy"));
        // One more frame after life reaches 0 lets the end state show in Status before the tests
        // check it.
        Engine.Frame(Program.Step);
    }

    [Fact]
    public void NoLivesLeftLosesAndStops()
    {
        Lose();
        Assert.Equal(0, Time.timeScale);
        Assert.EndsWith(" LOSE [start] [quit]", Program.Status());
    }

    [Fact]
    public void StartOnEndScreenRunsFreshGame()
    {
        Lose();
        Program.menu.ChargerNouvelleScene();
        // 51 frames: the first builds the fresh scene, as Play does, and the other 50 take km from
        // 99 to 98.
        Run(1.02f);
        Assert.Equal("x=0.0 score=0 life=3 km=98 clouds=1 rockets=0", Program.Status());
    }

    [Fact]
    public void NoKmLeftWins()
    {
        Play();
        Program.player.SetActive(false);
        Run(100);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Color.green, Program.loseOrWin.color);
        Assert.EndsWith("km=0 clouds=1 rockets=0 WIN [start] [quit]", Program.Status());
    }
}
