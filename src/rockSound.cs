/// <summary>
/// Plays one of this object's AudioSources on each collision: the second for a collider named
/// PeniguinMaster, and the first for anything else.
/// </summary>
[System.Serializable]
public class rockSound : UnityEngine.MonoBehaviour {
    public UnityEngine.Component[] rockSounds;

    private UnityEngine.AudioSource currSound;

    public virtual void Start()
    {
        // The array follows component order on the object, so the indexes below need at least two
        // AudioSources.
        rockSounds = gameObject.GetComponents(typeof(UnityEngine.AudioSource));
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision col)
    {
        if (col.transform.name == "PeniguinMaster")
        {
            currSound = (UnityEngine.AudioSource)rockSounds[1];
            currSound.Play();
        }
        else
        {
            currSound = (UnityEngine.AudioSource)rockSounds[0];
            currSound.Play();
        }
    }

    public virtual void Main()
    {
    }
}
