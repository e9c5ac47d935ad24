using MoreMountains.CorgiEngine;
using UnityEngine;

/// <summary>
/// Shows no behaviour yet; both callbacks are empty.
/// </summary>
public class CreateWaveRock : MonoBehaviour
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
