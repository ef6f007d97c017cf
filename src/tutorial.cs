using System.Collections;
using Boo.Lang.Runtime;
[System.Serializable]
public class tutorial : UnityEngine.MonoBehaviour {
    public virtual void Start()
    {
        if (!globalsHolder.tutorialIsDone)
        {
            StartCoroutine(killMeIn(((object)3)));
        }
        else
        {
            UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)this).gameObject);
        }
    }

    public virtual System.Collections.IEnumerator killMeIn(object timeToKill)
    {
        yield return ((UnityEngine.WaitForSeconds)new UnityEngine.WaitForSeconds(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(timeToKill)));
        UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)this).gameObject);
    }

    public virtual void Main()
    {
    }
}
