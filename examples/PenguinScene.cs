// The host's part for the scene "penguin_Standard" (build index 1): the objects, components and
// field values that the engine's scene would hold, made of GameObjects and the game's own scripts,
// with the level tables loaded from data/. The start (Program.cs) and the tests both build it.
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects, components and field values that the game's scripts expect, and
/// keeps references for the driver and the tests. The constructor makes them in one fixed order,
/// and Frame advances the game one step and then reports the wall contacts.
/// </summary>
public class PenguinScene
{
    public MainScript main;
    public GameObject sceneMaster, menus, afterGameMenu, peng, water, camera, wallsRoot, rocksRoot;
    public menusCanvasManager canvas;
    public Wallet wallet;
    public Text score, coins, rubies, highScore, saveMeCost;
    public SaveMeNotEnough notEnough;
    public LeaderboardStandIn leaderboard;
    public AdsStandIn ads;

    public static string Data(string file)
    {
        var dir = new DirectoryInfo(System.AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "data", file))) dir = dir.Parent;
        return File.ReadAllText(Path.Combine(dir.FullName, "data", file));
    }

    static GameObject Make(string name, Vector3 position, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Each sound gets its own child of the given parent, so every sound field of main is a
    /// separate AudioSource with its own playCount, which Program reads for the quake sound.
    /// </summary>
    static AudioSource Sound(string name, GameObject parent) => Make(name, Vector3.zero, parent).AddComponent<AudioSource>();

    static T Label<T>(string name, GameObject parent) where T : MonoBehaviour
    {
        var go = Make(name, Vector3.zero, parent);
        go.AddComponent<Text>();
        // The Text is added before the label script, so both sit on one object; the constructor
        // takes the Text back to read what the script writes into it.
        go.AddComponent<T>();
        return go.GetComponent<T>();
    }

    // An inactive pickup template: a glint child, a collider, a sprite and a sound.
    static GameObject Pickup<T>(string name) where T : MonoBehaviour
    {
        var go = Make(name, new Vector3(0, -50, 1));
        // Made first, so the glint is child 0, which JetpackPickup.Start takes as its glint; it
        // starts hidden.
        Make("glint", Vector3.zero, go).SetActive(false);
        go.AddComponent<SphereCollider>();
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<AudioSource>();
        go.AddComponent<T>();
        go.SetActive(false);
        return go;
    }

    public PenguinScene(string sceneName = "penguin_Standard")
    {
        Host.Load(sceneName, 1);

        // Named SceneMaster because JetpackPickup and menusCanvasManager find it with
        // GameObject.Find("SceneMaster"); its y of -6 is the line that Frame uses for walls
        // reaching its trigger.
        sceneMaster = Make("SceneMaster", new Vector3(0, -6, 1));
        sceneMaster.AddComponent<BoxCollider>();
        main = sceneMaster.AddComponent<MainScript>();
        leaderboard = sceneMaster.AddComponent<LeaderboardStandIn>();

        menus = Make("MenusCanvas", Vector3.zero);
        canvas = menus.AddComponent<menusCanvasManager>();
        menus.AddComponent<globalsHolder>();
        canvas.avalancheWarning = Make("AvalancheWarning", Vector3.zero, menus);
        canvas.boomFlash = Make("BoomFlash", Vector3.zero, menus);
        // Both warnings start hidden; menusCanvasManager.ShowFor shows one and hides it again
        // after its time.
        canvas.avalancheWarning.SetActive(false);
        canvas.boomFlash.SetActive(false);
        // One object is stored both here and in canvas.afterGameMenu, so DisplayAfterGameMenuIn
        // activates the same menu that Program reads.
        afterGameMenu = canvas.afterGameMenu = Make("AfterGameMenu", Vector3.zero, menus);
        var after = afterGameMenu.AddComponent<afterGameMenuManager>();
        after.buttonAudioOn = Make("ButtonAudioOn", Vector3.zero, afterGameMenu);
        after.buttonAudioOff = Make("ButtonAudioOff", Vector3.zero, afterGameMenu);
        after.buttonVibrateOn = Make("ButtonVibrateOn", Vector3.zero, afterGameMenu);
        after.buttonVibrateOff = Make("ButtonVibrateOff", Vector3.zero, afterGameMenu);
        afterGameMenu.SetActive(false);
        // Label returns the script component; GetComponent on it gives the Text beside it, whose
        // text Program prints as the score label.
        score = Label<setScore>("Score", menus).GetComponent<Text>();
        coins = Label<setCredits>("Coins", menus).GetComponent<Text>();
        rubies = Label<setRubies>("Rubies", menus).GetComponent<Text>();
        highScore = Label<setHighScore>("HighScore", menus).GetComponent<Text>();
        saveMeCost = Label<setSaveMeCost>("SaveMeCost", menus).GetComponent<Text>();
        var notEnoughPanel = Make("SaveMeNotEnough", Vector3.zero, menus);
        notEnoughPanel.AddComponent<CanvasGroup>();
        notEnough = notEnoughPanel.AddComponent<SaveMeNotEnough>();
        notEnough.buttonFree = Make("ButtonFree", Vector3.zero, notEnoughPanel);
        notEnough.panelFree = Make("PanelFree", Vector3.zero, notEnoughPanel);
        notEnough.panelFree.SetActive(false);

        var walletObj = Make("Wallet", Vector3.zero);
        walletObj.tag = "Wallet";
        wallet = walletObj.AddComponent<Wallet>();

        camera = Make("Pengwin Camera", new Vector3(0, 3, -10));
        // The MainCamera tag is what Camera.main looks up, so code asking for the main camera gets
        // this object.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<shake>();

        // The name PeniguinMaster must stay spelled this way: JetpackPickup reacts only to a
        // collider whose object has exactly this name.
        peng = main.peng = Make("PeniguinMaster", new Vector3(0, 2, 1));
        peng.AddComponent<BoxCollider>().size = new Vector3(0.8f, 1.2f, 0.8f);
        // The flags combine to 8 + 16 + 32 + 64 = 120: the body may move only in x and y, with no
        // rotation.
        peng.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        main.liveEyes = Make("liveEyes", peng.transform.position, peng);
        main.deadEyes = Make("deadEyes", peng.transform.position, peng);
        main.forceField = Make("forceField", peng.transform.position, peng);
        main.forceField.AddComponent<Animator>();
        main.jetpackObj = Make("jetpack", peng.transform.position, peng);
        main.jetpackSparkSprite = Make("jetpackSpark", peng.transform.position, peng);
        main.jetpackFlameSprite = Make("jetpackFlame", peng.transform.position, peng);
        main.jetpackPUSprite = Make("jetpackPUSprite", peng.transform.position, peng);
        foreach (var sprite in new[] { main.jetpackSparkSprite, main.jetpackFlameSprite, main.jetpackPUSprite }) sprite.SetActive(false);
        // Respawn shares the penguin's start point but is not its child, so it stays put when the
        // penguin moves.
        main.respawn = Make("respawn", new Vector3(0, 2, 1));

        // The water sits at y -8, below SceneMaster; its waterKillerObj gets the penguin's contact
        // when Program calls Touch(water, peng).
        water = main.waterBody = Make("water", new Vector3(0, -8, 1));
        water.AddComponent<BoxCollider>();
        water.AddComponent<waterKillerObj>();
        main.ceilingCollider = Make("ceiling", new Vector3(0, 14, 1)).AddComponent<BoxCollider>();
        main.deathSprite = Make("deathSprite", Vector3.zero);
        main.splashSprite = Make("splashSprite", Vector3.zero);
        main.splashSprite.SetActive(false);

        var audio = Make("Audio", Vector3.zero);
        main.quakeSound = Sound("quake", audio);
        main.dieSound = Sound("die", audio);
        main.shieldSound = Sound("shield", audio);
        main.drownSound = Sound("drown", audio);
        main.spikwallSound = Sound("spikwall", audio);
        main.musicSound = Sound("music", audio);
        main.ScoreSound = Sound("score", audio);

        // Three sides (mid, right, left); right and left hold wall types 0 to 7, one part each.
        wallsRoot = main.wallsRoot = Make("wallsRoot", Vector3.zero);
        var mid = Make("mid", Vector3.zero, wallsRoot);
        // The mid side has a single holder named 0 with one midwall part, offset 1.7 in x.
        Make("midwall", new Vector3(1.7f, 0, 1.3f), Make("0", Vector3.zero, mid)).AddComponent<BoxCollider>();
        foreach (var side in new[] { "right", "left" })
        {
            var sideObj = Make(side, Vector3.zero, wallsRoot);
            for (int type = 0; type < 8; type++)
            {
                // Type 5 is named spikwall and type 7 knobwall, the rest wall plus the number, so
                // type 3 gives wall3; Program finds hazard walls by these name prefixes.
                string name = type == 5 ? "spikwall" : type == 7 ? "knobwall" : "wall" + type;
                // Each part sits under a holder named by its type digit, so the path is
                // side/type/part, such as right/5/spikwall.
                var part = Make(name, Vector3.zero, Make("" + type, Vector3.zero, sideObj));
                part.AddComponent<BoxCollider>();
                // The hazard: a child named as DEATH reads it, with its own collider.
                if (type == 5 || type == 7) Make(name, Vector3.zero, part).AddComponent<BoxCollider>().gameObject.AddComponent<killerObj>();
            }
        }

        rocksRoot = main.rocksRoot = Make("rocksRoot", new Vector3(0, -40, 0));
        for (int i = 0; i < 3; i++)
        {
            // Three rocks at x 0, 1 and 2, y -40, with colliders off and no gravity; Program later
            // checks that gravity is on after a quake.
            var rock = Make("rock" + i, new Vector3(i, -40, 0), rocksRoot);
            rock.AddComponent<SphereCollider>().enabled = false;
            rock.AddComponent<Rigidbody>().useGravity = false;
            rock.AddComponent<AudioSource>();
            rock.AddComponent<AudioSource>();
            rock.AddComponent<rockSound>();
        }

        main.pointObject = Pickup<PointObject>("miniCoin");
        main.rubyObject = Pickup<Ruby>("Ruby");
        // Program prints the play count of the ruby's AudioSource after a ruby is touched, to show
        // that RubyPlayAudio played it.
        main.rubyObject.AddComponent<RubyPlayAudio>();
        main.shieldObject = Pickup<Shield>("Shield");
        main.jetpackPUObj = Pickup<JetpackPickup>("JetpackPickup");

        main.scoreSign = Make("scoreSign", new Vector3(-1, 0, 2));
        main.scoreSign.AddComponent<MeshRenderer>();
        main.scoreSign.AddComponent<TextMesh>();
        main.scoreSpriteSign = Make("scoreSpriteSign", new Vector3(0, 0, 2));
        main.scoreSpriteSign.AddComponent<BoxCollider>();
        main.scoreSpriteSign.AddComponent<SpriteRenderer>();
        main.scoreSpriteSign.AddComponent<AudioSource>();
        main.scoreSpriteSign.AddComponent<changeSpriteColorOnTouch>();
        // The three sprites pair by index with the positions on the next line: tapToClimb at 2,
        // catchFish at 6, avoidSpikes at 10.
        main.tuturialSpriteSigns = new[] { new Sprite("tapToClimb"), new Sprite("catchFish"), new Sprite("avoidSpikes") };
        main.tuturialSpriteSignPos = new[] { 2, 6, 10 };
        Make("Tutorial", Vector3.zero).AddComponent<tutorial>();

        main.highScoreIndicator = Make("highScoreIndicator", new Vector3(0, 0, 1.5f));
        main.highScoreIndicator.AddComponent<BoxCollider>();
        main.highScoreIndicator.AddComponent<SpriteRenderer>();
        main.highScoreIndicator.AddComponent<AudioSource>();
        main.highScoreIndicator.AddComponent<highScoreChangeSprite>().secondSprite = new Sprite("highScorePassed");

        main.analyticsObj = Make("analyticsObj", Vector3.zero);
        main.analyticsObj.AddComponent<analyticsSend>();
        main.CBObj = Make("CBObj", Vector3.zero);
        ads = main.CBObj.AddComponent<AdsStandIn>();

        // Both tables are read from the data folder as text; Program tells which one is in use by
        // comparing myTextFile with tutTextFile.
        main.myTextFile = new TextAsset(Data("levels.txt"));
        main.tutTextFile = new TextAsset(Data("tutorial.txt"));
        main.startSpeed = 1;
    }

    /// <summary>The host's contact: delivers OnTriggerEnter with the other object's collider.</summary>
    public static void Touch(GameObject target, GameObject other)
    {
        // Sends OnTriggerEnter to target with other's collider, the call the engine would make on
        // contact; a box or a sphere collider both match Collider.
        target.SendMessage("OnTriggerEnter", other.GetComponent(typeof(Collider)));
    }

    /// <summary>One frame, then the host's contacts of the walls that reached SceneMaster's trigger.</summary>
    public int Frame()
    {
        Host.Step();
        int reached = 0;
        // Loops over a copy because the trigger handler can change onScreenWallPart during the
        // sends; null entries are skipped.
        foreach (var wall in main.onScreenWallPart.ToArray())
            if (wall != null && wall.transform.position.y <= sceneMaster.transform.position.y)
            {
                Touch(sceneMaster, wall);
                reached++;
            }
        return reached;
    }
}
