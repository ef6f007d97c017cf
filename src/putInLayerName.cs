[System.Serializable]
public class putInLayerName : UnityEngine.MonoBehaviour {
    public string layerName;

    public UnityEngine.Component[] renderers;

    public virtual void Start()
    {
        renderers = GetComponentsInChildren(typeof(UnityEngine.Renderer));
        UnityEngine.Renderer r;
        int i = 0;
        UnityEngine.Component[] array = renderers;
        int length = array.Length;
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
