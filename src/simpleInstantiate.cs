/// <summary>
/// At start, creates ten copies of obj along world X, spaced 20 units apart from 0 to 180, with no
/// rotation.
/// </summary>
[System.Serializable]
public class simpleInstantiate : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform obj;

    public virtual void Start()
    {
        int i = 0;
        while (i < 10)
        {
            UnityEngine.Object.Instantiate(obj, new UnityEngine.Vector3(i * 20f, 0, 0), UnityEngine.Quaternion.identity);
            i++;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
