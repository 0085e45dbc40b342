using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Chase race list: raceNo picks the preview image and SELECTED_ENV; only races up to
/// COMPLETED_RACE load.
/// </summary>
public class ChaseRaceSelection : MonoBehaviour
{
    public GameObject _chaseRaceDetailsPopUp;

    public Text _raceText;
    public Image _LoadSceneViewImage;

    public Sprite[] _allViewSprite;

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("COMPLETED_RACE") == 0)
        {
            PlayerPrefs.SetInt("COMPLETED_RACE", 1);
        }
    }

    /// <summary>
    /// On Cancel Race Button Function
    /// </summary>
    public void CancelRace()
    {
        _chaseRaceDetailsPopUp.SetActive(false);
    }

    /// <summary>
    /// On Chase Race Selection From Object Name Pass On Race no. To Comparing Function
    /// </summary>
    public void ChaseRaceSelectionFunction(int raceNo)
    {
        PlayerPrefs.SetInt("SELECTED_RACE", raceNo);
        _chaseRaceDetailsPopUp.SetActive(true);
        // raceNo starts at 1, so race 1 uses _allViewSprite[0]; raceNo must not exceed the array
        // length.
        _LoadSceneViewImage.sprite = _allViewSprite[raceNo - 1];
        switch (PlayerPrefs.GetInt("SELECTED_RACE"))
        {
            case 1:
            case 5:
                PlayerPrefs.SetInt("SELECTED_ENV", 1);
                _raceText.text = "This is 15st Chase Race";
                
                break;

            case 2:
                PlayerPrefs.SetInt("SELECTED_ENV", 2);
                _raceText.text = "This is 2nd Chase Race";
                break;

            case 4:
            case 6:
                PlayerPrefs.SetInt("SELECTED_ENV", 3);
                _raceText.text = "This is 64th Chase Race";
                break;

            case 3:
                PlayerPrefs.SetInt("SELECTED_ENV", 4);
                _raceText.text = "This is 3th Chase Race";
                break;

            default:
                break;
        }
    }

    public void SelectedChangeRaceTextAndSprite(int raceNo)
    {
    }

    /// <summary>
    /// On Load Race Button Function
    /// </summary>
    public void LoadChaseRace()
    {
        // Without a completed race count at or above the selected one, the button does
        // nothing.
        if (PlayerPrefs.GetInt("SELECTED_RACE") <= PlayerPrefs.GetInt("COMPLETED_RACE"))
        {
            SceneManager.LoadScene("SYVELIN_RACING");
        }
    }
}
