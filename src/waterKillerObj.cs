/// <summary>
/// Handles the player object named PeniguinMaster entering water. On entry, it plays the drown
/// sound the first time only. While globalsHolder.alive is set, entry also opens the after-game
/// menu, starts MainScript's DEATH coroutine and turns off the player's gravity. While inside, the
/// player moves up at a fixed 0.5 units per second. On leaving, gravity is turned back on.
/// </summary>
[System.Serializable]
public class waterKillerObj : UnityEngine.MonoBehaviour {
    private UnityEngine.GameObject SceneMaster;

    private MainScript SceneMasterScript;

    private bool splash;

    public UnityEngine.GameObject menuCanvas;

    public virtual void Start()
    {
        SceneMaster = UnityEngine.GameObject.Find("SceneMaster");
        SceneMasterScript = (MainScript)SceneMaster.GetComponent(typeof(MainScript));
        menuCanvas = UnityEngine.GameObject.Find("MenusCanvas");
        // splash starts true, so only the first entry plays the drown sound.
        splash = true;
    }

    public virtual void OnTriggerExit(UnityEngine.Collider col)
    {
        if (col.transform.name == "PeniguinMaster")
        {
            ((UnityEngine.Rigidbody)col.GetComponent(typeof(UnityEngine.Rigidbody))).useGravity = true;
        }
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.transform.name == "PeniguinMaster")
        {
            if (splash)
            {
                SceneMasterScript.drownSound.Play();
                splash = false;
            }
            if (globalsHolder.alive)
            {
                // SendMessage calls DisplayAfterGameMenuIn, with 0, on the scripts of the
                // MenusCanvas object.
                menuCanvas.SendMessage("DisplayAfterGameMenuIn", (object)0);
                StartCoroutine(SceneMasterScript.DEATH(gameObject));
                ((UnityEngine.Rigidbody)col.GetComponent(typeof(UnityEngine.Rigidbody))).useGravity = false;
            }
        }
    }

    public virtual void OnTriggerStay(UnityEngine.Collider col)
    {
        if (col.transform.name == "PeniguinMaster")
        {
            ((UnityEngine.Rigidbody)col.GetComponent(typeof(UnityEngine.Rigidbody))).velocity = new UnityEngine.Vector3(0, 0.5f, 0);
        }
    }

    public virtual void Main()
    {
    }
}
