[System.Serializable]
public class putInLayerName : UnityEngine.MonoBehaviour {
    public string layerName;

    public UnityEngine.Component[] renderers;

    public virtual void Start()
    {
        renderers = ((UnityEngine.Component)this).GetComponentsInChildren(typeof(UnityEngine.Renderer));
        UnityEngine.Renderer r;
        int i = 0;
        UnityEngine.Component[] array = renderers;
        int length = ((System.Array)array).Length;
        while (i < length)
        {
            r = (UnityEngine.Renderer)array[i];
            r.sortingLayerName = layerName;
            i++;
        }
    }

    public virtual void Main()
    {
    }
}
