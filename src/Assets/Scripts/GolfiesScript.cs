using UnityEngine;

public class GolfiesScript : MonoBehaviour
{
    /// <summary>
    /// Persists between frames so that gravity builds up in y while the golfie is airborne.
    /// </summary>
    Vector3 velocity = Vector3.zero;
    private float gravity = 20.0f;

    public AudioClip deathSound;
    public Animator anim;

    private bool moveRight = true;
    private float incrSpeed = 5f;

    private CharacterController controller;
    

    // Start is called before the first frame update
    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Horizontal speed is reset only on the ground. A falling golfie keeps its last x velocity
        // until it lands.
        if (controller.isGrounded)
        {
            velocity = new Vector3(incrSpeed, 0f, 0f);
        }

        // Gravity is 20 units per second squared; at 60 fps each frame takes about 0.33 off y.
        velocity.y -= gravity * Time.deltaTime;
        controller.Move(velocity * Time.deltaTime);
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

    private void OnTriggerEnter(Collider other)
    {
        //play the death sound and delete the golfie when hit by a projectile
        if (other.tag == "Projectile")
        {
            PlaySound(deathSound);
            // Destroy takes effect at the end of the frame, so the PlaySound call above still
            // runs.
            Destroy(gameObject);
        }
    }

    //this method changes the direction of the golfie (left or right) based on which side it was on
    public void changeDir()
    {
        //is the golfie is moving to the right
        if (incrSpeed > 0)
        {
            // Only the sign of x scale changes, which mirrors the sprite. The 0.3, 0.3, 0.6 size
            // is kept in both branches.
            transform.localScale = new Vector3(-0.3f, 0.3f, 0.6f);
            incrSpeed = -incrSpeed;
        }

        //is the golfie is moving to the left
        else if (incrSpeed < 0)
        {
            transform.localScale = new Vector3(0.3f, 0.3f, 0.6f);
            incrSpeed = -incrSpeed;
        }
    }
}
