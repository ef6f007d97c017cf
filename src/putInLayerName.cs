/// <summary>
/// At start, sets the sorting layer of every Renderer on this object and its children to layerName,
/// so they all draw in that layer.
/// </summary>
[System.Serializable]
public class putInLayerName : UnityEngine.MonoBehaviour {
    public string layerName;

    public UnityEngine.Component[] renderers;

    public virtual void Start()
    {
        renderers = GetComponentsInChildren(typeof(UnityEngine.Renderer));
        UnityEngine.Renderer r;
        int i = 0;
        while (i < renderers.Length)
        {
            r = (UnityEngine.Renderer)renderers[i];
            r.sortingLayerName = layerName;
            i++;
        }
    }

    public virtual void Main()
    {
    }
}
