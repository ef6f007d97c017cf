/*
 * Scrolls this object's main texture downward in V at a rate tied to MainScript.mySpeed, which is
 * read each frame from the SceneMaster object.
 */
using Boo.Lang.Runtime;
[System.Serializable]
public class textureOffset : UnityEngine.MonoBehaviour {
    private UnityEngine.GameObject SceneMaster;

    private MainScript SceneMasterScript;

    private UnityEngine.Renderer rend;

    private float offset;

    public virtual void Start()
    {
        rend = GetComponent<UnityEngine.Renderer>();
        SceneMaster = UnityEngine.GameObject.Find("SceneMaster");
        SceneMasterScript = (MainScript)SceneMaster.GetComponent(typeof(MainScript));
    }

    public virtual void Update()
    {
        // The offset keeps growing in magnitude; at a mySpeed of 60 it falls by 1 per second, one
        // full texture repeat.
        offset -= UnityEngine.Time.deltaTime * SceneMasterScript.mySpeed / 60;
        rend.material.mainTextureOffset = new UnityEngine.Vector2(0, offset);
    }

    public virtual void Main()
    {
    }
}
