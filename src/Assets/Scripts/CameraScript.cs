using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public Transform player;
    /// <summary>
    /// Roughly the number of seconds SmoothDamp takes to close the gap to the player; smaller
    /// values follow more tightly.
    /// </summary>
    public float smoothTime = 0.6f; //reset smooth time if needed
    public AudioClip titleSound;

    //current velocity the camera uses to move
    public float xVelocity = 0.0F;
    public float yVelocity = 0.0F;

    // Start is called before the first frame update
    void Start()
    {
        //move the camera so its following the player
        transform.position = new Vector3(player.position.x, player.position.y, transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, but PlaySound leaves a playing clip alone, so the music restarts only
        // after it ends and loops.
        PlaySound(titleSound); //play the camera music

        //this moves the camera position back to the player smoothly 
        float posx = Mathf.SmoothDamp(transform.position.x, player.position.x, ref xVelocity, smoothTime);
        float posy = Mathf.SmoothDamp(transform.position.y, player.position.y, ref yVelocity, smoothTime);
        // SmoothDamp keeps its state in xVelocity and yVelocity, so those must carry over between
        // frames. z is kept so the camera stays at its depth.
        transform.position = new Vector3(posx, posy, transform.position.z);
    }

    void PlaySound(AudioClip soundName)
    {
        AudioSource cameraAudio = GetComponent<AudioSource>();

        //checks if clips are the same or if there is a clip playing 
        if (!cameraAudio.isPlaying || cameraAudio.clip != soundName)
        {
            cameraAudio.clip = soundName;
            cameraAudio.Play();
        }
    }
}
