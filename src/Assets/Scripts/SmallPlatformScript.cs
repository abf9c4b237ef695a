using UnityEngine;

public class SmallPlatformScript : MonoBehaviour
{
    public Transform Player;

    private Collider platformCollider;
    private bool downClick = false;
    private float timer = 0f;

    // Start is called before the first frame update
    void Start()
    {
        platformCollider = GetComponent<Collider>();
    }

    // Update is called once per frame
    void Update()
    {
        //check for down click
        if (downClick)
        {
            // After a down press the collider stays off for 0.35 s so the player can drop through.
            timer = timer + Time.deltaTime;
        }

        //check if event is over in ms and rest everything
        if (timer >= .35f)
        {
            downClick = false;
            timer = 0f;
            print("time off");
        }


        //during down press
        if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
        {
            downClick = true;
            platformCollider.enabled = false;
        }

        //during jump
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // When downClick is false, the height check below overrides this in the same frame.
            platformCollider.enabled = false;
        }

        //turns collider on except for the down press case
        if (downClick == false)
        {
            // Solid only when the player is at least 1 unit above the platform's origin, so it can
            // be jumped through from below.
            if (Player.transform.position.y >= transform.position.y + 1f)
            {
                platformCollider.enabled = true;
                print("on");
            } else {
                platformCollider.enabled = false; //turn off
            }
        }

        //fixes weird bug for some platforms (was causing the player to land without this)
        if (Player.transform.position.y <= transform.position.y + 1f) 
        {
            // At exactly 1 unit above, both checks match. This one runs last, so the collider ends
            // up off.
            platformCollider.enabled = false;
            print("off");
        }
    }
}
