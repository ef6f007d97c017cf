/// <summary>
/// Rocks this object about its local Y axis. Each frame it turns by PingPong(time, 3) minus 1.5, an
/// angle that sweeps between -1.5 and 1.5 degrees.
/// </summary>
[System.Serializable]
public class rotateYrestricted : UnityEngine.MonoBehaviour {
    private float mag = 3;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.Rotate(UnityEngine.Vector3.up, UnityEngine.Mathf.PingPong(UnityEngine.Time.time, mag) - mag / 2);
    }

    public virtual void Main()
    {
    }
}
