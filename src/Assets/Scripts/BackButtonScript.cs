using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButtonScript : MonoBehaviour
{
    public AudioClip buttonSound;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Plays the click sound and then loads build index 0, so the scene order in build settings
    /// must keep the target at index 0.
    /// </summary>
    public void BackButton()
    {
        PlaySound(buttonSound);
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Needs an AudioSource on this object. The clip is restarted only if nothing is playing or a
    /// different clip is set, so repeated calls never cut a playing clip short.
    /// </summary>
    void PlaySound(AudioClip soundName)
    {
        AudioSource buttonSoundsAudio = GetComponent<AudioSource>();

        //checks if clips are the same or if there is a clip playing
        if (!buttonSoundsAudio.isPlaying || buttonSoundsAudio.clip != soundName)
        {
            buttonSoundsAudio.clip = soundName;
            buttonSoundsAudio.Play();
        }
    }
}
