using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class DeathTests : Fresh
{
    /// <summary>
    /// Puts the penguin at y = meters * 5 - distanceTraveled and runs one frame. With
    /// distanceTraveled at 3, RunTo(12) sets y = 57. A scene passed in is reused, so a test can set
    /// up its own scene first.
    /// </summary>
    static PenguinScene RunTo(int meters, PenguinScene s = null)
    {
        s = s ?? Playing();
        s.peng.transform.position = new Vector3(0, meters * 5 - s.main.distanceTraveled, 1);
        s.Frame();
        return s;
    }

    // A wall on screen, as the game clones them; its hazard child if it has one.
    static GameObject Hazard(PenguinScene s, int type)
    {
        // Clones keep the source's active flag, and the host runs Update only for active objects,
        // so the wall is activated before its frame.
        var wall = (GameObject)Object.Instantiate(s.main.wallPart[1, type, 0], Vector3.zero, Quaternion.identity);
        wall.SetActive(true);
        s.Frame();
        // A wall with a hazard child hands back that child, which is the object the test touches.
        return wall.transform.childCount > 0 ? wall.transform.GetChild(0).gameObject : wall;
    }

    [Fact]
    public void TheWaterDrownsThePenguinAndEndsTheRun()
    {
        // The assertions below expect the coins to stay at 4 through the death.
        PlayerPrefs.SetInt("Player Coins", 4);
        var s = RunTo(12);

        PenguinScene.Touch(s.water, s.peng);
        Frames(s, 2);

        var m = s.main;
        Assert.False(globalsHolder.alive || globalsHolder.moving);
        Assert.Equal("w", m.killedBy);
        Assert.True(m.splashSprite.activeSelf && m.deadEyes.activeSelf);
        Assert.False(m.deathSprite.activeSelf || m.liveEyes.activeSelf);
        Assert.True(s.afterGameMenu.activeSelf);
        Assert.False(m.musicSound.isPlaying);
        Assert.Equal(12, PlayerPrefs.GetInt("Player High Score"));
        Assert.Equal("(12m", s.highScore.text);
        Assert.Equal(4, PlayerPrefs.GetInt("Player Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Times Played"));
        Assert.Equal((int)m.distanceTraveled, PlayerPrefs.GetInt("Accumulated Distance"));
        Assert.Equal((int)m.distanceTraveled, s.leaderboard.lastPosted);
        // Events are checked in order, and the gameOver event carries the killedBy code.
        Assert.Equal(new[] { "characterSelected", "gameOver", "topScore" }, Analytics.events.Select(e => e.name));
        Assert.Equal("w", Analytics.events[1].values["killedBy"]);
        Assert.Equal(0, s.ads.showRequests);
    }

    [Theory]
    [InlineData(7, "s")]
    [InlineData(5, "x")]
    [InlineData(0, "o")]
    public void AHazardWallKillsWithItsCode(int type, string code)
    {
        var s = RunTo(3);
        var wall = Hazard(s, type);
        // Type 0 is given a killerObj here, so touching it kills with code o.
        if (type == 0) wall.AddComponent<killerObj>();
        s.Frame();

        PenguinScene.Touch(wall, s.peng);

        Assert.Equal(code, s.main.killedBy);
        Assert.True(s.main.deathSprite.activeSelf);
        // Type 5 plays spikwallSound instead of dieSound, and the other types play dieSound once.
        Assert.Equal(type == 5 ? 1 : 0, s.main.spikwallSound.playCount);
        Assert.Equal(type == 5 ? 0 : 1, s.main.dieSound.playCount);
    }

    [Fact]
    public void NoDeathWhileShieldedOnAJetpackOrAlreadyDead()
    {
        var s = RunTo(3);
        var spikes = Hazard(s, 5);

        s.main.ShieldPickup();
        PenguinScene.Touch(spikes, s.peng);
        Assert.True(globalsHolder.alive);

        // canDie is set true, so the jetpack alone has to keep the penguin alive.
        s.main.canDie = true;
        globalsHolder.hasJetPack = true;
        PenguinScene.Touch(spikes, s.peng);
        Assert.True(globalsHolder.alive);

        globalsHolder.hasJetPack = false;
        PenguinScene.Touch(s.water, s.peng);
        // A second death after the water must not change killedBy or log another gameOver.
        PenguinScene.Touch(spikes, s.peng);
        Assert.Equal("w", s.main.killedBy);
        Assert.Single(Analytics.events, e => e.name == "gameOver");
    }

    [Fact]
    public void AnotherSceneKeepsItsOwnHighScoreAndEveryFourthRunShowsAnAd()
    {
        // Three runs already counted make this the fourth, the one expected to show an ad.
        PlayerPrefs.SetInt("Runs In Current Session", 3);
        PlayerPrefs.SetInt("Tutorial Is Done", 1);
        var s = new PenguinScene("penguin_Other");
        s.Frame();
        s.canvas.Play();
        RunTo(7, s);

        PenguinScene.Touch(s.water, s.peng);
        // At 0.02 s a frame, 49 frames is 0.98 s with no ad and 51 frames is 1.02 s with one, so
        // the ad is requested about a second after the death.
        Frames(s, 49);
        Assert.Equal(0, s.ads.showRequests);
        Frames(s, 2);

        // The high score goes under a key named after the scene, leaving the main key at 0.
        Assert.Equal(7, PlayerPrefs.GetInt("penguin_Other_Player_High_Score"));
        Assert.Equal(0, PlayerPrefs.GetInt("Player High Score"));
        Assert.Equal(1, s.ads.showRequests);
    }

    [Fact]
    public void SaveMeRevivesThePenguinForRubiesWithAShield()
    {
        PlayerPrefs.SetInt("Player Rubies", 12);
        var s = RunTo(5);
        PenguinScene.Touch(s.water, s.peng);
        s.peng.transform.position = new Vector3(0, -9, 1);

        // 12 rubies minus the first cost of 5 leaves 7, and the shown cost moves to the next step,
        // 10.
        s.main.SaveMe();
        s.Frame();

        Assert.True(globalsHolder.alive && globalsHolder.moving);
        Assert.Equal(s.main.respawn.transform.position, s.peng.transform.position);
        Assert.Equal(7, s.wallet.rubies);
        Assert.Equal("10[", s.saveMeCost.text);
        Assert.False(s.main.canDie);
        Assert.True(s.main.liveEyes.activeSelf);
        Assert.Equal(1, s.main.analyticsObj.GetComponent<analyticsSend>().saveMeTimes);

        // A second SaveMe without a new death charges nothing and leaves saveMeCount at 1.
        s.main.SaveMe();
        Assert.Equal(7, s.wallet.rubies);
        Assert.Equal(1, s.main.saveMeCount);

        // Through 220 more frames and a shield pickup, canDie stays false.
        Frames(s, 100);
        s.main.ShieldPickup();
        Frames(s, 120);
        Assert.False(s.main.canDie);
    }

    [Fact]
    public void SaveMeCostsClimbTheLadderAndStayAtTheTop()
    {
        PlayerPrefs.SetInt("Player Rubies", 5000);
        var s = Started();
        var paid = Enumerable.Range(0, 13).Select(_ =>
        {
            int before = s.wallet.rubies;
            s.main.SaveMe();
            return before - s.wallet.rubies;
        });
        // From the eleventh call on, the cost stays at 500.
        Assert.Equal(new[] { 5, 10, 25, 50, 75, 100, 150, 200, 250, 350, 500, 500, 500 }, paid);
    }

    [Fact]
    public void SaveMeNotEnoughHidesOnceTheRubiesCoverTheCost()
    {
        PlayerPrefs.SetInt("Player Rubies", 4);
        var s = Started();
        var group = s.notEnough.GetComponent<CanvasGroup>();
        s.Frame();
        Assert.Equal(1, group.alpha);

        // With buttonFree inactive, SetPanelFree(false) leaves panelFree shown.
        s.notEnough.SetPanelFree(true);
        Assert.True(s.notEnough.panelFree.activeSelf);
        s.notEnough.buttonFree.SetActive(false);
        s.notEnough.SetPanelFree(false);
        Assert.True(s.notEnough.panelFree.activeSelf);

        // 5 rubies cover the first cost of 5 and hide the panel. Paying it leaves 0, below the
        // next cost of 10, so the panel shows again.
        s.wallet.AddRubies(1);
        s.Frame();
        Assert.Equal(0, group.alpha);
        s.main.SaveMe();
        s.Frame();
        Assert.Equal(1, group.alpha);
    }

    [Fact]
    public void RowFiftyBringsTheAvalanche()
    {
        var s = Playing();
        var m = s.main;
        // One touch moves the counter from 49 to 50, the row that starts the avalanche.
        m.counter = 49;
        Input.touchCount = 1;
        s.Frame();

        Assert.Equal(50, m.counter);
        Assert.True(s.canvas.avalancheWarning.activeSelf);
        Assert.Equal(1, m.quakeSound.playCount);
        Assert.Equal(1, Handheld.vibrations);
        Assert.InRange(s.camera.GetComponent<shake>().shake_intensity, 0.014f, 0.016f);
        Assert.False(m.rocks[0].GetComponent<Rigidbody>().useGravity);
        // After 25 frames, half a second, each rock sits 16 above the camera, within one decimal
        // place, and between x -4 and 3, with gravity and its collider on.
        Frames(s, 25);
        Assert.All(m.rocks, r =>
        {
            Assert.Equal(s.camera.transform.position.y + 16, r.transform.position.y, 1);
            Assert.InRange(r.transform.position.x, -4, 3);
            Assert.True(r.GetComponent<Rigidbody>().useGravity && r.GetComponent<Collider>().enabled);
        });
    }

    [Fact]
    public void ARockSoundsItsSecondSoundOnThePenguin()
    {
        var s = Started();
        var rock = s.main.rocks[0];
        rock.SendMessage("OnCollisionEnter", new Collision(s.peng));
        rock.SendMessage("OnCollisionEnter", new Collision(s.water));
        rock.SendMessage("OnCollisionEnter", new Collision(s.water));
        // The penguin hit plays the second AudioSource once, and the two water hits play the first
        // twice.
        Assert.Equal(new[] { 2, 1 }, rock.GetComponents(typeof(AudioSource)).Select(a => ((AudioSource)a).playCount));
    }
}
