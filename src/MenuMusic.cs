/*
 * Keeps this object alive across scene loads and, once Prezydent.uruchomiony is 1, turns the
 * SoundHolder AudioSource on or off each frame to follow Prezydent.MusicOff.
 */
using UnityEngine;

public class MenuMusic : MonoBehaviour
{

    void Update()
    {
        if (Prezydent.uruchomiony == 1)
        {
            if (Prezydent.MusicOff == 1)
            {
                GameObject.Find("SoundHolder").GetComponent<AudioSource>().enabled = false;
            }
            else
            {
                GameObject.Find("SoundHolder").GetComponent<AudioSource>().enabled = true;
            }
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
