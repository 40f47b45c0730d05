using UnityEngine;

/// <summary>
/// Base of the game's singletons: I is the instance, set when it awakes.
/// </summary>
public abstract class ALRORIOSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T I;

    protected virtual void Awake()
    {
        I = this as T;
    }
}
