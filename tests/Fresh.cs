using UnityEngine;
using Xunit;

// The engine's and the game's state is process-wide: tests run one at a time, each from a cleared stand-in.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Fresh
{
    protected Fresh()
    {
        Host.Clear();
        Random.InitState(1);
        globalsHolder.alive = globalsHolder.vibrate = globalsHolder.playAudioEffects = true;
        globalsHolder.moving = globalsHolder.paused = globalsHolder.hasJetPack = globalsHolder.onair = false;
        globalsHolder.cbVideoIsCached = globalsHolder.firstSceneActivated = false;
        globalsHolder.accDistance = globalsHolder.timesPlayed = globalsHolder.RunsInCurrentSession = 0;
        globalsHolder.playerScore = 0;
    }

    // The penguin_Standard scene after its first frame; with the tutorial done unless said.
    protected static PenguinScene Started(string table = null, bool tutorialDone = true)
    {
        if (tutorialDone) PlayerPrefs.SetInt("Tutorial Is Done", 1);
        var s = new PenguinScene();
        if (table != null) s.main.myTextFile = new TextAsset(string.Join("\n", System.Linq.Enumerable.Repeat(table, 98)));
        s.Frame();
        return s;
    }

    // The scene with a run going.
    protected static PenguinScene Playing()
    {
        var s = Started();
        s.canvas.Play();
        s.Frame();
        return s;
    }

    protected static void Frames(PenguinScene s, int n)
    {
        for (int i = 0; i < n; i++) s.Frame();
    }

    protected static GameObject Make(string name, params System.Type[] components)
    {
        var go = new GameObject(name);
        foreach (var type in components) go.AddComponent(type);
        return go;
    }
}
