[System.Serializable]
public class rotateZ : UnityEngine.MonoBehaviour {
    public float speed = 1;

    public virtual void Update()
    {
        // speed scales a base of 50 degrees per second about local z.
        transform.Rotate(UnityEngine.Vector3.forward, UnityEngine.Time.deltaTime * 50 * speed);
    }

    public virtual void Main()
    {
    }
}
