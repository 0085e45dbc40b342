/*
 * Keeps the music AudioSource and the on-marker in step with the saved SOUND value, 1 for on and 0
 * for off. The value defaults to on the first time. PlayStopSound flips it and saves it at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{

    public GameObject _dotImage;
   
    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("SOUND"))
        {

            print("hhhh");
            PlayerPrefs.SetInt("SOUND",1);
        }

        // Any value other than 0 or 1 matches neither branch and leaves the sound as it was.
        if (PlayerPrefs.GetInt("SOUND") == 1)
        {
            GetComponent<AudioSource>().Play();
            _dotImage.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("SOUND") == 0)
        {

            GetComponent<AudioSource>().Stop();
            _dotImage.SetActive(false);
        }
    }

    public void PlayStopSound()
    {

        if (PlayerPrefs.GetInt("SOUND") == 1)
        {

            PlayerPrefs.SetInt("SOUND",0);
           
            GetComponent<AudioSource>().Stop();
            _dotImage.SetActive(false);
        }

       else if (PlayerPrefs.GetInt("SOUND") == 0)
        {

            PlayerPrefs.SetInt("SOUND",1);
            
            GetComponent<AudioSource>().Play();
            _dotImage.SetActive(true);
        }

    }

   

 
}
