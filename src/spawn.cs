/*
 * Recycles level chunks. When a collider tagged par enters this trigger, it is switched off and
 * parked at storage's position. A random clone also sitting at storage is then activated 4 units
 * above the current TopChunk and becomes the new TopChunk. The old top is retagged par, so it is
 * the next chunk recycled.
 */
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[System.Serializable]
public class spawn : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject topOne;

    public UnityEngine.GameObject[] clones;

    public UnityEngine.GameObject storage;

    public int check;

    public UnityEngine.Collider contact;

    public virtual void Start()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider z)
    {
        if (z.tag == "par")
        {
            contact = z;
            topOne = UnityEngine.GameObject.FindWithTag("TopChunk");
            UnityEngine.GameObject spawningObject = null;
            int random = 0;
            System.Collections.Generic.List<UnityEngine.GameObject> friends = new System.Collections.Generic.List<UnityEngine.GameObject>();
            UnityEngine.GameObject clone = null;
            // Only clones at exactly storage's position count as free, because parked chunks are
            // moved there.
            while (random < UnityScript.Lang.Extensions.get_length(clones))
            {
                clone = clones[random];
                if (clone.transform.position == storage.transform.position)
                {
                    friends.Add(clone);
                }
                random++;
            }
            // Range with int bounds excludes the upper one, so the index runs from 0 to Count-1.
            // If friends is empty, the next line throws.
            random = UnityBuiltins.parseInt(UnityEngine.Random.Range(0, friends.Count));
            spawningObject = friends[random];
            // Retagged before the new chunk takes TopChunk, so the next FindWithTag returns only
            // the new one.
            topOne.tag = "par";
            ((MoveWallsDown)z.GetComponent(typeof(MoveWallsDown))).enabled = false;
            ((MoveWallsDown)z.GetComponent(typeof(MoveWallsDown))).Onscreen = false;
            z.transform.position = storage.transform.position;
            spawningObject.SetActive(true);
            spawningObject.tag = "TopChunk";
            // topOne still holds the old top position; for example, a top at y 10 puts the new
            // chunk at y 14.
            spawningObject.transform.position = topOne.transform.position + new UnityEngine.Vector3(0, 4, 0);
            ((MoveWallsDown)spawningObject.GetComponent(typeof(MoveWallsDown))).Onscreen = true;
            ((MoveWallsDown)spawningObject.GetComponent(typeof(MoveWallsDown))).enabled = true;
        }
    }

    public virtual void Main()
    {
    }
}
