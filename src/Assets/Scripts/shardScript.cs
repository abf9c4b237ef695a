using UnityEngine;
using UnityEngine.SceneManagement;

public class shardScript : MonoBehaviour
{
    public AudioClip winSound;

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
        //if player hits the shard icon change scenes, player wins the game
        if (other.gameObject.name == "Player")
        {
            // The win sound plays on this object's AudioSource just before the scene change.
            PlaySound(winSound);
            // Touching the shard loads build index 5.
            SceneManager.LoadScene(5);
        }
    }

    void PlaySound(AudioClip soundName)
    {
        AudioSource levelAudio = GetComponent<AudioSource>();

        //checks if clips are the same or if there is a clip playing
        if (!levelAudio.isPlaying || levelAudio.clip != soundName)
        {
            levelAudio.clip = soundName;
            levelAudio.Play();
        }
    }
}
