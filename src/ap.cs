/// <summary>
/// Plays the AudioSource on this object in four ways: on any collision, when playAttachedSound is
/// called, once on the first Update after playOnce is set, and through PlaySound up to a capped
/// number of times. Every path except PlaySound first checks globalsHolder.playAudioEffects.
/// PlaySound uses the source cached in Start.
/// </summary>
[System.Serializable]
public class ap : UnityEngine.MonoBehaviour {
    public bool playOnce;

    public UnityEngine.AudioSource attached;

    public int maxPlayTimes = 4;

    private int timesPlayed;

    public virtual void Start()
    {
        attached = GetComponent<UnityEngine.AudioSource>();

    }

    public virtual void playAttachedSound()
    {
        UnityEngine.AudioSource audioSource = GetComponent<UnityEngine.AudioSource>();
        if (globalsHolder.playAudioEffects)
        {
            audioSource.Play();
        }
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision collision)
    {
        if (globalsHolder.playAudioEffects)
        {
            UnityEngine.AudioSource audioSource = GetComponent<UnityEngine.AudioSource>();
            audioSource.Play();
        }
    }

    public virtual void Update()
    {
        if (playOnce && globalsHolder.playAudioEffects)
        {
            UnityEngine.AudioSource audioSource = GetComponent<UnityEngine.AudioSource>();
            audioSource.Play();
            // Cleared so the sound plays in one frame only, until something sets playOnce again.
            playOnce = false;
        }
    }

    public virtual void PlaySound()
    {
        timesPlayed++;
        // The counter keeps rising past the cap, so with maxPlayTimes at 4 the fifth and later
        // calls are silent.
        if (timesPlayed <= maxPlayTimes)
        {
            attached.Play();
        }
    }

    public virtual void Main()
    {
    }
}
