using UnityEngine;

public class PowerUpScript : MonoBehaviour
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
        //if player hits collider on the icon call the save player position method
        if (other.gameObject.name == "Player")
        {
            // The pickup doubles as a checkpoint: the save point moves to this icon before the
            // icon is destroyed.
            Player.GetComponent<PlayerScript>().SavePos(transform.position);
            Destroy(gameObject);
        }
    }
}
