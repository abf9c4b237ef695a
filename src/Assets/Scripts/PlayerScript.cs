using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Handles movement, jumping, gliding, shooting, save points, lives and stars. Needs an Animator, a
/// CharacterController and an AudioSource on the same object.
/// </summary>
public class PlayerScript : MonoBehaviour
{
    public float jumpSpeed = 12f;
    public float flySpeed = 12f;
    private float mass = 3f;

    Vector3 velocity = Vector3.zero;
    Vector3 impact = Vector3.zero;
    private float gravity = 20.0f;

    private bool moveRight = true;
    private float incrSpeed = 1f;

    public Animator anim;

    private CharacterController controller;

    private bool inAir = false;
    private float time = 0;
    private float animTime = 0;
    private bool animTimer = false;
    private Vector3 savePosition;
    private float shootAnimTime = 0.5f;
    private bool glide = false;
    private int jumpCount = 0;
    public Transform windmill;
    private bool powerUp = false;
    private float countDown = 10f;
    private float timer = 0f;
    private float lives = 3f;
    public Transform Lives;
    public float starCount = 0f;
    public Text StarNumber;
    
    public AudioClip jumpSound;
    public AudioClip shootSound;
    public AudioClip powerUpSound;
    public AudioClip extraLife;
    public AudioClip collectSound;
    public Transform projectilePrefab;


    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        controller = GetComponent<CharacterController>();
        savePosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        //check if the player is in the blowing region (blowing handled seperately)
        if (windmill.gameObject.GetComponent<windmillScipt>().blowing && transform.position.x >= 87f && transform.position.x <= 98.75)
        {
            // Applies inside the blowing strip, x 87 to 98.75. The gravity/3 push (about 6.67) is
            // applied once per frame, not per second, and the grounded velocity rebuild below
            // overwrites it.
            incrSpeed = 0;
            print("blow from update");
            velocity.x -= gravity / 3f;
        }

        //if player falls off the edge change scene
        if (transform.position.y <= -25)
        {
            // Falling below y -25 loads build index 2.
            SceneManager.LoadScene(2);
        }

        //can't go in front of the unity camera (sequence to go behind)
        if (transform.position.x <= -20)
        {
            //double checks if its the first thing on the next reload for the players position
            SavePos(new Vector3(transform.position.x + .01f, transform.position.y, transform.position.z));
            // Saving a point 0.01 inside the limit and resetting there keeps the player within x
            // -20 to 152.5.
            ResetPos();
        }

        //can't go behind the unity camera (sequence to go in front)
        if (transform.position.x >= 152.5)
        {
            //double checks if its the first thing on the next reload for the players position
            SavePos(new Vector3(transform.position.x - .01f, transform.position.y, transform.position.z));
            ResetPos();
        }

        //count time for player power up icon
        if (countDown <= 0)
        {
            // The expiry check runs before the decrement, so powerUp clears on the frame after
            // countDown reaches zero.
            powerUp = false;
        }

        if (powerUp)
        {
            countDown = countDown - Time.deltaTime;
        }

        #region Moving
        if (controller.isGrounded)
        {
            // On the ground, velocity is rebuilt from input each frame, and jumpCount returns to 0
            // so the next press is a full jump again.
            velocity = new Vector3((Input.GetAxis("Horizontal") * incrSpeed), Input.GetAxis("Jump") * jumpSpeed, 0f);
            inAir = false;
            anim.SetBool("InAir", inAir);
            glide = false;
            jumpCount = 0;
        }

        //check move direction and update the speed and localscale accordingly
        if (velocity.x > 0)
        {
            if (moveRight)
            {
                // Holding one direction ramps speed by 0.04 per frame, taking it from 1 to 2 after
                // 25 frames. Reversing drops it back to 1.
                incrSpeed = incrSpeed + 0.04f;
            } else
            {
                incrSpeed = 1f;
            }

            moveRight = true;
            // An x scale of 5 or -5 flips the sprite to face the direction of travel.
            transform.localScale = new Vector3(5,5,1);

        } else if (velocity.x < 0)
        {
            if (moveRight)
            { 
                incrSpeed = 1f;
            } else 
            {
                incrSpeed = incrSpeed + 0.04f;
            }

            moveRight = false;
            transform.localScale = new Vector3(-5,5,1);

            
        } else
        {
            // Zero x velocity resets speed to 1. This also undoes the zero set by ResetPos or the
            // windmill on the next still frame.
            incrSpeed = 1f;
        }
        #endregion

