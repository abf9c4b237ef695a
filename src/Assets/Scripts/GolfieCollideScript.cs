using UnityEngine;

public class GolfieCollideScript : MonoBehaviour
{
    public Transform Player;
    public Transform Golfie;
    public AudioClip deathSound;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    
    /// <summary>
    /// The checks are independent, so one collider can trigger more than one branch. "Player" and
    /// "BlockCollide" match object names; the others match tags.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        //If the player hits the collider objects, call the methods below
        //this is used to turn around the golfie
        if (other.gameObject.name == "Player")
        {
            // The position is reset before the life is taken, because RemoveLife can load scene 4
            // once lives reach zero.
            Player.transform.GetComponent<PlayerScript>().ResetPos();
            Player.transform.GetComponent<PlayerScript>().RemoveLife();
        }

        if (other.gameObject.name == "BlockCollide")
        {
            Golfie.transform.GetComponent<GolfiesScript>().changeDir();
        }

        if (other.tag == "changeDirCollide")
        {
            Golfie.transform.GetComponent<GolfiesScript>().changeDir();
        }

        if (other.tag == "Golfie")
        {
            // Turns off contact between this collider and the other golfie's, so golfies pass
            // through each other instead of bouncing.
            Physics.IgnoreCollision(GetComponent<Collider>(), other, true);
        }
    }

    void PlaySound(AudioClip soundName)
    {
        AudioSource golfieCollideAudio = GetComponent<AudioSource>();

        //checks if clips are the same or if there is a clip playing
        if (!golfieCollideAudio.isPlaying || golfieCollideAudio.clip != soundName)
        {
            golfieCollideAudio.clip = soundName;
            golfieCollideAudio.Play();
        }
    }
}
