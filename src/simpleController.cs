/// <summary>
/// Pushes this object's Rigidbody with the arrow keys each frame. Up adds an upward force of 2, and
/// Left and Right add forces of 2 along world X. Holding several keys applies each of their forces
/// in the same frame.
/// </summary>
[System.Serializable]
public class simpleController : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject controllTarget;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.UpArrow))
        {
            // Force is added once per rendered frame, so the total push over a second grows with
            // the frame rate.
            GetComponent<UnityEngine.Rigidbody>().AddForce(UnityEngine.Vector3.up * 2);
        }
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow))
        {
            GetComponent<UnityEngine.Rigidbody>().AddForce(UnityEngine.Vector3.right * -2);
        }
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow))
        {
            GetComponent<UnityEngine.Rigidbody>().AddForce(UnityEngine.Vector3.right * 2);
        }
    }

    public virtual void Main()
    {
    }
}
