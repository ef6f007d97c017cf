/*
 * Checks the smaller scenery, hazard, utility and prototype scripts. Most tests use bare objects
 * made with Make or Add and advance them with Host.Step; only the parallax test uses a playing
 * scene. Triggers and collisions are simulated with PenguinScene.Touch or by sending the message
 * by name. Near compares vectors within 0.01, so expected rotations can be written to three
 * decimals.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : Fresh
{
    /// <summary>
    /// Makes an object holding just the one component and returns that component.
    /// </summary>
    static T Add<T>(string name = "scenery") where T : Component => Make(name, typeof(T)).GetComponent<T>();

    /// <summary>
    /// Fails when the vectors lie 0.01 or more apart, and reports the actual vector.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, actual.ToString());

    [Fact]
    public void ParallaxWallsAndTexturesScrollWithTheRun()
    {
        var s = Playing();
        // Both parallax components go on one object with one child segment. After a frame the
        // segment is hidden and three walls stand at heights 0, 20 and 40.
        var parallax = Make("parallax", typeof(paralaxWallMotion_v2_0), typeof(paralaxWallMotion));
        new GameObject("segment").transform.parent = parallax.transform;
        var texture = Make("texture", typeof(MeshRenderer), typeof(textureOffset));
        s.Frame();
        var walls = parallax.GetComponent<paralaxWallMotion_v2_0>().paralaxWalls;
        Assert.False(parallax.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(new[] { 0f, 20, 40 }, walls.Select(w => Mathf.Round(w.transform.position.y)));

        // After 100 frames the first wall is between -5 and -2 and the texture offset is below
        // -0.05. After 500 frames no wall is below -20 and the top one is at least 20 above the
        // camera, so the walls stay in that band rather than scrolling on.
        for (int i = 0; i < 100; i++) s.Frame();
        Assert.InRange(walls[0].transform.position.y, -5f, -2f);
        Assert.True(texture.GetComponent<MeshRenderer>().material.mainTextureOffset.y < -0.05f);
        for (int i = 0; i < 400; i++) s.Frame();
        Assert.All(walls, w => Assert.True(w.transform.position.y >= -20));
        Assert.True(walls.Last().transform.position.y >= s.camera.transform.position.y + 20);
    }

    [Fact]
    public void HazardsReactToThePenguin()
    {
        var peng = Make("PeniguinMaster", typeof(BoxCollider), typeof(Rigidbody));
        peng.transform.position = new Vector3(0.5f, 0, 0);
        var wind = Make("wind", typeof(SphereCollider), typeof(AudioSource), typeof(WindPush));
        wind.GetComponent<SphereCollider>().radius = 2;
        // The seal needs a Zzzz_paticles child with particles and a skinned mesh child. On start
        // it plays the particles once and loops its sleep animation.
        var seal = Make("seal", typeof(Animation), typeof(AudioSource), typeof(SealAnim));
        var zzz = Make("Zzzz_paticles", typeof(ParticleSystem));
        zzz.transform.parent = seal.transform;
        Make("mesh", typeof(SkinnedMeshRenderer)).transform.parent = seal.transform;
        // The spikes' spikesAnim_01 child starts hidden and shows once the spikes are touched.
        var spikes = Make("spikes", typeof(SpikesAnim));
        new GameObject("spikesAnim_01").transform.parent = spikes.transform;
        Host.Step();
        Assert.Equal(1, zzz.GetComponent<ParticleSystem>().playCount);
        Assert.Equal(WrapMode.Loop, seal.GetComponent<Animation>()["sleep"].wrapMode);
        Assert.True(seal.GetComponent<Animation>().IsPlaying("sleep"));
        Assert.False(spikes.transform.GetChild(0).gameObject.activeSelf);

        // After one touch each, plus one OnTriggerStay to the wind, the wind sets velocity x to
        // 0.45 times fixedDeltaTime and plays once. The seal hides its particles, plays
        // biteAndSleep and its sound, and the spikes show their child.
        foreach (var hazard in new[] { wind, seal, spikes }) PenguinScene.Touch(hazard, peng);
        wind.SendMessage("OnTriggerStay", peng.GetComponent<BoxCollider>());
        Host.Step();

        Assert.Equal(0.45f * Time.fixedDeltaTime, peng.GetComponent<Rigidbody>().velocity.x, 4);
        Assert.Equal(1, wind.GetComponent<AudioSource>().playCount);
        Assert.False(zzz.activeSelf);
        Assert.True(seal.GetComponent<Animation>().IsPlaying("biteAndSleep"));
        Assert.Equal(1, seal.GetComponent<AudioSource>().playCount);
        Assert.True(spikes.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void WaterUpPushesInItsTimeWindowsAndTipsThePenguin()
    {
        var water = Make("waterUp", typeof(Rigidbody), typeof(waterUp));
        var peng = Make("PeniguinMaster", typeof(BoxCollider), typeof(Rigidbody));
        // The water's velocity is zero at step 99, upward by step 119 and zero on every axis by
        // step 319, so it pushes only inside that window.
        Host.Step(99);
        Assert.Equal(0, water.GetComponent<Rigidbody>().velocity.y);
        Host.Step(20);
        Assert.True(water.GetComponent<Rigidbody>().velocity.y > 0);
        Host.Step(200);
        Assert.Equal(Vector3.zero, water.GetComponent<Rigidbody>().velocity);

        // Touching the water gives the penguin an angular velocity of 0.2 about y and a downward
        // velocity.
        PenguinScene.Touch(water, peng);
        Assert.Equal(0.2f, peng.GetComponent<Rigidbody>().angularVelocity.y, 4);
        Assert.True(peng.GetComponent<Rigidbody>().velocity.y < 0);
    }

    [Fact]
    public void SpinnersFadersAndShakersMoveTheirObjects()
    {
        // Each spinner gets its own name so T can find it after all 50 steps.
        Add<rotateX>("x");
        Add<rotateY>("y");
        Add<rotateZ>("z");
        Add<rotate>("r");
        Add<rotateYrestricted>("yr");
        var look = Add<lookAt>("look");
        look.x = new GameObject("target").transform;
        look.x.position = new Vector3(5, 0, 0);
        var fade = Add<MeshRenderer>("fade");
        fade.gameObject.AddComponent<oscilateXparency>();
        var shaken = Add<shake>("shake");
        // The fader's alpha is under 0.05 after 5 steps and over 0.95 after 50.
        Host.Step(5);
        Assert.True(fade.material.color.a < 0.05f);
        // Shake(0.5) starts the shake. After 45 steps the intensity has decayed into 0.001..0.2,
        // and the object has left the origin.
        shaken.Shake(0.5f);
        Host.Step(45);

        Transform T(string n) => GameObject.Find(n).transform;
        // 0.766 and 0.643 are the sine and cosine of 50 degrees. So forward has turned 50 degrees
        // about X and about Y, up has turned 50 degrees about Z, and r's forward has turned about
        // 4 degrees about X.
        Near(new Vector3(0, -0.766f, 0.643f), T("x").forward);
        Near(new Vector3(0.766f, 0, 0.643f), T("y").forward);
        Near(new Vector3(-0.766f, 0.643f, 0), T("z").up);
        Near(new Vector3(0, -0.07f, 0.998f), T("r").forward);
        Assert.NotEqual(Vector3.forward, T("yr").forward);
        // lookAt points forward at the target at (5, 0, 0), which is Vector3.right.
        Near(Vector3.right, look.transform.forward);
        Assert.True(fade.material.color.a > 0.95f);
        Assert.InRange(shaken.shake_intensity, 0.001f, 0.2f);
        Assert.NotEqual(Vector3.zero, shaken.transform.position);
    }

    [Fact]
    public void LayersSoundsAndSpriteUtilities()
    {
        var layered = Make("layered", typeof(SpriteRenderer));
        Make("child", typeof(MeshRenderer)).transform.parent = layered.transform;
        // The layer name must reach the root's renderer and the child's renderer.
        layered.AddComponent<putInLayerName>().layerName = "Front";
        var sound = Add<AudioSource>("sound");
        // playOnce plays at start. Then five PlaySound calls and one collision bring the count to
        // 6.
        var ap = sound.gameObject.AddComponent<ap>();
        ap.playOnce = true;
        var utils = Add<SpriteUtils>();
        var gone = Add<SpriteUtils>();
        Add<StringClass>();
        Host.Step(2);

        Assert.All(layered.GetComponentsInChildren(typeof(Renderer)), r => Assert.Equal("Front", ((Renderer)r).sortingLayerName));
        Assert.Equal(1, sound.playCount);
        for (int i = 0; i < 5; i++) ap.PlaySound();
        sound.SendMessage("OnCollisionEnter", new Collision(layered));
        Assert.Equal(6, sound.playCount);
        // SetInactive hides the object, and DistroyThisIn(0.1) has the other destroyed within 6
        // steps.
        utils.SetInactive();
        gone.DistroyThisIn(0.1f);
        Host.Step(6);
        Assert.False(utils.gameObject.activeSelf);
        Assert.True(gone == null);
        // StringClass is checked only through the Substring signature it writes to the log.
        Assert.Contains("System.String Substring (System.Int32, System.Int32)", Debug.logs);
    }

    [Fact]
    public void RunnerPrototypeSpawnsChainsAndMovesWalls()
    {
        // The spawner, left object and anchor are given their tags. The wall template is inactive
        // and is cloned as RT_NewIns when A is pressed.
        var spawner = Make("spawner", typeof(RTspawner), typeof(Animation), typeof(RTWingFlap), typeof(WallsOpen));
        spawner.tag = "RTspawner";
        var left = new GameObject("left") { tag = "LFspawner" };
        var anchor = new GameObject("anchor") { tag = "RT_enchor" };
        var wall = Make("RT_wall", typeof(BoxCollider), typeof(RTWallAutoDown), typeof(Set_RT_Parent));
        wall.SetActive(false);
        spawner.GetComponent<RTspawner>().RT_Obj = wall;
        Input.down.Add("A");
        Input.held.Add("down");
        Host.Step();

        // Single asserts exactly one RT_NewIns after the first step. Once it is activated by hand,
        // within 50 steps it is parented to the anchor and down at y -5, and, with down held, the
        // left object is at z 2.04.
        var first = Host.objects.Single(g => g.name == "RT_NewIns");
        first.SetActive(true);
        Host.Step(50);
        Assert.Equal("RT_wing_flap", spawner.GetComponent<Animation>().playing);
        Assert.Equal(anchor.transform, first.transform.parent);
        Assert.Equal(-5, first.transform.position.y, 1);
        Near(new Vector3(0, 0, 2.04f), left.transform.position);

        // The two touches together add one instance, giving two RT_NewIns.
        PenguinScene.Touch(spawner, first);
        PenguinScene.Touch(spawner, wall);
        Assert.Equal(2, Host.objects.Count(g => g.name == "RT_NewIns"));
    }

    [Fact]
    public void ChunkSpawnerRecyclesWallsAndArrowScriptsMove()
    {
        // Storage sits at y -100 and the top chunk at y 10. The passing chunk is tagged par and
        // marked onscreen.
        var storage = new GameObject("storage");
        storage.transform.position = new Vector3(0, -100, 0);
        var top = new GameObject("top") { tag = "TopChunk" };
        top.transform.position = new Vector3(0, 10, 0);
        var passing = Make("passing", typeof(BoxCollider), typeof(MoveWallsDown));
        passing.tag = "par";
        passing.GetComponent<MoveWallsDown>().Onscreen = true;
        var stored = Make("stored", typeof(MoveWallsDown));
        stored.transform.position = storage.transform.position;
        stored.SetActive(false);
        var spawn = Add<spawn>();
        (spawn.clones, spawn.storage) = (new[] { stored, passing }, storage);
        var arrows = Make("arrows", typeof(MovewithArrows), typeof(Rigidbody), typeof(simpleController));
        var turned = Add<RotateWalls>();
        var template = new GameObject("template");
        Add<simpleInstantiate>().obj = template.transform;
        Input.held.UnionWith(new[] { "up", "right" });
        Host.Step(50);

        // Touching the spawner with the passing chunk sends that chunk to storage and disables its
        // MoveWallsDown. The old top is retagged par, and the stored chunk becomes TopChunk at y
        // 14, then scrolls to 11 over 50 steps.
        PenguinScene.Touch(spawn.gameObject, passing);
        Assert.Equal(storage.transform.position, passing.transform.position);
        Assert.False(passing.GetComponent<MoveWallsDown>().enabled);
        Assert.Equal("par", top.tag);
        Assert.True(stored.activeSelf && stored.tag == "TopChunk");
        Assert.Equal(14, stored.transform.position.y);
        Host.Step(50);
        Assert.Equal(11, stored.transform.position.y, 2);

        // With up and right held for 50 steps, the object has moved to (4, 4, 0).
        Near(new Vector3(4, 4, 0), arrows.transform.position);
        // Up has turned 60 degrees about Z, since -0.866 and 0.5 are minus the sine and the cosine
        // of 60 degrees.
        Near(new Vector3(-0.866f, 0.5f, 0), turned.transform.up);
        // The expected y velocity is 100 * 2 * fixedDeltaTime.
        Assert.Equal(100 * 2 * Time.fixedDeltaTime, arrows.GetComponent<Rigidbody>().velocity.y, 3);
        // simpleInstantiate makes ten clones, 20 apart along x, from 0 to 180.
        Assert.Equal(new[] { 0f, 20, 40, 60, 80, 100, 120, 140, 160, 180 }, Host.objects.Where(g => g.name == "template(Clone)").Select(g => g.transform.position.x));
    }
}
