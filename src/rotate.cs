/// <summary>
/// Spins this object about its local X axis at 4 degrees per second, whatever the frame rate.
/// </summary>
[System.Serializable]
public class rotate : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject obj;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.Rotate(UnityEngine.Time.deltaTime * 4, 0, 0);
    }

    public virtual void Main()
    {
    }
}