        #region Jumping
        if (Input.GetKeyDown(KeyCode.Space))
        {
            PlaySound(jumpSound);
            inAir = true;
            anim.SetBool("InAir", inAir);
            jumpCount++;

            //jump set
            if (jumpCount < 2 || powerUp)
            {
                // jumpCount counts presses since the last grounded frame. Only the first press
                // jumps, unless powerUp is on, which lets every press jump.
                velocity.y = jumpSpeed;
                print("jump count 1");
            }

            //allow for gliding when space held down
            if (jumpCount == 2)
            {
                // The second press enables gliding instead of jumping, and a third press turns it
                // off.
                glide = true;
                print("jump count 2");
            }

            //don't allow glide
            if (jumpCount > 2)
            {
                glide = false;
            }
        }

        //gliding
        //handles jump over the gap for sequence 2
        if (Input.GetKey(KeyCode.Space) && glide == true)
        {
            if (moveRight)
            {
                // While gliding with Space held, y gains gravity/5.005 (about 4) per second. x
                // gains 0.2 per frame in the facing direction.
                velocity.y = velocity.y + gravity / 5.005f * Time.deltaTime;
                velocity.x = velocity.x + 0.2f;
            } else if (!moveRight)
            {
                velocity.y = velocity.y + gravity / 5.005f * Time.deltaTime;
                velocity.x = velocity.x - 0.2f;
            }
        }
        #endregion

        #region Shooting
        if (Input.GetKeyDown("x"))
        {
            PlaySound(shootSound);
            // Direction is set before Instantiate so the spawned copy carries the speed sign.
            projectilePrefab.GetComponent<ProjectileScript>().Direction(moveRight);
            Instantiate(projectilePrefab, transform.position, projectilePrefab.rotation);
            anim.SetBool("Shooting", true);
            // animTime counts up to shootAnimTime (0.5 s) and then clears "Shooting". Pressing x
            // mid-animation does not restart the count.
            animTimer = true;
        }

        if(animTimer)
        {
            animTime = animTime + Time.deltaTime;
        }

        if (animTime >= shootAnimTime)
        {
            animTime = 0;
            animTimer = false;
            anim.SetBool("Shooting", false);
        }
        #endregion

        //essentially gravity
        velocity.y -= gravity * Time.deltaTime;
        // Gravity is applied after all input, so a jump set this frame already loses gravity times
        // deltaTime before the move.
        controller.Move(velocity * Time.deltaTime);
        anim.SetFloat("Speed", velocity.x);
        // Eases impact toward zero at a rate of 5 per second, about 8% per frame at 60 fps.
        impact = Vector3.Lerp(impact, Vector3.zero, 5*Time.deltaTime);
    }

    private void OnTriggerEnter(Collider other) {

        //interact with player power up icon
        if (other.gameObject.name == "PowerUp")
        {
            PlaySound(powerUpSound);
            powerUp = true;
        }
    }

    #region Save and Reset Position
    //save posisition
    public void SavePos(Vector3 position)
    {
        savePosition = position;
    }

    //reset position to save point
    public void ResetPos()
    {
        // CharacterController overrides direct transform writes while enabled, so it is switched
        // off around the teleport.
        controller.enabled = false;
        transform.position = savePosition;
        controller.enabled = true;
        incrSpeed = 0;
        PlaySound(extraLife);
    }
    #endregion

    #region Lives and Star Collection

    //remove the life when player is in a certain state
    public void RemoveLife()
    {
        // Losing a life also clears the star count and its label.
        starCount = 0;
        StarNumber.text = "" + starCount;
        lives--;
        print(lives);
        Lives.GetComponent<LivesScript>().CheckLife();

        //if player life reaches o, change scene and reset stars and life count
        if (lives == 0) {
            SceneManager.LoadScene(4);
            lives = 3;
            Lives.GetComponent<LivesScript>().Reset();
        }
    }

    //method call from star object on collide
    public void CollectStar()
    {
        PlaySound(collectSound);
        print("star collected");
        starCount++;
        print(starCount);
        StarNumber.text = "" + starCount;
    }
    #endregion

    #region Impact folce on player
    //not really used by can be used for wind forces over platforms if wanted
    public void AddImpact(Vector3 dir, float force)
    {
        // x is forced non-negative after normalizing, so the impact never points left. For
        // example, (-3, 4) becomes (0.6, 0.8), which is then scaled by force / 3.
        dir.Normalize();
        if (dir.x < 0)
        { 
            dir.x = -dir.x;
        }

        impact += dir.normalized * force / mass;
    }
    #endregion

    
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
