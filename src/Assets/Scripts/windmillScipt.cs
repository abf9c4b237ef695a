using UnityEngine;

public class windmillScipt : MonoBehaviour
{

    public AudioClip blowSound;

    //time settings for the blower
    public bool blowing;
    /// <summary>
    /// Random.Range with floats gives a delay between 0.5 and 2 seconds before the next blow.
    /// </summary>
    public float randomTime;
    private float time = 0f;
    private float blowingTime = 2f;
    private float timer = 0f;

    public Animator anim;

    public Transform Player;

    // Start is called before the first frame update
    void Start()
    {
        //make a random number on the frame of a second to 2 seconds
        randomTime = Random.Range(.5f, 2);
        blowing = false;
    }

    // Update is called once per frame
    void Update()
    {
        //use the timer to determine the event
        time = time + Time.deltaTime;
        // time keeps counting while blowing and is zeroed only when a blow ends.
        if (time >= randomTime)
        {
            blowing = true;
        }

        //play blow sound when player enters the blow sequence
        if (Player.transform.position.x >= 77f && blowing && Player.transform.position.x <= 116f)
        {
            // The sound range, x 77 to 116, is wider than the push range in PlayerScript, x 87 to
            // 98.75.
            PlaySound(blowSound);
        }

        //start another if statement incase timer occurs 
        if (blowing)
        {
            print("blow");
            timer = timer + Time.deltaTime;
            anim.SetBool("blowing", blowing);
        }

        //check if event is over in ms and reset everything
        if (timer >= blowingTime)
        {
            // A blow lasts blowingTime (2 s). Then every timer resets and a new delay is drawn, so
            // one full cycle takes 2.5 to 4 s.
            blowing = false;
            print("blow off");
            timer = 0f;
            time = 0f;
            randomTime = Random.Range(.5f, 2);
            anim.SetBool("blowing", blowing);
        }
    }

    void PlaySound(AudioClip soundName)
    {
        AudioSource windmillAudio = GetComponent<AudioSource>();

        //checks if clips are the same or if there is a clip playing
        if (!windmillAudio.isPlaying || windmillAudio.clip != soundName)
        {
            windmillAudio.clip = soundName;
            windmillAudio.Play();
        }
    }
}
