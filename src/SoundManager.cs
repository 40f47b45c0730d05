/*
 * Keeps the last awoken instance in Instance and plays Click once on its own AudioSource.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioClip Click;

    void Awake()
    {
        Instance = this;
    }

    public void PlayClick()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
    }
}
