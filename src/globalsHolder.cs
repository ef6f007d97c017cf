using UnityEngine;

/// <summary>
/// Static state shared by all scenes.
/// </summary>
[System.Serializable]
public class globalsHolder : MonoBehaviour {
	
	public static bool alive = true;
	public static bool moving;
	public static bool paused;
	public static bool hasJetPack;
	public static bool onair;
	public static bool vibrate = true;
	public static bool playAudioEffects = true;
	public static bool cbVideoIsCached;
	public static bool firstSceneActivated;
	
	public static int accDistance;
	public static int timesPlayed;
	public static int RunsInCurrentSession;
	public static float playerScore;
	
	// Saved, so later starts skip the tutorial.
	public static bool tutorialIsDone {
		get { return PlayerPrefs.GetInt("Tutorial Is Done", 0) == 1; }
	}
	
	public static void SetTutorialIsDone () {
		PlayerPrefs.SetInt("Tutorial Is Done", 1);
	}
	
	// The settings buttons' handlers: both buttons of a pair call one, which turns its flag.
	public virtual void ToggleAudioEffects () {
		playAudioEffects = !playAudioEffects;
	}
	
	public virtual void ToggleVibrate () {
		vibrate = !vibrate;
	}
}
