/*
 * A jetpack pickup: Start finds SceneMaster's MainScript, the own AudioSource and child 0 as the
 * glint; when the live penguin enters, it calls ActivateJetPack, plays the sound, shows the glint,
 * hides its sprite and is destroyed half a second later.
 */
using UnityEngine;

[System.Serializable]
public class JetpackPickup : MonoBehaviour {
	
	GameObject SceneMaster;
	MainScript SceneMasterScript;
	private GameObject glint;
	AudioSource pickupSound;
	
	public virtual void Start () {
		SceneMaster = GameObject.Find("SceneMaster");
		SceneMasterScript = (MainScript)SceneMaster.GetComponent(typeof(MainScript));
		
		pickupSound = (AudioSource)GetComponent(typeof(AudioSource));
		
		glint = this.transform.GetChild(0).gameObject;
	}
	
	public virtual void OnTriggerEnter (Collider col) {
		if(col.transform.name == "PeniguinMaster" && globalsHolder.alive){
			SceneMasterScript.ActivateJetPack();
			
			pickupSound.Play();
			glint.SetActive(true);
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).enabled = false;
			
			Destroy(this.gameObject,0.5f);
		}
	}
}
