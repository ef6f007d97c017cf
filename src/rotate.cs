[System.Serializable]
public class rotate : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject obj;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        ((UnityEngine.Component)this).transform.Rotate(UnityEngine.Time.deltaTime * 4, (float)0, (float)0);
    }

    public virtual void Main()
    {
    }
}
