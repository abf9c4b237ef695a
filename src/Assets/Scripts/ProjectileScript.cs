using UnityEngine;

public class ProjectileScript : MonoBehaviour
{
    public Transform golfie;
    public float projectileSpeed = 20f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        float moveDistance = Time.deltaTime * projectileSpeed;
        // Moves along local y, so the object's rotation decides the world direction. A negative
        // speed reverses it at 20 units per second.
        transform.Translate(0f, moveDistance, 0f);
    }

    public void Direction(bool moveRight)
    {
        if (moveRight)
        {
            // Only the sign matters here; any inspector value is replaced by 20 or -20.
            projectileSpeed = 20;

        } else
        {
            projectileSpeed = -20;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        //if the projectile hits the golfie delete the projectile
        if (other.tag == "Golfie")
        {
            Destroy(gameObject);
        }
    }
}
