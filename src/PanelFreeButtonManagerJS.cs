/*
 * Looks up the SceneMaster object, its MainScript component and both button groups by name at
 * scene start; Update and Main do nothing.
 */
using UnityEngine;

[System.Serializable]
public class PanelFreeButtonManagerJS : MonoBehaviour {
	
	
	public GameObject movieButtons;
	public GameObject facebookButtons;
	
	GameObject sceneMaster;
	MainScript SceneMasterScript;	
	
	
	public PanelFreeButtonManagerJS () {}
	
	public virtual void Start () {
		
		sceneMaster = GameObject.Find("SceneMaster");
		SceneMasterScript  = (MainScript)sceneMaster.GetComponent(typeof(MainScript));
		
		// These lookups overwrite any Inspector-assigned buttons, and Find returns null when no
		// active object has that name.
		movieButtons = GameObject.Find("ButtonsMovies");
		facebookButtons = GameObject.Find("ButtonsFacebook");
	}
	
	public virtual void Update () {}
    public virtual void Main () {    }
}
