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
            ((UnityEngine.Component)this).GetComponent<UnityEngine.Rigidbody>().AddForce(UnityEngine.Vector3.up * (float)2);
        }
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow))
        {
            ((UnityEngine.Component)this).GetComponent<UnityEngine.Rigidbody>().AddForce(UnityEngine.Vector3.right * (float)(-2));
        }
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow))
        {
            ((UnityEngine.Component)this).GetComponent<UnityEngine.Rigidbody>().AddForce(UnityEngine.Vector3.right * (float)2);
        }
    }

    public virtual void Main()
    {
    }
}
