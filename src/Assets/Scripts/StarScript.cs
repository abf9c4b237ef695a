using UnityEngine;

public class StarScript : MonoBehaviour
{
    public Transform Player;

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
        //when the player hits collider
        if (other.gameObject.name == "Player")
        {
            // CollectStar plays its sound on the player's AudioSource, so the sound does not
            // depend on this star, which is destroyed next.
            Player.GetComponent<PlayerScript>().CollectStar();
            Destroy(gameObject);
        }
    }

    void PlaySound(AudioClip soundName)
    {
        AudioSource starAudio = GetComponent<AudioSource>();

        //checks if clips are the same or if there is a clip playing
        if (!starAudio.isPlaying || starAudio.clip != soundName)
        {
            starAudio.clip = soundName;
            starAudio.Play();
        }
    }
}
