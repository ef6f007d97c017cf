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

    protected static GameObject Make(string name, params System.Type[] components)
    {
        var go = new GameObject(name);
        foreach (var type in components) go.AddComponent(type);
        return go;
    }
}
