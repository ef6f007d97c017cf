/*
 * Removes this tutorial object right away if globalsHolder.tutorialIsDone is set, and otherwise
 * three seconds after start through the killMeIn coroutine.
 */
using System.Collections;
using Boo.Lang.Runtime;
[System.Serializable]
public class tutorial : UnityEngine.MonoBehaviour {
    public virtual void Start()
    {
        if (!globalsHolder.tutorialIsDone)
        {
            StartCoroutine(killMeIn(3));
        }
        else
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual System.Collections.IEnumerator killMeIn(object timeToKill)
    {
        // timeToKill is typed object and is converted here to a float number of seconds.
        yield return new UnityEngine.WaitForSeconds(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(timeToKill));
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
