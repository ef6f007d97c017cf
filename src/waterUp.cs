[System.Serializable]
public class waterUp : UnityEngine.MonoBehaviour {
    public UnityEngine.Vector3 forceToAdd = new UnityEngine.Vector3((float)0, (float)0, (float)0);

    public bool pressed;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (!pressed && !(UnityEngine.Time.timeSinceLevelLoad < 2f) && !(UnityEngine.Time.timeSinceLevelLoad > 3f))
        {
            ((UnityEngine.Component)this).GetComponent<UnityEngine.Rigidbody>().AddForce(((UnityEngine.Component)this).transform.up);
        }
        if (pressed)
        {
            ((UnityEngine.Component)this).GetComponent<UnityEngine.Rigidbody>().AddForce(((UnityEngine.Component)this).transform.up * 0.3f);
        }
        if (!(UnityEngine.Time.timeSinceLevelLoad <= 5f))
        {
            ((UnityEngine.Component)this).GetComponent<UnityEngine.Rigidbody>().velocity = forceToAdd;
        }
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (((UnityEngine.Object)((UnityEngine.Component)col).transform).name == "PeniguinMaster")
        {
            UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)col).GetComponent("Wings"));
            ((UnityEngine.Component)col).GetComponent<UnityEngine.Rigidbody>().freezeRotation = false;
            ((UnityEngine.Component)col).GetComponent<UnityEngine.Rigidbody>().AddTorque(((UnityEngine.Component)this).transform.up * (float)10);
            ((UnityEngine.Component)col).GetComponent<UnityEngine.Rigidbody>().AddForce(UnityEngine.Physics.gravity);
        }
    }

    public virtual void Main()
    {
    }
}
