/*
 * Shows, in this object's UI Text each frame, the MainScript costs entry for the current
 * saveMeCount, followed by a [ character.
 */
using Boo.Lang.Runtime;
[System.Serializable]
public class setSaveMeCost : UnityEngine.MonoBehaviour {
    private UnityEngine.GameObject SceneMaster;

    private MainScript SceneMasterScript;

    public virtual void Start()
    {
        SceneMaster = UnityEngine.GameObject.Find("SceneMaster");
        SceneMasterScript = (MainScript)SceneMaster.GetComponent(typeof(MainScript));
    }

    /// <summary>
    /// saveMeCount indexes costs directly, so it has to stay below the length of costs.
    /// </summary>
    public virtual void Update()
    {
        ((UnityEngine.UI.Text)GetComponent(typeof(UnityEngine.UI.Text))).text = RuntimeServices.op_Addition(SceneMasterScript.costs[SceneMasterScript.saveMeCount], "[");
    }

    public virtual void Main()
    {
    }
}
