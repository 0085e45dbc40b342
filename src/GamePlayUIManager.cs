/*
 * Drives the in-race UI: one panel among gameplay, pause, time-out and complete is shown at a
 * time, and the crash case hides all four. Pause and resume switch Time.timeScale between 0 and 1,
 * and the home and restart paths set it back to 1 before loading another scene. The control scheme
 * stored in BUTTON_HANDLE is mirrored both to the button colours and to the RCC_Settings steering
 * flags. Restart and next race reload the active scene through LoadMyAsyncScene, which fills a
 * progress bar, and the complete panel reads its time and reward from LevelTimerAndReward.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayUIManager : MonoBehaviour {

	public GameObject _loadingScreen;

	public GameObject _gamePlayPanel;
	public GameObject _pausePanel;
	public GameObject _timeOutPanel;
	public GameObject _completePanel;

	public Text _cmpltRwrdVal;
	public Text _cmpltDistValue;
	public Text _cmpltTimeVal;


	//TimeOut//
	public LevelTimerAndReward _levelTimeAndReward;

	public GameObject _floatText;

	public Button _tiltImage;
    public Button _touchButtonImg;
    public Button _steeringImage;

    [Header("White Color Of Controls Button")]
    public ColorBlock _myWhiteBlock;
    [Header("Green Color Of Controls Button")]
    public ColorBlock _myGreenBlock;
	
	public GameObject _dotImage;

    private AsyncOperation ao;

    public Image Fillbar;

    void Start()
    {
        // GetFloat returns 0 when VOLUME was never saved.
        AudioListener.volume = PlayerPrefs.GetFloat("VOLUME");
		GamePlayPanelActive();
        ControlSelection();

		// BUTTON_HANDLE 0 is tilt, 1 is touch buttons and 2 is the steering wheel; the active one
		// gets the green colour block, and other values leave the colours unchanged.
		switch (PlayerPrefs.GetInt("BUTTON_HANDLE")) {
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
    }

	/// <summary>
	/// This Function Enable GamePlay Panel.
	/// </summary>
	public void GamePlayPanelActive(){
		_gamePlayPanel.SetActive(true);
		_pausePanel.SetActive(false);
		_timeOutPanel.SetActive(false);
		_completePanel.SetActive(false);
	}
	
	/// <summary>
	/// This Function Enable Pause Panel.
	/// </summary>
	public void PausePanelActive(){
		_gamePlayPanel.SetActive(false);
		_pausePanel.SetActive(true);
		_timeOutPanel.SetActive(false);
		_completePanel.SetActive(false);
	}
	
	/// <summary>
	/// This Function Hides All Panels On Crash.
	/// </summary>
	public void CrashedPanelActive(){
		_gamePlayPanel.SetActive(false);
		_pausePanel.SetActive(false);
		_timeOutPanel.SetActive(false);
		_completePanel.SetActive(false);
	}
	
	/// <summary>
	/// This Function Enable Timeout Panel.
	/// </summary>
	public void TimeOutPanelActive(){
		_gamePlayPanel.SetActive(false);
		_pausePanel.SetActive(false);
		_timeOutPanel.SetActive(true);
		_completePanel.SetActive(false);
	}
	
	/// <summary>
	/// This Function Enable Complete Panel.
	/// </summary>
	public void CompletePanelActive(){
		_gamePlayPanel.SetActive(false);
		_pausePanel.SetActive(false);
		_timeOutPanel.SetActive(false);
		_completePanel.SetActive(true);
		LevelCompletedDetailsFunction();
	}
	
	/// <summary>
	/// This Function Handle Level Finished Details.
	/// </summary>
	public void LevelCompletedDetailsFunction(){
		// Elapsed time is the taken time minus the level's given time; 65 seconds gives minutes 01
		// and seconds 5, shown as 01  : 5 since seconds are not zero-padded.
		float elapsedTime = _levelTimeAndReward._takenTime - LevelTimerAndReward._levelGivenTime;
		string minutes = ((int)(elapsedTime / 60)).ToString("00");
		string seconds = (elapsedTime % 60).ToString("0");
		_cmpltTimeVal.text = minutes + "  : " + seconds;
		_cmpltRwrdVal.text = "" + LevelTimerAndReward._levelGivenReward + "  $";
	}

    /// <summary>
    /// This Function Handle Player Controls.
    /// </summary>
    public void ControlSelection()
	{
       // Touch buttons (value 1) turn both steering flags off; any value other than 0 to 2 leaves
       // RCC_Settings as it was.
       if (PlayerPrefs.GetInt("BUTTON_HANDLE") == 0)
        {
            RCC_Settings.instance.useAccelerometerForSteering = true;
            RCC_Settings.instance.useSteeringWheelForSteering = false;
        }
        else if (PlayerPrefs.GetInt("BUTTON_HANDLE") == 1)
        {
            RCC_Settings.instance.useAccelerometerForSteering = false;
            RCC_Settings.instance.useSteeringWheelForSteering = false;
        }
        else if (PlayerPrefs.GetInt("BUTTON_HANDLE") == 2)
        {
            RCC_Settings.instance.useSteeringWheelForSteering = true;
            RCC_Settings.instance.useAccelerometerForSteering = false;
        }
	}

	/// <summary>
	/// This Function On Home Button 
	/// </summary>
	public void GoToHome(){
        StartAppAdManager._startAppInstance.ShowStartApInterstitialAd();
        _loadingScreen.SetActive(true);
        SceneManager.LoadScene("MainMenu");
		// Time.timeScale persists across scene loads, so a game paused at 0 would stay frozen in
		// the menu without this reset.
		Time.timeScale = 1;
	}

	public void GoToHomeAll(){
        StartAppAdManager._startAppInstance.ShowStartApInterstitialAd();
        Time.timeScale = 1;
		SceneManager.LoadScene("MainMenu");
	}

	/// <summary>
	/// This Function On Restart Level Button 
	/// </summary>
	public void RestartAll(){
        StartAppAdManager._startAppInstance.ShowStartApInterstitialAd();
        _loadingScreen.SetActive(true);
        // Set before the coroutine starts because WaitForSeconds runs on scaled time and would not
        // finish at a timeScale of 0.
        Time.timeScale = 1;
		StartCoroutine (LoadMyAsyncScene (SceneManager.GetActiveScene ().name));
	}

	/// <summary>
	/// This Function On Resume Button In Pause Panel To Resern Level
	/// </summary>
	public void ResumePause(){
		Time.timeScale = 1;
		GamePlayPanelActive();
	}
	
	/// <summary>
	/// This Function On Pause Button Active Pause Panel.
	/// </summary>
	public void GamePause(){
		Time.timeScale = 0;
		PausePanelActive();
	}

	/// <summary>
	/// This Function Manage All Scenes In Game.
	/// </summary>
	public void PlayeNextLevel(){
        StartAppAdManager._startAppInstance.ShowStartApInterstitialAd();
        _loadingScreen.SetActive(true);
		// The integer overload excludes the maximum, so the track is 1 or 2.
		int randEnv = Random.Range(1,3);
		PlayerPrefs.SetInt("SELECTED_ENV",randEnv);
		// Moves on only while the next race is already unlocked: SELECTED_RACE 3 with
		// COMPLETED_RACE 5 becomes 4 and reloads this scene, while SELECTED_RACE 5 returns to
		// build index 0.
		if(PlayerPrefs.GetInt("SELECTED_RACE")< PlayerPrefs.GetInt("COMPLETED_RACE"))
		{
			PlayerPrefs.SetInt("SELECTED_RACE",PlayerPrefs.GetInt("SELECTED_RACE")+1);
			StartCoroutine (LoadMyAsyncScene (SceneManager.GetActiveScene ().name));
		}else
		{
			SceneManager.LoadScene(0);	
		}
	}

	/// <summary>
	/// This Function Change Values In Float Text.
	/// </summary>
	public void ResetFloatTextValue(){
		_floatText.GetComponent<Text>().text = string.Empty;
		_floatText.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();
	}

	/// <summary>
	/// This Function Give Permission To Dynamically Change Controls.
	/// </summary>

	public void TiltControlSelection()
	{
        // Saves the choice, recolours the three buttons and applies it to RCC_Settings right away;
        // the other two selectors follow the same steps.
        PlayerPrefs.SetInt("BUTTON_HANDLE", 0);
        _tiltImage.colors = _myGreenBlock;
        _touchButtonImg.colors = _myWhiteBlock;
        _steeringImage.colors = _myWhiteBlock;
        ControlSelection();
    }
	
	public  void ButtonControlSelection()
	{
        PlayerPrefs.SetInt("BUTTON_HANDLE", 1);
        _tiltImage.colors = _myWhiteBlock;
        _touchButtonImg.colors = _myGreenBlock;
        _steeringImage.colors = _myWhiteBlock;
        ControlSelection();

    }
	
	public void SteeringControlSelection()
	{
        PlayerPrefs.SetInt("BUTTON_HANDLE", 2);
        _tiltImage.colors = _myWhiteBlock;
        _touchButtonImg.colors = _myWhiteBlock;
        _steeringImage.colors = _myGreenBlock;
        ControlSelection();

    }

    /// <summary>
    /// Waits two scaled seconds, then loads the scene asynchronously and copies its progress into
    /// Fillbar each frame until the load is done.
    /// </summary>
    IEnumerator LoadMyAsyncScene(string _name)
    {
        yield return new WaitForSeconds(2.0f);
        ao = SceneManager.LoadSceneAsync(_name);
        
         while(!ao.isDone)
         {
            Fillbar.fillAmount = ao.progress;
             yield return null;
         }
     }
}
