/*
 * Scrolls copies of a hidden template child downward at three quarters of the scene speed whenever
 * the game is unpaused and moving. Copies that drop below minus one interval are destroyed, and
 * new ones are stacked on top once the highest copy comes within one interval above the camera.
 * Start sets up the template, first wall and scene references that Update and AddNewTopParalaxWall
 * rely on.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class paralaxWallMotion_v2_0 : MonoBehaviour {
	
	private GameObject SceneMaster;
	private MainScript SceneMasterScript;
	
	private GameObject paralaxWallSegment;
	private GameObject PenguinCam;
	
	public float paralaxWallInterval = 20;
	public List<GameObject> paralaxWalls = new List<GameObject>();
	
	public void Start () {
	    SceneMaster = GameObject.Find("SceneMaster");
	    PenguinCam = GameObject.Find("Pengwin Camera");
	    SceneMasterScript = (MainScript)(SceneMaster.GetComponent(typeof(MainScript)));
	    paralaxWallSegment = transform.GetChild(0).gameObject;
	    paralaxWallSegment.SetActive(false);
	    GameObject firstWall = (GameObject)Instantiate(paralaxWallSegment, new Vector3(paralaxWallSegment.transform.position.x,0,paralaxWallSegment.transform.position.z), Quaternion.identity);
	    firstWall.SetActive(true);
	    paralaxWalls.Add(firstWall);
	    AddNewTopParalaxWall();
	}
	
	public void Update () {
	    GameObject wallTop = null;
	    if(!globalsHolder.paused && globalsHolder.moving){
	      // Iterates a copy so walls can be removed from the list during the loop.
	      foreach(GameObject go in new List<GameObject>(paralaxWalls)){
		go.transform.Translate(0, -Time.deltaTime*SceneMasterScript.mySpeed*0.75f, 0, Space.World);
		if(go.transform.position.y < -paralaxWallInterval){
		    paralaxWalls.Remove(go);
		    Destroy(go);
		}
	      }
	      // The newest wall is always the last entry, so it is the topmost one.
	      wallTop = paralaxWalls[(paralaxWalls.Count-1)];
	      if(wallTop.transform.position.y < PenguinCam.transform.position.y + paralaxWallInterval){
		  AddNewTopParalaxWall();
	      }
	    }
	}
	
	public void AddNewTopParalaxWall(){
	    float temp = 0;
	    Vector3 tempVect;
	    GameObject tempOb = null;
	    GameObject tempNew;
	    // Adds one segment per interval needed to span from the water body up to one interval
	    // above the camera; e.g. camera 30 above water, interval 20: temp 0, 20, 40 gives three
	    // walls.
	    for(;temp < PenguinCam.transform.position.y - SceneMasterScript.waterBody.transform.position.y + paralaxWallInterval; temp+=paralaxWallInterval){
	      tempOb = paralaxWalls[(paralaxWalls.Count-1)];
	      // Each new wall sits exactly one interval above the current last wall, keeping the stack
	      // gapless.
	      tempVect = new Vector3(paralaxWallSegment.transform.position.x, tempOb.transform.position.y+paralaxWallInterval, paralaxWallSegment.transform.position.z);
	      tempNew = (GameObject)Instantiate(paralaxWallSegment, tempVect, Quaternion.identity);
	      tempNew.name += (string.Empty + Time.frameCount);
	      tempNew.SetActive(true);
	      paralaxWalls.Add(tempNew);
	    }
	}
}
