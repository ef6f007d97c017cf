/*
 * Handles the menus canvas. Start finds SceneMaster by name and keeps its MainScript, so Start
 * must have run before Play, which shows the penguin and sets the global alive and moving flags.
 * The warning methods start ShowFor, which shows an object, waits and hides it again: 2 seconds
 * for the avalanche warning, 0.2 for the flash. DisplayAfterGameMenuIn only waits and shows the
 * menu when a caller starts it as a coroutine.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// On MenusCanvas: the play button, the warnings that MainScript sends, and the after-game menu.
/// </summary>
[System.Serializable]
public class menusCanvasManager : MonoBehaviour {
	
	public GameObject avalancheWarning;
	public GameObject boomFlash;
	public GameObject afterGameMenu;
	
	GameObject SceneMaster;
	MainScript SceneMasterScript;
	
	public virtual void Start () {
		SceneMaster = GameObject.Find("SceneMaster");
		SceneMasterScript = (MainScript)SceneMaster.GetComponent(typeof(MainScript));
	}
	
	// The play button: starts the run.
	public virtual void Play () {
		SceneMasterScript.peng.SetActive(true);
		globalsHolder.alive = true;
		globalsHolder.moving = true;
	}
	
	public virtual void AvalancheWarning () {
		StartCoroutine(ShowFor(avalancheWarning, 2));
	}
	
	public virtual void BoomFlash () {
		StartCoroutine(ShowFor(boomFlash, 0.2f));
	}
	
	public virtual IEnumerator DisplayAfterGameMenuIn (float seconds) {
		yield return new WaitForSeconds(seconds);
		afterGameMenu.SetActive(true);
	}
	
	public virtual IEnumerator ShowFor (GameObject shown, float seconds) {
		shown.SetActive(true);
		yield return new WaitForSeconds(seconds);
		shown.SetActive(false);
	}
}
