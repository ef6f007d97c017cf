/*
 * Sends analytics events built from its public fields. A caller sets the fields first, then calls
 * a Send method, which copies their current values into a new dictionary for one event. gameOver
 * carries seven fields, topScore and saveMe two each, characterSelected only its argument, and
 * UpdateTutPhase only tutPhase. Fields keep their values between events, so a value left over from
 * an earlier run is sent again unless it is set anew.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

/// <summary>
/// Sends the game's events, each with the fields that belong to it.
/// </summary>
[System.Serializable]
public class analyticsSend : MonoBehaviour {
	
	public int tutPhase;
	public int saveMeTimes;
	public int timesPlayed;
	public int runTime;
	public int topScore;
	public int score;
	public int fishCollectedInRun;
	public int rubiesCollectedInRun;
	public int timeFromSaveMeToDeath;
	public string killedBy;
	
	public virtual void SendAnalGameOver () {
		Analytics.CustomEvent("gameOver", new Dictionary<string, object> {
			{"timesPlayed", timesPlayed}, {"runTime", runTime}, {"score", score}, {"fishCollectedInRun", fishCollectedInRun},
			{"rubiesCollectedInRun", rubiesCollectedInRun}, {"saveMeTimes", saveMeTimes}, {"killedBy", killedBy} });
	}
	
	public virtual void SendAnalTopScore () {
		Analytics.CustomEvent("topScore", new Dictionary<string, object> { {"topScore", topScore}, {"timesPlayed", timesPlayed} });
	}
	
	public virtual void SendAnalSaveMe () {
		Analytics.CustomEvent("saveMe", new Dictionary<string, object> { {"saveMeTimes", saveMeTimes}, {"timeFromSaveMeToDeath", timeFromSaveMeToDeath} });
	}
	
	public virtual void SendAnalCharacterSelected (string character) {
		Analytics.CustomEvent("characterSelected", new Dictionary<string, object> { {"character", character} });
	}
	
	public virtual void UpdateTutPhase () {
		Analytics.CustomEvent("tutorialPhase", new Dictionary<string, object> { {"tutPhase", tutPhase} });
	}
}
