/// <summary>
/// Keeps the audio and vibrate menu buttons in step with globalsHolder each frame, so that for each
/// setting exactly one of the on and off buttons is active. vibrate triggers a device vibration
/// directly, without checking globalsHolder.vibrate.
/// </summary>
[System.Serializable]
public class storyBoardMenuManager : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject buttonAudioOff;

    public UnityEngine.GameObject buttonAudioOn;

    public UnityEngine.GameObject buttonVibrateOff;

    public UnityEngine.GameObject buttonVibrateOn;

    public virtual void Update()
    {
        // Checked every frame, so the buttons follow a setting changed anywhere.
        if (globalsHolder.playAudioEffects)
        {
            buttonAudioOff.SetActive(false);
            buttonAudioOn.SetActive(true);
        }
        else
        {
            buttonAudioOff.SetActive(true);
            buttonAudioOn.SetActive(false);
        }
        if (globalsHolder.vibrate)
        {
            buttonVibrateOff.SetActive(false);
            buttonVibrateOn.SetActive(true);
        }
        else
        {
            buttonVibrateOff.SetActive(true);
            buttonVibrateOn.SetActive(false);
        }
    }

    public virtual void vibrate()
    {
        UnityEngine.Handheld.Vibrate();
    }

    public virtual void Main()
    {
    }
}
