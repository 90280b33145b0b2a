/*
 * Plays sound effects by name through a static call, using the instance that Start stores as the
 * shared target.
 */
using UnityEngine;

public class Audio : MonoBehaviour
{
    static Audio thisObject;
    public GameObject Sounds;

    void Start()
    {
        thisObject = this;
    }

    public static void PlaySound(string name)
    {
        if (thisObject.Sounds.activeSelf)
        {
            // Stops a Success sound from playing over the Achievement sound.
            if (name == "Success" && GameObject.Find("Achievement").GetComponent<AudioSource>().isPlaying)
                return;

            GameObject.Find(name).GetComponent<AudioSource>().Play();
        }
    }
}
