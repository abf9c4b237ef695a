using UnityEngine;
using UnityEngine.SceneManagement;

public class HowToPlayButtonScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void HowToPlayButton()
    {
        // Loads build index 2, so this depends on the scene order in build settings.
        SceneManager.LoadScene(2);
    }

    
}
