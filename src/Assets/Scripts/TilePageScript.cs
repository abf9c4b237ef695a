using UnityEngine;

public class TilePageScript : MonoBehaviour
{
    public AudioClip titleSound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame; PlaySound restarts the clip only after it ends, which gives a loop.
        PlaySound(titleSound);
    }

    void PlaySound(AudioClip soundName)
    {
        AudioSource tileAudio = GetComponent<AudioSource>();

        //checks if clips are the same or if there is a clip playing
        if (!tileAudio.isPlaying || tileAudio.clip != soundName)
        {
            tileAudio.clip = soundName;
            tileAudio.Play();
        }
    }
}
