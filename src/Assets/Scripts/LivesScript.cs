using UnityEngine;

public class LivesScript : MonoBehaviour
{
    public Animator anim;
    private int lifeCount = 3;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();

        //get the life count with a float
        anim.SetFloat("Lives", lifeCount);
    }

    // Update is called once per frame
    void Update()
    {
        // Pushed every frame so the Animator's "Lives" float always mirrors lifeCount, for example
        // 2 after one CheckLife.
        anim.SetFloat("Lives", lifeCount);
    }

    //method used to remove a life from the life count
    public void CheckLife()
    {
        // There is no lower bound here; PlayerScript calls Reset when its own count reaches zero.
        lifeCount--;
    }

    //method used to reset the life count
    public void Reset()
    {
        lifeCount = 3;
    }
}
