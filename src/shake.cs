/// <summary>
/// Jitters this object's position and rotation around a snapshot taken when Shake is called, and
/// the strength decays each frame. Shake records the X position and the rotation and sets the
/// intensity. Update then offsets from them while the intensity stays above zero.
/// </summary>
[System.Serializable]
public class shake : UnityEngine.MonoBehaviour {
    private float originPositionX;

    private UnityEngine.Quaternion originRotation;

    public float shake_intensity;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (!(shake_intensity <= 0))
        {
            // Only X is reset to the snapshot. Y and Z keep their current values, so the random
            // offsets on those axes add up from frame to frame.
            transform.position = new UnityEngine.Vector3(originPositionX, transform.position.y, transform.position.z) + UnityEngine.Random.insideUnitSphere * shake_intensity;
            // Each quaternion component gets its own random offset of up to a tenth of the
            // intensity.
            transform.rotation = new UnityEngine.Quaternion(originRotation.x + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.1f, originRotation.y + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.1f, originRotation.z + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.1f, originRotation.w + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.1f);
            // Lerp with deltaTime*5 scales the intensity by (1 - deltaTime*5) each frame; at 60
            // fps that is about 8% less per frame.
            shake_intensity = UnityEngine.Mathf.Lerp(shake_intensity, 0, UnityEngine.Time.deltaTime * 5);
        }
    }

    public virtual void Shake(float intensity)
    {
        originPositionX = transform.position.x;
        originRotation = transform.rotation;
        shake_intensity = intensity;
    }

    public virtual void Main()
    {
    }
}
