using UnityEngine;

public class EMovePathBezier : MonoBehaviour
{
    public string pathName;
    public float speed;
    public float delayStart;


    // Start is called before the first frame update
    void Start()
    {
        // Zero runs at once; any other value, negative included, goes through Invoke.
        if (delayStart == 0)
        {
            StartRun();
        }
        else
        {
            // Invoke finds the method by name, so renaming StartRun breaks this silently.
            Invoke("StartRun", delayStart);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void StartRun()
    {
        
        
    }
}
