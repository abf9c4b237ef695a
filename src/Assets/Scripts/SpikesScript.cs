using UnityEngine;

public class SpikesScript : MonoBehaviour
{
    public Transform Player;
    public AudioClip extraLife;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        //if the player hits the spikes
        if (other.gameObject.name == "Player")
        {
            // Same order as golfie contact: the player is reset first, and then the life is taken,
            // which may load scene 4.
            Player.transform.GetComponent<PlayerScript>().ResetPos();
            Player.transform.GetComponent<PlayerScript>().RemoveLife();
        }
    }

    void PlaySound(AudioClip soundName)
    {
        AudioSource spikesAudio = GetComponent<AudioSource>();

        //checks if clips are the same or if there is a clip playing
        if (!spikesAudio.isPlaying || spikesAudio.clip != soundName)
        {
            spikesAudio.clip = soundName;
            spikesAudio.Play();
        }
    }
}
