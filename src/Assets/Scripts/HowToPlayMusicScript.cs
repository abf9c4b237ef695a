using UnityEngine;

public class HowToPlayMusicScript : MonoBehaviour
{
    public AudioClip titleSound;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame; PlaySound restarts titleSound only after it stops, so it loops while
        // this object exists.
        PlaySound(titleSound);
    }

    void PlaySound(AudioClip soundName)
    {
        AudioSource howToPlayAudio = GetComponent<AudioSource>();

        //checks if clips are the same or if there is a clip playing
        if (!howToPlayAudio.isPlaying || howToPlayAudio.clip != soundName)
        {
            howToPlayAudio.clip = soundName;
            howToPlayAudio.Play();
        }
    }
}
