using UnityEngine;

/// <summary>
/// No shooting happens yet; both callbacks are empty.
/// </summary>
public class EShoot : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
