/// <summary>
/// Drives this object's Rigidbody by time since level load. Between 2 and 3 seconds it pushes along
/// its own up axis unless pressed is set. While pressed is set, it adds a weaker push at any time.
/// After 5 seconds, velocity is set to forceToAdd every frame. When PeniguinMaster enters its
/// trigger, the player's Wings component is removed and the player is set spinning.
/// </summary>
[System.Serializable]
public class waterUp : UnityEngine.MonoBehaviour {
    public UnityEngine.Vector3 forceToAdd = UnityEngine.Vector3.zero;

    public bool pressed;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (!pressed && !(UnityEngine.Time.timeSinceLevelLoad < 2f) && !(UnityEngine.Time.timeSinceLevelLoad > 3f))
        {
            GetComponent<UnityEngine.Rigidbody>().AddForce(transform.up);
        }
        if (pressed)
        {
            // Scaled to 0.3 of the push used in the 2 to 3 second window.
            GetComponent<UnityEngine.Rigidbody>().AddForce(transform.up * 0.3f);
        }
        if (!(UnityEngine.Time.timeSinceLevelLoad <= 5f))
        {
            GetComponent<UnityEngine.Rigidbody>().velocity = forceToAdd;
        }
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.transform.name == "PeniguinMaster")
        {
            UnityEngine.Object.Destroy(col.GetComponent("Wings"));
            col.GetComponent<UnityEngine.Rigidbody>().freezeRotation = false;
            col.GetComponent<UnityEngine.Rigidbody>().AddTorque(transform.up * 10);
            // Adds a force equal to the gravity vector in the default force mode, so its effect
            // depends on the player's mass.
            col.GetComponent<UnityEngine.Rigidbody>().AddForce(UnityEngine.Physics.gravity);
        }
    }

    public virtual void Main()
    {
    }
}
