/*
 * Exercises the tutorial, the menus and buttons, the settings toggles, the storyboard and the date
 * kill switch. Each test builds either a whole scene through Fresh's Started or Playing helpers or
 * a few bare components through Make. Time advances with the scene's Frame or with Host.Step.
 * Results are read from the globalsHolder flags, PlayerPrefs and the engine's counters, such as
 * playCount, Application.quitCount, Handheld.vibrations, Analytics.events and Debug.logs. Fresh's
 * constructor resets those counters and flags, so the counts start at zero in each test.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class MenuTests : Fresh
{
    [Fact]
    public void TheTutorialSignsAndPhasesRunUntilTheLastSign()
    {
        // With tutorialDone false the PlayerPrefs key is never set, so the scene loads with the
        // tutorial table, and the high score indicator starts hidden.
        var s = Started(tutorialDone: false);
        var m = s.main;
        var tutorialObj = GameObject.Find("Tutorial");
        Assert.Same(m.tutTextFile, m.myTextFile);
        Assert.False(m.highScoreIndicator.activeSelf);
        // Tutorial signs are the moving objects that carry changeSpriteColorOnTouch. They must
        // appear at heights 10, 30 and 50, in that order, each with the matching sprite from
        // tuturialSpriteSigns.
        var signs = m.movingObjects.Where(g => g.GetComponent<changeSpriteColorOnTouch>() != null).ToList();
        Assert.Equal(new[] { 10f, 30f, 50f }, signs.Select(g => g.transform.position.y));
        Assert.Equal(m.tuturialSpriteSigns, signs.Select(g => g.GetComponent<SpriteRenderer>().sprite));
        Assert.Equal(Color.white, signs[0].GetComponent<SpriteRenderer>().color);

        s.canvas.Play();
        // Standing at the first sign for a frame must not finish the tutorial; only reaching
        // height 50, the last sign, does.
        s.peng.transform.position = new Vector3(0, 10, 1);
        s.Frame();
        Assert.False(globalsHolder.tutorialIsDone);
        s.peng.transform.position = new Vector3(0, 50, 1);
        s.Frame();

        // Exactly two tutorialPhase events are expected, with tutPhase 2 and then 10, and the done
        // flag is saved as 1.
        Assert.Equal(new object[] { 2, 10 }, Analytics.events.Where(e => e.name == "tutorialPhase").Select(e => e.values["tutPhase"]));
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial Is Done"));
        // The Tutorial object survives 140 more frames but is gone after 10 more, so its removal
        // lands between frames 141 and 150 after the last sign.
        for (int i = 0; i < 140; i++) s.Frame();
        Assert.True(tutorialObj != null);
        for (int i = 0; i < 10; i++) s.Frame();
        Assert.True(tutorialObj == null);

        // A sign touched after the tutorial has ended still turns yellow and plays its sound once.
        PenguinScene.Touch(signs[0], s.peng);
        Assert.Equal(Color.yellow, signs[0].GetComponent<SpriteRenderer>().color);
        Assert.Equal(1, signs[0].GetComponent<AudioSource>().playCount);
    }

    [Fact]
    public void WithTheTutorialDoneTheLevelTableIsUsedAndTheTutorialGoesAtOnce()
    {
        // Started sets the done flag by default, so the level table replaces the tutorial one, no
        // signs spawn and the Tutorial object is gone after the first frame.
        var m = Started().main;
        Assert.NotSame(m.tutTextFile, m.myTextFile);
        Assert.DoesNotContain(m.movingObjects, g => g.GetComponent<changeSpriteColorOnTouch>() != null);
        Assert.Null(GameObject.Find("Tutorial"));
    }

    [Fact]
    public void TheCanvasStartsTheRunAndShowsWarningsFlashesAndTheMenu()
    {
        var s = Started();
        // The penguin stays inactive until Play. alive is cleared first so the assert shows that
        // Play itself sets it back to true.
        Assert.False(s.peng.activeSelf);
        globalsHolder.alive = false;
        s.canvas.Play();
        Assert.True(s.peng.activeSelf && globalsHolder.alive && globalsHolder.moving);

        // The messages go by name to the menus object. DisplayAfterGameMenuIn gets a delay of 1.
        s.menus.SendMessage("AvalancheWarning");
        s.menus.SendMessage("BoomFlash");
        s.menus.SendMessage("DisplayAfterGameMenuIn", 1);
        Assert.True(s.canvas.avalancheWarning.activeSelf && s.canvas.boomFlash.activeSelf);
        // At step 20 the flash is already off and the menu not yet shown. By step 60 the menu is
        // up and the warning still on, and by step 110 the warning is gone.
        Host.Step(20);
        Assert.False(s.canvas.boomFlash.activeSelf || s.afterGameMenu.activeSelf);
        Host.Step(40);
        Assert.True(s.afterGameMenu.activeSelf && s.canvas.avalancheWarning.activeSelf);
        Host.Step(50);
        Assert.False(s.canvas.avalancheWarning.activeSelf);
    }

    [Fact]
    public void FreezeQuitCreditsPointsAndVibrate()
    {
        var s = Started();
        var m = s.main;
        // Freeze is a coroutine, so it has to be started, not just called. The asserts place the
        // time scale at 0.01 at step 45 and back at 1 by step 55.
        m.StartCoroutine(m.Freeze(1));
        Host.Step(45);
        Assert.Equal(0.01f, Time.timeScale);
        Host.Step(10);
        Assert.Equal(1, Time.timeScale);

        // All four calls are checked after one frame: one quit, 3 coins in the wallet, a score of
        // 2 and one vibration.
        m.QuitApp();
        m.AddCredits(3);
        m.AddPoints(2);
        m.vibrate();
        s.Frame();
        Assert.Equal(1, Application.quitCount);
        Assert.Equal(3, s.wallet.coins);
        Assert.Equal(2, m.currPlayerScore);
        Assert.Equal(1, Handheld.vibrations);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheSettingsManagersShowOneButtonOfEachPairByTheFlags(bool on)
    {
        // The two flags are set opposite to each other. With on true the expected pattern is
        // audio-on shown, audio-off hidden, vibrate-on hidden and vibrate-off shown.
        globalsHolder.playAudioEffects = on;
        globalsHolder.vibrate = !on;
        // All three manager types expose the same four public button fields. They are filled by
        // reflection, so one loop body checks every type.
        foreach (var type in new[] { typeof(PanelSettingsButtonManager), typeof(afterGameMenuManager), typeof(storyBoardMenuManager) })
        {
            var manager = Make("menu", type).GetComponent(type);
            var buttons = new[] { "buttonAudioOn", "buttonAudioOff", "buttonVibrateOn", "buttonVibrateOff" }.Select(name =>
            {
                var button = new GameObject(name);
                type.GetField(name).SetValue(manager, button);
                return button;
            }).ToList();
            // One step lets each manager's start-up set its buttons from the flags.
            Host.Step();
            Assert.Equal(new[] { on, !on, !on, on }, buttons.Select(b => b.activeSelf));
        }
    }

    [Fact]
    public void TheAfterGameMenusButtonsTurnTheirFlagsAndADeathWithVibrateOffDoesNotVibrate()
    {
        PlayerPrefs.SetInt("Player Rubies", 5);
        var s = Playing();
        var menu = s.afterGameMenu.GetComponent<afterGameMenuManager>();
        var settings = s.menus.GetComponent<globalsHolder>();
        // With vibrate still on, the water kills the penguin and vibrates once within two frames.
        PenguinScene.Touch(s.water, s.peng);
        Frames(s, 2);
        Assert.Equal(1, Handheld.vibrations);

        // The toggles on the menus object's globalsHolder flip the static flags, and the
        // after-game menu's buttons follow within one frame.
        settings.ToggleAudioEffects();
        settings.ToggleVibrate();
        s.Frame();
        Assert.False(globalsHolder.playAudioEffects || globalsHolder.vibrate);
        Assert.True(menu.buttonAudioOff.activeSelf && menu.buttonVibrateOff.activeSelf);
        Assert.False(menu.buttonAudioOn.activeSelf || menu.buttonVibrateOn.activeSelf);

        // After SaveMe, with canDie forced on, a second water touch records "w" in killedBy. The
        // vibration count stays at 1 because vibrate is now off.
        s.main.SaveMe();
        s.main.canDie = true;
        PenguinScene.Touch(s.water, s.peng);
        Assert.Equal("w", s.main.killedBy);
        Assert.Equal(1, Handheld.vibrations);

        // Toggling again restores both flags and shows the On buttons.
        settings.ToggleAudioEffects();
        settings.ToggleVibrate();
        s.Frame();
        Assert.True(globalsHolder.playAudioEffects && globalsHolder.vibrate);
        Assert.True(menu.buttonAudioOn.activeSelf && menu.buttonVibrateOn.activeSelf);
    }

    [Fact]
    public void ButtonsIndicatorsAndSignsFollowTheGame()
    {
        var s = Started();
        // The panel is expected to pick up the ButtonsMovies object by its name. No Facebook
        // object is made, so that field stays null.
        var movies = new GameObject("ButtonsMovies");
        var panel = Make("PanelFree", typeof(PanelFreeButtonManagerJS)).GetComponent<PanelFreeButtonManagerJS>();
        var standard = Make("standard", typeof(pengPlayButton));
        standard.GetComponent<pengPlayButton>().nameThis = "penguin_Standard";
        // penguin_Other is marked unowned in Wallet.ownsPeng, so its button is hidden after one
        // step, while the penguin_Standard button stays shown.
        Wallet.ownsPeng["penguin_Other"] = false;
        var other = Make("other", typeof(pengPlayButton));
        other.GetComponent<pengPlayButton>().nameThis = "penguin_Other";
        // The indicator's first child follows cbVideoIsCached and is checked again on each step.
        var cached = Make("cached", typeof(ShowVideoCachedIndicator));
        new GameObject("indicator").transform.parent = cached.transform;
        globalsHolder.cbVideoIsCached = true;
        Host.Step();

        Assert.Same(movies, panel.movieButtons);
        Assert.Null(panel.facebookButtons);
        Assert.True(standard.activeSelf);
        Assert.False(other.activeSelf);
        Assert.True(cached.transform.GetChild(0).gameObject.activeSelf);
        globalsHolder.cbVideoIsCached = false;
        Host.Step();
        Assert.False(cached.transform.GetChild(0).gameObject.activeSelf);

        // submitRate is checked only through the line it writes to Debug.logs.
        Make("rating", typeof(Rating)).GetComponent<Rating>().submitRate(4);
        Assert.Contains("Submit rating: 4", Debug.logs);
        // Touching the high score indicator swaps its sprite to highScorePassed and plays its
        // sound once.
        PenguinScene.Touch(s.main.highScoreIndicator, s.peng);
        Assert.Equal("highScorePassed", s.main.highScoreIndicator.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, s.main.highScoreIndicator.GetComponent<AudioSource>().playCount);
    }

    [Fact]
    public void TheStoryboardFlagsResetsAndPlaysItsFrames()
    {
        // Within one step, ResetParameters sets Runs In Current Session back to 0 and
        // SBSceneScript sets firstSceneActivated.
        PlayerPrefs.SetInt("Runs In Current Session", 5);
        Make("storyboard", typeof(SBSceneScript), typeof(ResetParameters));
        var changer = Make("changer", typeof(SpriteRenderer), typeof(sprite_Changer)).GetComponent<sprite_Changer>();
        // Naming the four sprites lets the test read the current frame from the renderer's sprite
        // name.
        var frames = new[] { "one", "two", "three", "four" }.Select(n => new Sprite(n)).ToArray();
        (changer.first, changer.second, changer.third, changer.fourth) = (frames[0], frames[1], frames[2], frames[3]);
        changer.startMarker = new GameObject("start").transform;
        changer.endMarker = new GameObject("end").transform;
        changer.endMarker.position = new Vector3(0, 10, 0);
        changer.cam = new GameObject("cam");
        changer.Speed = 2;
        Host.Step();
        Assert.True(globalsHolder.firstSceneActivated);
        Assert.Equal(0, PlayerPrefs.GetInt("Runs In Current Session", -1));

        // SpriteChange starts the camera moving from the start marker toward the end marker at
        // height 10. With Speed 2 it is near height 2 after 50 steps.
        changer.SpriteChange();
        Host.Step(50);
        Assert.Equal(2, changer.cam.transform.position.y, 1);
        // Select is lazy, so these steps run only when Assert.Equal enumerates shown. Counted from
        // SpriteChange, frame one is read at step 145, two at 160, three at 210 and four at 260.
        var shown = new[] { 95, 15, 50, 50 }.Select(frames =>
        {
            Host.Step(frames);
            return changer.GetComponent<SpriteRenderer>().sprite.name;
        });
        Assert.Equal(new[] { "one", "two", "three", "four" }, shown);
        // By the end the camera sits exactly at the end marker's height.
        Assert.Equal(10, changer.cam.transform.position.y);
    }

    /// <summary>
    /// Builds a switch whose expiry year, month and day are zero-padded strings taken from the
    /// given date, with its screen hidden at first.
    /// </summary>
    static dateKillSwitch KillSwitch(DateTime expiry, bool active = true)
    {
        var go = Make("killSwitch", typeof(dateKillSwitch));
        var kill = go.GetComponent<dateKillSwitch>();
        (kill.active, kill.expireByYear, kill.expireByMonth, kill.expireByDay) = (active, expiry.ToString("yyyy"), expiry.ToString("MM"), expiry.ToString("dd"));
        kill.killSwitchScreen = new GameObject("killScreen");
        kill.killSwitchScreen.SetActive(false);
        return kill;
    }

    [Fact]
    public void PastItsDateTheKillSwitchShowsItsScreenAndQuitsFiveSecondsLater()
    {
        // With a date one day past, the screen shows on the first step. The quit comes after step
        // 249 and by step 252.
        var kill = KillSwitch(DateTime.Now.AddDays(-1));
        Host.Step();
        Assert.True(kill.killSwitchScreen.activeSelf);
        Host.Step(248);
        Assert.Equal(0, Application.quitCount);
        Host.Step(3);
        Assert.Equal(1, Application.quitCount);
    }

    [Fact]
    public void OnItsDateOrInactiveTheKillSwitchWaitsButEscapeQuits()
    {
        // An expiry of today does not trigger the switch, nor does an inactive one five years
        // past: 300 steps pass with no screen and no quit.
        var today = KillSwitch(DateTime.Now);
        var inactive = KillSwitch(DateTime.Now.AddYears(-5), false);
        Host.Step(300);
        Assert.False(today.killSwitchScreen.activeSelf || inactive.killSwitchScreen.activeSelf);
        Assert.Equal(0, Application.quitCount);

        // Escape quits through each of the two switches, so the count reaches 2.
        Input.down.Add("escape");
        Host.Step();
        Assert.Equal(2, Application.quitCount);
    }
}
