using UnityEngine;

/// <summary>
/// Scene singleton: Instance is the live component of type T, registered when it wakes.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance { get; private set; }

    protected virtual void Awake()
    {
        Instance = this as T;
    }
}
