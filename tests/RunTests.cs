/*
 * Drives a running penguin_Standard scene frame by frame to check scrolling, scoring, pausing, the
 * collectable spawner and the pickups. Spawn clones pickups from the MainScript templates next to
 * the penguin, and PenguinScene.Touch sets them off. Count tallies the live moving objects that
 * carry a given component. Fresh seeds Random with 1 before each test, so the random counters
 * checked against ranges come from a fixed sequence.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Fresh
{
    // A pickup clone by the penguin, started, as CreateNewCollectable makes them.
    static GameObject Spawn(PenguinScene s, GameObject template)
    {
        // Cloning at the penguin's position keeps the pickup in reach. The frame after activation
        // lets its start-up run before it is touched.
        var go = (GameObject)Object.Instantiate(template, s.peng.transform.position, Quaternion.identity);
        go.SetActive(true);
        s.Frame();
        return go;
    }

    /// <summary>
    /// Destroyed entries compare equal to null under Unity's overloaded equality, so they are
    /// skipped before GetComponent.
    /// </summary>
    static int Count<T>(MainScript m) where T : Component => m.movingObjects.Count(g => g != null && g.GetComponent<T>() != null);

    [Fact]
    public void WhileMovingEverythingScrollsDownAndTheScoreGrows()
    {
        var s = Playing();
        var m = s.main;
        // The wall part and the first moving object are sampled before and after 200 frames. Both
        // must drop by the same amount, between 10 and 16 units.
        var wall = m.onScreenWallPart[1].transform;
        var sign = m.movingObjects[0].transform;
        float wallY = wall.position.y, signY = sign.position.y, waterY = s.water.transform.position.y;

        Frames(s, 200);

        float moved = wallY - wall.position.y;
        Assert.InRange(moved, 10, 16);
        Assert.Equal(moved, signY - sign.position.y, 3);
        // The score is (int)((distance + 2) / 5). For example, 12.9 gives (int)2.98 = 2 and 13.1
        // gives (int)3.02 = 3. The label shows it with "m" appended.
        Assert.Equal((int)((m.distanceTraveled + 2) / 5), m.currPlayerScore);
        Assert.Equal(m.currPlayerScore + "m", s.score.text);
        // The water rises by at least half a unit but stays at or below endWaterPos.
        Assert.InRange(s.water.transform.position.y, waterY + 0.5f, m.endWaterPos.y);
    }

    [Fact]
    public void NothingScrollsWhilePausedOrStopped()
    {
        var s = Playing();
        var m = s.main;
        var wall = m.onScreenWallPart[1].transform;
        Frames(s, 50);

        // Pause sets the time scale to 0 and holds the wall still. UnPause resumes within a frame.
        // Clearing globalsHolder.moving alone also halts scrolling.
        m.Pause();
        float y = wall.position.y;
        Frames(s, 10);
        Assert.Equal(y, wall.position.y);
        Assert.Equal(0, Time.timeScale);

        m.UnPause();
        s.Frame();
        Assert.True(wall.position.y < y);

        globalsHolder.moving = false;
        y = wall.position.y;
        Frames(s, 10);
        Assert.Equal(y, wall.position.y);
    }

    [Fact]
    public void StartSpawnsPointsOnEveryOtherRowAboveIt()
    {
        // Start places two points, eight units apart at heights 11.64 and 19.64, and both are
        // active.
        var m = Started().main;
        var points = m.movingObjects.Where(g => g.GetComponent<PointObject>() != null).ToList();
        Assert.Equal(new[] { 11.64, 19.64 }, points.Select(p => System.Math.Round(p.transform.position.y, 2)));
        Assert.All(points, p => Assert.True(p.activeSelf));
    }

    [Fact]
    public void CreateNewCollectableTriesRubyThenShieldThenJetpackThenPoints()
    {
        var m = Started().main;
        // With counter 5, and the ruby due with probability 1, the ruby wins. The shield counter
        // stays at 1 because only one pickup spawns per call, and the ruby counter is redrawn into
        // 5..15.
        m.counter = 5;
        m.colRuby.colCounter = 1;
        m.colRuby.probability = 1;
        m.colShield.colCounter = 1;
        m.CreateNewCollectable(0);
        Assert.Equal(1, Count<Ruby>(m));
        Assert.Equal(1, m.colShield.colCounter);
        Assert.InRange(m.colRuby.colCounter, 5, 15);

        // Pushing the ruby back lets the shield spawn. That sets the jetpack counter to 96 and
        // redraws the shield counter into 37..112.
        m.colRuby.colCounter = 5;
        m.CreateNewCollectable(0);
        Assert.Equal(1, Count<Shield>(m));
        Assert.Equal(96, m.colJetpack.colCounter);
        Assert.InRange(m.colShield.colCounter, 37, 112);

        // A jetpack that is due is skipped while the player already has one, and it spawns once
        // hasJetPack is cleared.
        m.colJetpack.colCounter = 1;
        globalsHolder.hasJetPack = true;
        m.CreateNewCollectable(0);
        Assert.Equal(0, Count<JetpackPickup>(m));
        globalsHolder.hasJetPack = false;
        m.CreateNewCollectable(0);
        Assert.Equal(1, Count<JetpackPickup>(m));

        // At counter 6 a point spawns, making three with the two from Start.
        m.counter = 6;
        m.CreateNewCollectable(0);
        Assert.Equal(3, Count<PointObject>(m));

        // With ruby start level 45 and point start level 8, this call adds neither a ruby nor a
        // point.
        m.colRuby.startLevel = 45;
        m.colPoint.startLevel = 8;
        m.CreateNewCollectable(0);
        Assert.Equal(1, Count<Ruby>(m));
        Assert.Equal(3, Count<PointObject>(m));
    }

    [Fact]
    public void AShieldCounterPastZeroStillSpawnsAndRandomizedCountsStayAboveZero()
    {
        var m = Started().main;
        // A shield counter already at 0 still spawns a shield.
        m.colShield.colCounter = 0;
        m.CreateNewCollectable(0);
        Assert.Equal(1, Count<Shield>(m));

        // Across 20 redraws, this collectable's colCounter must stay at 1 each time and never drop
        // to 0.
        var one = new Collectable("Point", 1, 1f, null);
        for (int i = 0; i < 20; i++)
        {
            one.RandomizeFreq();
            Assert.Equal(1, one.colCounter);
        }
    }

    [Fact]
    public void AFishAndARubyFillTheWalletAndItsLabels()
    {
        var s = Playing();
        // A fish and a ruby each add 1 to the wallet, its labels and the saved PlayerPrefs totals
        // after a frame.
        var fish = Spawn(s, s.main.pointObject);
        var ruby = Spawn(s, s.main.rubyObject);

        PenguinScene.Touch(fish, s.peng);
        PenguinScene.Touch(ruby, s.peng);
        s.Frame();

        Assert.Equal("1", s.coins.text);
        Assert.Equal("1", s.rubies.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Player Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Player Rubies"));
        Assert.Equal(1, ruby.GetComponent<AudioSource>().playCount);
        // Collected pickups are switched off rather than destroyed at once. The fish loses its
        // collider and shows its first child, and the ruby hides its sprite. Both are gone within
        // 30 frames.
        Assert.False(fish.GetComponent<SphereCollider>().enabled);
        Assert.False(ruby.GetComponent<SpriteRenderer>().enabled);
        Assert.True(fish.transform.GetChild(0).gameObject.activeSelf);
        Frames(s, 30);
        Assert.True(fish == null && ruby == null);
    }

    [Fact]
    public void NoPickupWorksForADeadPenguin()
    {
        var s = Playing();
        var pickups = new[] { s.main.pointObject, s.main.rubyObject, s.main.shieldObject, s.main.jetpackPUObj }.Select(t => Spawn(s, t)).ToList();
        // alive is cleared only after spawning and before touching, so the touch handlers
        // themselves must check it.
        globalsHolder.alive = false;

        pickups.ForEach(p => PenguinScene.Touch(p, s.peng));
        s.Frame();

        Assert.Equal(0, s.wallet.coins + s.wallet.rubies);
        Assert.True(s.main.canDie);
        Assert.False(globalsHolder.hasJetPack);
    }

    [Fact]
    public void AShieldMakesThePenguinSafeForAboutFourSeconds()
    {
        var s = Playing();
        // The shield clears canDie and shows the force field. Both still hold after 190 frames and
        // have ended by frame 220.
        PenguinScene.Touch(Spawn(s, s.main.shieldObject), s.peng);

        Assert.False(s.main.canDie);
        Assert.True(s.main.forceField.activeSelf);
        Frames(s, 190);
        Assert.False(s.main.canDie);
        Frames(s, 30);
        Assert.True(s.main.canDie);
        Assert.False(s.main.forceField.activeSelf);
    }

    [Fact]
    public void AJetpackPickupRunsTheJetpackUntilItEnds()
    {
        var s = Playing();
        // The jetpack shows at once and its flame by frame 20. The jetpack object is hidden by
        // frame 270, while hasJetPack stays set until some point by frame 310.
        PenguinScene.Touch(Spawn(s, s.main.jetpackPUObj), s.peng);

        Assert.True(globalsHolder.hasJetPack);
        Assert.True(s.main.jetpackObj.activeSelf);
        Frames(s, 20);
        Assert.True(s.main.jetpackFlameSprite.activeSelf);
        Frames(s, 250);
        Assert.False(s.main.jetpackObj.activeSelf);
        Assert.True(globalsHolder.hasJetPack);
        Frames(s, 40);
        Assert.False(globalsHolder.hasJetPack);
    }

    [Fact]
    public void TheMagnetPullsOnlyCoinsAndRubies()
    {
        // No scene is built here: the magnet's trigger is driven by sending OnTriggerEnter and
        // OnTriggerExit directly.
        var magnet = Make("magnet", typeof(SphereCollider), typeof(AudioSource), typeof(magnetPuller));
        magnet.GetComponent<SphereCollider>().radius = 3;
        var coin = Make("miniCoin", typeof(SphereCollider));
        var rock = Make("rock", typeof(SphereCollider));
        coin.transform.position = rock.transform.position = new Vector3(1, 0, 0);
        Host.Step();

        // Only miniCoin moves toward the magnet at the origin, ending between 0.1 and 0.97 after
        // 10 steps. The rock stays at 1, and the sound plays once.
        magnet.SendMessage("OnTriggerEnter", coin.GetComponent<SphereCollider>());
        magnet.SendMessage("OnTriggerEnter", rock.GetComponent<SphereCollider>());
        Host.Step(10);
        Assert.InRange(coin.transform.position.x, 0.1f, 0.97f);
        Assert.Equal(1, rock.transform.position.x);
        Assert.Equal(1, magnet.GetComponent<AudioSource>().playCount);

        // After OnTriggerExit the coin is no longer pulled and keeps its position.
        magnet.SendMessage("OnTriggerExit", coin.GetComponent<SphereCollider>());
        float x = coin.transform.position.x;
        Host.Step(10);
        Assert.Equal(x, coin.transform.position.x);
    }
}
