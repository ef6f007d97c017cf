/// <summary>
/// Spins this object about its local X axis at roatationSpeed degrees per second, 50 by default.
/// </summary>
[System.Serializable]
public class rotateX : UnityEngine.MonoBehaviour {
    public float roatationSpeed = 50;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.Rotate(UnityEngine.Vector3.right, UnityEngine.Time.deltaTime * roatationSpeed);
    }

    public virtual void Main()
    {
    }
}
