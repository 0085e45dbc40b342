/*
 * Handles the career race picker: a race button's object name gives the race number. That number
 * is saved as SELECTED_RACE, turned into a SELECTED_ENV track value by LoadCarrearRaceData, and
 * used to pick the popup's text and preview sprite. LoadCarrearRace then opens the racing scene
 * only if that race is not past COMPLETED_RACE. Start seeds both progress keys on a first run,
 * since GetInt returns 0 for unsaved keys.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Career race list: maps races 1 to 18 to a preview image and a SELECTED_ENV track, and only lets
/// races up to COMPLETED_RACE be loaded.
/// </summary>
public class CarrearRaceSelection : MonoBehaviour
{
    public GameObject _CarrearRaceDetailsPopUp;

    public Text _raceText;
    public Image _LoadSceneViewImage;

    public Sprite[] _allViewSprite;

    public GameObject _loadingScreen;

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("COMPLETED_RACE") == 0)
        {
            PlayerPrefs.SetInt("COMPLETED_RACE", 1);
            PlayerPrefs.SetInt("SELECTED_ENV", 1);
        }
    }

    /// <summary>
    /// On Cancel Race Button Function
    /// </summary>
    public void CancelRace()
    {
        _CarrearRaceDetailsPopUp.SetActive(false);
    }

    /// <summary>
    /// On Chase Race Selection From Object Name Pass On Race no. To Comparing Function
    /// </summary>
    public void CarrearRaceSelectionFunction()
    {
        int clickedRaceNo;
        // The clicked button's name must be a plain integer such as 7; otherwise int.Parse throws
        // FormatException and the popup is never opened.
        string myName = EventSystem.current.currentSelectedGameObject.name;
        print("Selected race Name ===" + myName);
        clickedRaceNo = int.Parse(myName);
        print("Selected race Number==" + clickedRaceNo);

        PlayerPrefs.SetInt("SELECTED_RACE", clickedRaceNo);
        _CarrearRaceDetailsPopUp.SetActive(true);
        // Called after SELECTED_RACE is saved because it reads the race back from PlayerPrefs.
        LoadCarrearRaceData();

        // Races share sprites in groups of three, and these groups differ from the track groups:
        // race 5 shows sprite 4 but gets SELECTED_ENV 1, while race 13 shows sprite 1 with
        // SELECTED_ENV 2. Numbers outside 1 to 18 keep the previous text and sprite.
        switch (PlayerPrefs.GetInt("SELECTED_RACE"))
        {
            case 1:
            case 8:
            case 17:
                _raceText.text = "This is 1st Chase Race";
                _LoadSceneViewImage.sprite = _allViewSprite[0];
                break;

            case 2:
            case 9:
            case 13:
                _raceText.text = "This is 2nd Chase Race";
                _LoadSceneViewImage.sprite = _allViewSprite[1];
                break;

            case 4:
            case 10:
            case 14:
                _raceText.text = "This is 3th Chase Race";
                _LoadSceneViewImage.sprite = _allViewSprite[2];
                break;

            case 3:
            case 7:
            case 18:
                _raceText.text = "This is 4th Chase Race";
                _LoadSceneViewImage.sprite = _allViewSprite[3];
                break;

            case 5:
            case 11:
            case 15:
                _raceText.text = "This is 5th Chase Race";
                _LoadSceneViewImage.sprite = _allViewSprite[4];
                break;

            case 6:
            case 12:
            case 16:
                _raceText.text = "This is 6th Chase Race";
                _LoadSceneViewImage.sprite = _allViewSprite[5];
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// On Load Race Button Function
    /// </summary>
    public void LoadCarrearRace()
    {
        // With COMPLETED_RACE 3, races 1 to 3 load and race 4 does nothing.
        if (PlayerPrefs.GetInt("SELECTED_RACE") <= PlayerPrefs.GetInt("COMPLETED_RACE"))
        {
            _loadingScreen.SetActive(true);
            SceneManager.LoadScene("SYVELIN_RACING");
        }
    }

    /// <summary>
    /// Switch operation to set racing Environment
    /// </summary>
    public void LoadCarrearRaceData()
    {
        // Any race number outside 1 to 18 leaves SELECTED_ENV at its previous value.
        switch (PlayerPrefs.GetInt("SELECTED_RACE"))
        {
            case 1:
            case 5:
            case 8:
            case 11:
            case 15:
            case 17:
                PlayerPrefs.SetInt("SELECTED_ENV", 1);
                break;

            case 2:
            case 9:
            case 13:
                PlayerPrefs.SetInt("SELECTED_ENV", 2);
                break;

            case 4:
            case 6:
            case 10:
            case 12:
            case 14:
            case 16:
                PlayerPrefs.SetInt("SELECTED_ENV", 3);
                break;

            case 3:
            case 7:
            case 18:
                PlayerPrefs.SetInt("SELECTED_ENV", 4);
                break;

            default:
                break;
        }
    }
}
