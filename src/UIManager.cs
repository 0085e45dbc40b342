/*
 * Drives the main menu. Each PanelActive method turns its own screen on, turns off the others it
 * lists, and starts that screen's DOTween animations. Start applies first-run defaults, restores
 * the saved control-mode highlight and hides the lock image of each race already unlocked.
 * LateUpdate redraws both cash labels from TOTAL_CASH every frame and opens the exit panel on
 * Escape from the main menu. Other buttons save a control mode, request a rewarded video, show the
 * leaderboard or open store and policy pages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class UIManager : MonoBehaviour
{

    public GameObject MenuPanel;
    public GameObject GaragePanel;
    public GameObject SettingPanel;

    public GameObject ExitPanel;

    public GameObject TimeRacePanel;

    public GameObject CheckpointRacePanel;

    public GameObject _allRacePanel;

    public GameObject _ModePanel;

    public GameObject _AllCarDetails;

    public Text _menuCoinValue;

    public Text _garageCoinValue;

    public Text _raceSectionTxt;

    public Sprite _TimeAttackImg;

    public Sprite _expertImg;

    public Image _defaultImg;

    public GameObject _allCarObj;

    public Button _tiltImage;

    public Button _touchButtonImg;

    public Button _steeringImage;

    [Header("White Color Of Controls Button")]
    public ColorBlock _myWhiteBlock;

    [Header("Green Color Of Controls Button")]
    public ColorBlock _myGreenBlock;

    public GameObject _dotImage;

   

    /// <summary>
    /// Lock overlays in race order; Start hides the first COMPLETED_RACE - 1 of them.
    /// </summary>
    public GameObject[] _allLockImages;






    [Header("All Animation Button")]

    public DOTweenAnimation[] _menuButtonAnim;

    public DOTweenAnimation _exitPanelAnim;

    public DOTweenAnimation _settingPanelAnim;

    public DOTweenAnimation[] _modeButtonAnim;

    public DOTweenAnimation[] _timeAttackAnim;

    public DOTweenAnimation[] _expertRaceAnim;





    // Start is called before the first frame update
    void Start()
    {
        // VOLUME doubles as the first-run marker: BUTTON_HANDLE is only defaulted to 1, touch
        // buttons, when VOLUME has never been saved.
        if (!PlayerPrefs.HasKey("VOLUME"))
        {

            PlayerPrefs.SetFloat("VOLUME", 1f);

            PlayerPrefs.SetInt("BUTTON_HANDLE", 1);

        }


        MenuPanelActive();

        _menuCoinValue.text = "" + PlayerPrefs.GetInt("TOTAL_CASH")+"  $";

        _garageCoinValue.text = "" + PlayerPrefs.GetInt("TOTAL_CASH") + "  $";


        // Mirrors the three ControlSelection methods, so the saved mode is highlighted green on
        // return; any value other than 0, 1 or 2 leaves the Inspector colours.
        switch (PlayerPrefs.GetInt("BUTTON_HANDLE"))
        {
            case 0:
              _tiltImage.colors = _myGreenBlock;

                _touchButtonImg.colors = _myWhiteBlock;

                _steeringImage.colors = _myWhiteBlock;

                break;

            case 1:

                _tiltImage.colors = _myWhiteBlock;

                _touchButtonImg.colors = _myGreenBlock;

                _steeringImage.colors = _myWhiteBlock;




                break;

            case 2:
                _tiltImage.colors = _myWhiteBlock;

                _touchButtonImg.colors = _myWhiteBlock;

                _steeringImage.colors = _myGreenBlock;



                break;

            default:
                break;

        }


        // Example: COMPLETED_RACE 4 hides locks 0 to 2, while 0 or 1 hides none. With
        // COMPLETED_RACE capped at 12, the array needs at least 11 entries.
        for (int i = 0; i < PlayerPrefs.GetInt("COMPLETED_RACE")-1; i++)
        {
               _allLockImages[i].SetActive(false);
        }



    }

    private void LateUpdate()
    {
        // Refreshed every frame so any change to TOTAL_CASH shows without a separate update call.
        _menuCoinValue.text = "" + PlayerPrefs.GetInt("TOTAL_CASH") + "  $";

        _garageCoinValue.text = "" + PlayerPrefs.GetInt("TOTAL_CASH") + "  $";


        // Escape opens the exit panel only from the main menu; other screens ignore it here.
        if (Input.GetKeyDown(KeyCode.Escape) && MenuPanel.activeInHierarchy)
        {
            ExitPanelActive();
        }
    }


    public void MenuPanelActive()
    {
        // Start also calls this method, so the menu is the first screen shown and the car display
        // starts hidden.
        _allRacePanel.SetActive(false);
        MenuPanel.SetActive(true);
        GaragePanel.SetActive(false);

        SettingPanel.SetActive(false);

        ExitPanel.SetActive(false);

        TimeRacePanel.SetActive(false);

        CheckpointRacePanel.SetActive(false);

        _ModePanel.SetActive(false);


       

        MenuButtonAnimationForward();

        _allCarObj.SetActive(false);

        // Plays the settings animation backwards so it starts from its beginning the next time the
        // settings panel opens.
        SettingPanelAnimationBackward();

    }


    /// <summary>
    /// Leaves _allRacePanel as it is, unlike MenuPanelActive; SettingPanelActive does the same.
    /// </summary>
    public void ExitPanelActive()
    {
        MenuPanel.SetActive(false);
        GaragePanel.SetActive(false);

       

        SettingPanel.SetActive(false);

        ExitPanel.SetActive(true);

        TimeRacePanel.SetActive(false);

        CheckpointRacePanel.SetActive(false);

        _ModePanel.SetActive(false);

        ExitPanelAnimationForward();

        _allCarObj.SetActive(false);

    }


    public void SettingPanelActive()
    {
        MenuPanel.SetActive(false);
        GaragePanel.SetActive(false);

       

        SettingPanel.SetActive(true);

        ExitPanel.SetActive(false);

        TimeRacePanel.SetActive(false);

        CheckpointRacePanel.SetActive(false);

        _ModePanel.SetActive(false);

        _allCarObj.SetActive(false);

        SettingPanelAnimationForward();
    }


    /// <summary>
    /// Time Attack and Expert Zone share _allRacePanel and differ in title, header sprite, which
    /// list is shown and which buttons animate.
    /// </summary>
    public void TimeRacePanelActive()
    {

        _raceSectionTxt.text = "Time Attack";

        _defaultImg.sprite = _TimeAttackImg;

        _allRacePanel.SetActive(true);

        MenuPanel.SetActive(false);
        GaragePanel.SetActive(false);

      

        SettingPanel.SetActive(false);

        ExitPanel.SetActive(false);

        TimeRacePanel.SetActive(true);

        CheckpointRacePanel.SetActive(false);

        _ModePanel.SetActive(false);

        TimeAttackAnimationForward();

        _allCarObj.SetActive(false);

        


    }

    public void CheckpointRacePanelActive()
    {

        _defaultImg.sprite = _expertImg;

        _raceSectionTxt.text = "Expert Zone";

        _allRacePanel.SetActive(true);

        MenuPanel.SetActive(false);
        GaragePanel.SetActive(false);

     

        SettingPanel.SetActive(false);

        ExitPanel.SetActive(false);

        TimeRacePanel.SetActive(false);

        CheckpointRacePanel.SetActive(true);

        _ModePanel.SetActive(false);

        ExpertZoneAnimationForward();

        _allCarObj.SetActive(false);

        


    }

    /// <summary>
    /// Sets only the title, so the header sprite stays whichever of the two race screens last set
    /// it, and no animation plays.
    /// </summary>
    public void WinningRacePanelActive()
    {

        _raceSectionTxt.text = "Winning";

        _allRacePanel.SetActive(true);

        MenuPanel.SetActive(false);
        GaragePanel.SetActive(false);

     

        SettingPanel.SetActive(false);

        ExitPanel.SetActive(false);

        TimeRacePanel.SetActive(false);

        CheckpointRacePanel.SetActive(false);

        _ModePanel.SetActive(false);

        _allCarObj.SetActive(false);


    }

    /// <summary>
    /// Shows the car display object, which every other panel method hides; _allRacePanel is left
    /// untouched.
    /// </summary>
    public void GaragePanelActive()
    {

        MenuPanel.SetActive(false);
        GaragePanel.SetActive(true);

       

        SettingPanel.SetActive(false);

        ExitPanel.SetActive(false);

        TimeRacePanel.SetActive(false);

        CheckpointRacePanel.SetActive(false);

        _allCarObj.SetActive(true);

        _ModePanel.SetActive(false);

      
    }


    /// <summary>
    /// Hides the garage and the car display, then plays the mode buttons' animations; SettingPanel
    /// and ExitPanel keep their state.
    /// </summary>
    public void ModePanelActive()
    {
        _allCarObj.SetActive(false);

        _ModePanel.SetActive(true);

        GaragePanel.SetActive(false);
        _allRacePanel.SetActive(false);

        MenuPanel.SetActive(false);

        TimeRacePanel.SetActive(false);

        CheckpointRacePanel.SetActive(false);

        _allRacePanel.SetActive(false);

        ModeAnimationForward();

    }


    /// <summary>
    /// Exit does not close the app itself; it hands the exit to AdOnExit on the static ad manager
    /// instance.
    /// </summary>
    public void Exit()
    {
        StartAppAdManager._startAppInstance.AdOnExit();
    }


    /// <summary>
    /// VIDEO_AD 1 marks the rewarded video as a free-cash request; RepairMyCar in
    /// PlayerCarGenerator saves 2 for a repair.
    /// </summary>
    public void FreeCashWatchVideo()
    {

        PlayerPrefs.SetInt("VIDEO_AD", 1);

        UnityAds20._UnityAdInstance.ShowRewardedAd();




    }

    public void WhereIM()
    {

        // Opens the same leaderboard that LevelCompleteScript submits TOTAL_XP to.
        _GoogleService.ShowLeaderBoard("YOUR_LEADERBOARD_ID");

    }


    /// <summary>
    /// Unlocks the next race without playing it, up to the same cap of 12 that the finish triggers
    /// use.
    /// </summary>
    public void DevelopingCompletedChaseRace()
    {

        if (PlayerPrefs.GetInt("COMPLETED_RACE") < 12)
        {

            PlayerPrefs.SetInt("COMPLETED_RACE", PlayerPrefs.GetInt("COMPLETED_RACE") + 1);

        }


    }


    /// <summary>
    /// Each selection saves the mode and recolours all three buttons so exactly one is green; Start
    /// applies the same colours from the saved value.
    /// </summary>
    public void TiltControlSelection()
    {

        PlayerPrefs.SetInt("BUTTON_HANDLE", 0);

        // BUTTON_HANDLE: 0   TILT
        // BUTTON_HANDLE: 1   BUTTON
        // BUTTON_HANDLE: 2   STEERING

        _tiltImage.colors = _myGreenBlock;

        _touchButtonImg.colors = _myWhiteBlock;

        _steeringImage.colors = _myWhiteBlock;

    }

    public void ButtonControlSelection()
    {

        PlayerPrefs.SetInt("BUTTON_HANDLE", 1);

        // BUTTON_HANDLE: 0   TILT
        // BUTTON_HANDLE: 1   BUTTON
        // BUTTON_HANDLE: 2   STEERING

        _tiltImage.colors = _myWhiteBlock;

        _touchButtonImg.colors = _myGreenBlock;

        _steeringImage.colors = _myWhiteBlock;

    }

    public void SteeringControlSelection()
    {

        PlayerPrefs.SetInt("BUTTON_HANDLE", 2);

        // BUTTON_HANDLE: 0   TILT
        // BUTTON_HANDLE: 1   BUTTON
        // BUTTON_HANDLE: 2   STEERING

        _tiltImage.colors = _myWhiteBlock;

        _touchButtonImg.colors = _myWhiteBlock;

        _steeringImage.colors = _myGreenBlock;

    }


    public void RateIt()
    {
        // Builds the store page address from the app's own identifier, so it follows whatever
        // package the build uses.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL("https://sites.google.com/view/norronorgamestudio/home");
    }


    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=NorroNorgamestudio");
    }





    /// <summary>
    /// Each animation helper calls DOPlayForward or DOPlayBackwards on every entry of its array; an
    /// empty array does nothing.
    /// </summary>
    public void MenuButtonAnimationForward()
    {
        for (int i = 0; i < _menuButtonAnim.Length; i++)
        {
            _menuButtonAnim[i].DOPlayForward();
        }
    }

    public void MenuButtonAnimationBackward()
    {
        for (int i = 0; i < _menuButtonAnim.Length; i++)
        {
            _menuButtonAnim[i].DOPlayBackwards();
        }
    }


    public void ExitPanelAnimationForward()
    {

        _exitPanelAnim.DOPlayForward();

    }

    public void ExitPanelAnimationBackward()
    {

        _exitPanelAnim.DOPlayBackwards();

    }

    public void SettingPanelAnimationForward()
    {

        _settingPanelAnim.DOPlayForward();

    }

    public void SettingPanelAnimationBackward()
    {

        _settingPanelAnim.DOPlayBackwards();

    }

    public void ModeAnimationForward()
    {
        for (int i = 0; i < _modeButtonAnim.Length; i++)
        {

            _modeButtonAnim[i].DOPlayForward();
        }

    }


    public void ModeAnimationBackWard()
    {
        for (int i = 0; i < _modeButtonAnim.Length; i++)
        {

            _modeButtonAnim[i].DOPlayBackwards();
        }

    }

    public void TimeAttackAnimationForward()
    {
        for (int i = 0; i < _timeAttackAnim.Length; i++)
        {

            _timeAttackAnim[i].DOPlayForward();
        }

    }


    public void TimeAttackAnimationBackWard()
    {
        for (int i = 0; i < _timeAttackAnim.Length; i++)
        {

            _timeAttackAnim[i].DOPlayBackwards();
        }

    }

   


    public void ExpertZoneAnimationForward()
    {
        for (int i = 0; i < _expertRaceAnim.Length; i++)
        {

            _expertRaceAnim[i].DOPlayForward();
        }

    }


    public void ExpertZoneAnimationBackWard()
    {
        for (int i = 0; i < _expertRaceAnim.Length; i++)
        {

            _expertRaceAnim[i].DOPlayBackwards();
        }

    }















}
