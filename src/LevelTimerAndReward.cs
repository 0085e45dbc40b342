/*
 * Runs the race countdown and holds the race's rewards as statics that the finish triggers read.
 * Start zeroes everything, and LevelAssignTime then loads time, cash and XP for SELECTED_RACE.
 * LateUpdate counts down and redraws the clock while no finish, fail or pause is active. Once the
 * time drops below zero it fails the race once and shows the time-out panel three seconds later.
 * AddMoreTime and AddCheckPointTime extend the remaining time from outside.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTimerAndReward : MonoBehaviour
{
    /// <summary>
    /// Seconds left. It is static so other scripts can read it, and Start resets it because statics
    /// keep their value across scene loads.
    /// </summary>
    public static float _levelGivenTime;

    public static int _levelGivenReward;

    public GamePlayUIManager _gameController;

    public Text _showLeftTimeTxt;
    /// <summary>
    /// Starting time plus every bonus added later, so it grows while _levelGivenTime shrinks.
    /// </summary>
    public float _takenTime;
    public RCC_Camera _rccCameraScript;

    /// <summary>
    /// XP granted on finishing; races 13 to 18 never set it, so it stays 0 from Start.
    /// </summary>
    public static int XP;

    // Start is called before the first frame update
    void Start()
    {
        _levelGivenTime = 0f;

        _takenTime = 0f;

        _levelGivenReward = 0;

        XP = 0;

        LevelAssignTime();

    }

    // Update is called once per frame
    void LateUpdate()
    {
        // Pausing freezes the countdown because this branch, the only one that subtracts time, is
        // skipped while the pause panel is shown.
        if (_levelGivenTime > 0 && !LevelCompleteScript._levelCompleted && !LevelFailedScript._levelFailed && !_gameController._pausePanel.activeInHierarchy)
        {

            _levelGivenTime -= Time.deltaTime;

            // The cast binds before the division, so whole seconds are split: 125.7 gives 125,
            // shown as 02 : 05.
            string minutes = ((int)_levelGivenTime / 60).ToString("00");
            string seconds = ((int)_levelGivenTime % 60).ToString("00");


            _showLeftTimeTxt.text = minutes + "  : " + seconds;


            if (Input.GetKeyDown(KeyCode.Escape) && !_gameController._pausePanel.activeInHierarchy)
            {
                _gameController.PausePanelActive();
            }

        }
        else if (_levelGivenTime < 0 && !LevelCompleteScript._levelCompleted && !LevelFailedScript._levelFailed)
        {
            // Reached on the first frame the countdown goes below zero; clamping to 0 and setting
            // the fail flag keep this block from running again. A value of exactly 0, as left by
            // an unknown race number, matches neither branch, so no clock runs and no time-out
            // fires.
            _levelGivenTime = 0;

            _showLeftTimeTxt.text = "0 : 0"; 




            if (_levelGivenTime == 0 && !LevelCompleteScript._levelCompleted && !LevelFailedScript._levelFailed)
            {
                _rccCameraScript.enabled = false;

                LevelFailedScript._levelFailed = true;

                // InvokeFail is looked up by name, so renaming it stops the time-out panel from
                // appearing.
                Invoke("InvokeFail", 3);
            }
        }


    }

    public void InvokeFail()
    {
        _gameController.TimeOutPanelActive();
    }

    /// <summary>
    /// Adds 10 seconds to both the remaining time and the accumulated time. If the race already
    /// timed out, the fail flag stays set and the clock does not restart.
    /// </summary>
    public void AddMoreTime()
    {

            // Time increase 10sec
            _levelGivenTime += 10;

        _takenTime = _takenTime + 10;
    }

    public void LevelAssignTime()
    {

        // Cases 1 to 12 set time, cash and XP; 13 to 18 set only time and cash; any other value
        // leaves everything at the zeros from Start.
        switch (PlayerPrefs.GetInt("SELECTED_RACE"))
        {

            case 1:

                _levelGivenTime = 90;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 1000;
                XP = 100;

                break;

            case 2:

                _levelGivenTime = 95;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 2000;
                XP = 200;
                break;

            case 3:

                _levelGivenTime = 100;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 3000;
                XP = 300;
                break;

            case 4:

                _levelGivenTime = 103;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 3500;
                XP = 400;
                break;

            case 5:

                _levelGivenTime = 90;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 4000;
                XP = 500;
                break;

            case 6:

                _levelGivenTime = 104;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 4500;
                XP = 600;
                break;

            case 7:

                _levelGivenTime = 30;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 5000;
                XP = 700;
                break;

            case 8:

                _levelGivenTime = 60;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 5500;
                XP = 800;
                break;

            case 9:

                _levelGivenTime = 45;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 6000;
                XP = 900;
                break;

            case 10:

                _levelGivenTime = 65;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 6500;
                XP = 1000;
                break;


            case 11:

                _levelGivenTime = 20;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 7000;
                XP = 1100;
                break;

            case 12:

                _levelGivenTime = 50;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 8000;
                XP = 1200;
                break;

            case 13:

                _levelGivenTime = 200;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 7500;
               
                break;

            case 14:

                _levelGivenTime = 250;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 8000;

                break;

            case 15:

                _levelGivenTime = 100;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 8500;

                break;

            case 16:

                _levelGivenTime = 150;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 9000;

                break;

            case 17:

                _levelGivenTime = 200;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 10000;
                break;

            case 18:

                _levelGivenTime = 180;
                _takenTime = _levelGivenTime;
                _levelGivenReward = 15000;

                break;

            default:
                break;
        }




    }

    /// <summary>
    /// A negative chkTime takes time away and can push the clock below zero, failing the race on
    /// the next LateUpdate.
    /// </summary>
    public void AddCheckPointTime(int chkTime)
    {

        
        _levelGivenTime += chkTime;
        _takenTime = _takenTime + chkTime;
    }
}
