// The start: plays the scene "penguin_Standard" on the engine stand-in, as a first start and a
// second one, and prints what the game's own code shows. This file does the host's part only:
// frames, touches, contacts (OnTriggerEnter with the other collider) and button presses.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives two starts of the scene by hand: it steps frames, holds a touch, touches pickups and
/// hazards when they come near, and prints what the game's labels and fields show at each point.
/// </summary>
static class Program
{
    static PenguinScene scene;
    /// <summary>
    /// Reads through scene, so after the second start it points to the new scene's MainScript.
    /// </summary>
    static MainScript main => scene.main;

    static void Say(string line) { Console.WriteLine(line); }

    /// <summary>
    /// Running total of wall parts that reached SceneMaster's trigger, summed from Frame's results;
    /// reset before the second start.
    /// </summary>
    static int removed;

    static void Labels(string when)
    {
        Say($"{when}: rows {main.counter}, wall parts removed {removed}, score label {scene.score.text}, coins label {scene.coins.text}, rubies label {scene.rubies.text}, save-me cost label {scene.saveMeCost.text}, alive {globalsHolder.alive}, moving {globalsHolder.moving}");
    }

    // A pickup clone of type T that came down to the penguin.
    static GameObject Arrived<T>() where T : Component =>
        main.movingObjects.FirstOrDefault(g => g != null && g.activeSelf && g.GetComponent<T>() != null && g.transform.position.y <= scene.peng.transform.position.y + 1);

    // The hazard (the killerObj child) of a wall that has been on screen for a while (its killerObj has started).
    static GameObject HazardWall(params string[] names) =>
        main.onScreenWallPart.FirstOrDefault(g => g != null && names.Any(g.name.StartsWith) && g.transform.position.y < 25)?.transform.GetChild(0).gameObject;

