[System.Serializable]
public class rockSound : UnityEngine.MonoBehaviour {
    public UnityEngine.Component[] rockSounds;

    private UnityEngine.AudioSource currSound;

    public virtual void Start()
    {
        rockSounds = ((UnityEngine.Component)this).gameObject.GetComponents(typeof(UnityEngine.AudioSource));
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision col)
    {
        if (((UnityEngine.Object)col.transform).name == "PeniguinMaster")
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
