/// <summary>
/// Spins this object about its local Y axis at 50 times speed degrees per second.
/// </summary>
[System.Serializable]
public class rotateY : UnityEngine.MonoBehaviour {
    public float speed = 1;

    public virtual void Update()
    {
        transform.Rotate(UnityEngine.Vector3.up, UnityEngine.Time.deltaTime * 50 * speed);
    }

    public virtual void Main()
    {
    }
}