    /// <summary>
    /// Steps n frames and adds each frame's count of removed wall parts to the total.
    /// </summary>
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) removed += scene.Frame();
    }

    static void Main()
    {
        // A fixed seed makes UnityEngine.Random draw the same values on each run, so the printed
        // frames and wall types repeat.
        UnityEngine.Random.InitState(6);
        // Saved before the scene is made, so a read of Player Rubies, such as
        // Wallet.GetPlayerPrefs, gets 7 rather than 0.
        PlayerPrefs.SetInt("Player Rubies", 7);

        Say("== First start of penguin_Standard: 7 rubies saved, tutorial not done");
        scene = new PenguinScene();
        scene.Frame();
        // Prints level 0's weights, memProbTable[w, 0] for w from 0 to 7, next to the wall types
        // picked into currProbTable.
        Say($"level table: {(main.myTextFile == main.tutTextFile ? "tutorial" : "levels")}; level 0 weights {string.Join(",", Enumerable.Range(0, 8).Select(w => main.memProbTable[w, 0]))} give wall types {string.Join("", main.currProbTable)}");
        Say($"rows built {main.counter}, wall parts on screen {main.onScreenWallPart.Count}, signs {main.movingObjects.Count(g => g.GetComponent<TextMesh>() != null)} from '{main.movingObjects.First(g => g.GetComponent<TextMesh>() != null).GetComponent<TextMesh>().text}', tutorial signs at {string.Join(", ", main.movingObjects.Where(g => g.GetComponent<changeSpriteColorOnTouch>() != null).Select(g => g.GetComponent<SpriteRenderer>().sprite.name + " y " + g.transform.position.y))}");
        Say($"high-score indicator shown {main.highScoreIndicator.activeSelf}, wallet {scene.wallet.coins} coins {scene.wallet.rubies} rubies, ad cache requests {scene.ads.cacheRequests}");
        Labels("before Play");

        Say("== Play, then frames with a touch held");
        // Play shows the penguin and sets alive and moving; touchCount stays 1 for every later
        // frame, which counts as a held touch.
        scene.canvas.Play();
        Input.touchCount = 1;
        bool fish = false, ruby = false, shield = false, jetpack = false, tutorialDone = false;
        int shieldUntil = 0, jetpackUntil = 0, frame = 0, quakes = 0;
        var passed = new System.Collections.Generic.HashSet<GameObject>();
        // The run goes on until each pickup has been touched once, at least one quake has been
        // seen, both protection windows have ended, the jetpack is gone and canDie is true again.
        while (!(fish && ruby && shield && jetpack && quakes > 0 && shieldUntil == 0 && jetpackUntil == 0 && !globalsHolder.hasJetPack && main.canDie))
        {
            int reached = scene.Frame();
            frame++;
            // Only the first reports are printed, while fewer than three parts have been removed.
            if (reached > 0 && removed < 3) Say($"frame {frame}: {main.onScreenWallPart.Count} wall parts on screen after {reached} reached SceneMaster's trigger and were removed; rows {main.counter}");
            // Added here because this loop calls Frame directly rather than through Frames.
            removed += reached;
            // passed makes each sign print once, on the first frame that it is below the penguin.
            foreach (var sign in main.movingObjects.Where(g => g != null && g.GetComponent<TextMesh>() != null && !passed.Contains(g) && g.transform.position.y < scene.peng.transform.position.y).ToList())
            {
                passed.Add(sign);
                Say($"frame {frame}: sign '{sign.GetComponent<TextMesh>().text}' passes the penguin; score label {scene.score.text}");
            }
            if (!tutorialDone && globalsHolder.tutorialIsDone)
            {
                tutorialDone = true;
                Say($"frame {frame}: the last tutorial sign is reached; tutorial saved as done: {PlayerPrefs.GetInt("Tutorial Is Done")}");
            }
            // A quake is noticed by a rise in the quake sound's playCount; the next 26 frames then
            // run at once before the rocks are printed.
            if (main.quakeSound.playCount > quakes)
            {
                quakes = main.quakeSound.playCount;
                Say($"frame {frame}: row {main.counter} built: avalanche warning shown {scene.canvas.avalancheWarning.activeSelf}, camera shake {scene.camera.GetComponent<shake>().shake_intensity}, vibrations {Handheld.vibrations}");
                Frames(26);
                frame += 26;
                Say($"frame {frame}: rocks dropped to {string.Join(" ", main.rocks.Select(r => r.transform.position))}, gravity on {main.rocks.All(r => r.GetComponent<Rigidbody>().useGravity)}, camera at y {scene.camera.transform.position.y:F2}");
            }
            // got is assigned inside each test, so a pickup is touched only once one has come down
            // to the penguin.
            GameObject got;
            if (!fish && (got = Arrived<PointObject>()) != null)
            {
                PenguinScene.Touch(got, scene.peng);
                Frames(1); frame++;
                fish = true;
                Labels($"frame {frame}: a fish touched");
            }
            if (!ruby && (got = Arrived<Ruby>()) != null)
            {
                PenguinScene.Touch(got, scene.peng);
                Frames(1); frame++;
                ruby = true;
                Labels($"frame {frame}: a ruby touched (RubyPlayAudio played {got.GetComponent<AudioSource>().playCount})");
            }
            if (!shield && (got = Arrived<Shield>()) != null)
            {
                PenguinScene.Touch(got, scene.peng);
                shield = true;
                // The shield is treated as lasting 190 frames from the touch and the jetpack 200;
                // during those windows a hazard wall is touched on purpose.
                shieldUntil = frame + 190;
                Say($"frame {frame}: a shield touched: force field on {main.forceField.activeSelf}, canDie {main.canDie}");
            }
            if (!jetpack && (got = Arrived<JetpackPickup>()) != null)
            {
                PenguinScene.Touch(got, scene.peng);
                jetpack = true;
                jetpackUntil = frame + 200;
                Say($"frame {frame}: a jetpack touched: hasJetPack {globalsHolder.hasJetPack}, jetpack shown {main.jetpackObj.activeSelf}");
            }
            // Touches one hazard child per window, then clears both windows so that no second
            // hazard is touched.
            if ((shieldUntil > 0 || jetpackUntil > 0) && (got = HazardWall("spikwall", "knobwall")) != null)
            {
                PenguinScene.Touch(got, scene.peng);
                Say($"frame {frame}: spike wall {got.name} touched while {(shieldUntil > 0 ? "shielded" : "on the jetpack")}: alive {globalsHolder.alive}");
                shieldUntil = jetpackUntil = 0;
            }
            // A window ends once frame passes its last frame; 0 means no window is open.
            if (frame > shieldUntil) shieldUntil = 0;
            if (frame > jetpackUntil) jetpackUntil = 0;
            // Stops the run with an error if the pickups have not all come within 20000 frames.
            if (frame > 20000) throw new InvalidOperationException("the run did not bring every pickup");
        }
        Labels($"frame {frame}");

        Say("== The water catches the penguin");
        // The water gets the penguin's contact, then 125 frames pass before the results of the
        // death are printed.
        PenguinScene.Touch(scene.water, scene.peng);
        Frames(125);
        Say($"killedBy {main.killedBy}, splash shown {main.splashSprite.activeSelf}, dead eyes {main.deadEyes.activeSelf}, after-game menu shown {scene.afterGameMenu.activeSelf}, music playing {main.musicSound.isPlaying}");
        Say($"saved: Player High Score {PlayerPrefs.GetInt("Player High Score")}, Player Coins {PlayerPrefs.GetInt("Player Coins")}, Times Played {PlayerPrefs.GetInt("Times Played")}, Accumulated Distance {PlayerPrefs.GetInt("Accumulated Distance")}; leaderboard got {scene.leaderboard.lastPosted}; high score label {scene.highScore.text}");
        Labels("after death");

        Say("== SaveMe");
        main.SaveMe();
        Say($"revived at {scene.peng.transform.position}, force field on {main.forceField.activeSelf}");
        Frames(250);
        Labels("after SaveMe and 250 frames");
        GameObject spike;
        while ((spike = HazardWall("spikwall")) == null) Frames(1);
        PenguinScene.Touch(spike, scene.peng);
        Frames(5);
        Say($"spike wall {spike.name} touched: killedBy {main.killedBy}, spike sound played {main.spikwallSound.playCount}, alive {globalsHolder.alive}");
        Say("== SaveMe with too few rubies");
        main.SaveMe();
        Frames(5);
        Labels("after SaveMe");

        Say("== Second start of penguin_Standard");
        // removed is reset, but globalsHolder's static fields are not reset by a new PenguinScene,
        // and what PlayerPrefs saved in the first run is read again here.
        removed = 0;
        scene = new PenguinScene();
        scene.Frame();
        // Prints which table the second start picked and how many tutorial signs it made, to
        // compare with the first start.
        Say($"level table: {(main.myTextFile == main.tutTextFile ? "tutorial" : "levels")}; tutorial signs {main.movingObjects.Count(g => g.GetComponent<changeSpriteColorOnTouch>() != null)}; high score label {scene.highScore.text}; indicator shown {main.highScoreIndicator.activeSelf} at y {main.highScoreIndicator.transform.position.y}");
        Labels("second start");
    }
}
