using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class sprite_Changer : MonoBehaviour {

	public Sprite first;
	public Sprite second;
    public Sprite third;
    public Sprite fourth;
    public bool mPlay;

    public Transform startMarker;
    public Transform endMarker;
    private float startTime;
    private float TotalDis;
    public float Speed;
    public GameObject cam;

	void Start () {
        
	}

    public void SpriteChange()
    {
   
         {
            GetComponent<SpriteRenderer> ().sprite = first;  //sets the sprite to be used as the first sprite
			// The string must match the coroutine's method name exactly, or StartCoroutine finds
			// nothing to start.
			StartCoroutine ("wait");  //begins the "wait" coroutine
		}
        mPlay = true;
        // Movement is timed from this call, so calling again restarts the glide from startMarker.
        startTime = Time.time;

        // Calculate the journey length.
        TotalDis = Vector3.Distance(startMarker.position, endMarker.position);
      
    }

    void Update()
    {
        if(mPlay == true)
        {
            // Distance moved = time * speed.
            float distCovered = (Time.time - startTime) * Speed;

            // Fraction of journey completed = current distance divided by total distance.
            float fracJourney = distCovered / TotalDis;

            // Set our position as a fraction of the distance between the markers.
            cam.transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fracJourney);
        }
    }

        IEnumerator wait()   // "wait" coroutine
		{
		// The frames change 3, 4 and 5 seconds after SpriteChange is called.
		yield return new WaitForSeconds(3f);  //wait 3 seconds
		GetComponent<SpriteRenderer> ().sprite = second;  //set the sprite to use as the second sprite
        Debug.Log("Sprite2");
        yield return new WaitForSeconds(1f);  //wait 1 second
        GetComponent<SpriteRenderer> ().sprite = third;  //set the sprite to use as the third sprite
        Debug.Log("Sprite3");
        yield return new WaitForSeconds(1f);  //wait 1 second
        GetComponent<SpriteRenderer> ().sprite = fourth;  //set the sprite to use as the fourth sprite
        Debug.Log("Sprite4");
	}	
}
