using UnityEngine;

public class GameOverMusic : MonoBehaviour
{
    public AudioClip titleSound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, and PlaySound only restarts the clip once it has stopped, which keeps
        // the music looping.
        PlaySound(titleSound);
    }

    void PlaySound(AudioClip soundName)
    {
        AudioSource gameOverAudio = GetComponent<AudioSource>();

        //checks if clips are the same or if there is a clip playing
        if (!gameOverAudio.isPlaying || gameOverAudio.clip != soundName)
        {
            gameOverAudio.clip = soundName;
            gameOverAudio.Play();
        }
    }
}
