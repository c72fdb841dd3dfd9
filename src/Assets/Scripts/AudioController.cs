/*
 * Plays UI sounds. play takes the clip at the index of the AudioType value and plays it once
 * through the object's AudioSource. instance holds the latest awakened controller until it is
 * destroyed.
 */
using UnityEngine;

public enum AudioType
{
    Button_Press
}

/**
 * Plays the UI sounds through the object's AudioSource
 * */
public class AudioController : MonoBehaviour
{
    public static AudioController instance;

    public AudioClip[] clips;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void play(AudioType type)
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(clips[(int)type]);
    }
}
