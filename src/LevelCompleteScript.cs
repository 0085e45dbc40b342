/*
 * Finish trigger for races the player runs alone, acting on the first Player entry while neither
 * the finish flag nor the fail flag is set. It stops the camera script and sets the shared
 * _levelCompleted flag. It adds the race's XP and cash from LevelTimerAndReward to the saved
 * totals and submits the new XP total to the leaderboard. After three seconds it freezes the car
 * and opens the complete panel.
 */
using UnityEngine;

public class LevelCompleteScript : MonoBehaviour
{

    public static bool _levelCompleted;

    public GamePlayUIManager _gameController;

    public RCC_Camera _rccCameraScript;

    private GameObject _colObjPlayer;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<MeshRenderer>().enabled = false;
        _levelCompleted = false;
    }

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Player" && !_levelCompleted && !LevelFailedScript._levelFailed)
        {

           

            _rccCameraScript.enabled = false;

            _colObjPlayer = coll.transform.root.gameObject;

            _levelCompleted = true;

            PlayerPrefs.SetInt("TOTAL_XP", PlayerPrefs.GetInt("TOTAL_XP") + LevelTimerAndReward.XP);

            PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH") + LevelTimerAndReward._levelGivenReward);

            _GoogleService.SubmitScore(PlayerPrefs.GetInt("TOTAL_XP"), "YOUR_LEADERBOARD_ID");

            // Example: COMPLETED_RACE 3 with SELECTED_RACE 3 saves 4; replaying race 2 saves
            // nothing; 12 stays 12.
            if (PlayerPrefs.GetInt("SELECTED_RACE") == PlayerPrefs.GetInt("COMPLETED_RACE") && PlayerPrefs.GetInt("COMPLETED_RACE") < 12)
            {

                PlayerPrefs.SetInt("COMPLETED_RACE", PlayerPrefs.GetInt("COMPLETED_RACE")+1);

            }

            Invoke("InvokeRigidbody", 3);
        }
    }

    public void InvokeRigidbody()
    {

        _colObjPlayer.GetComponent<Rigidbody>().isKinematic = true;

        _gameController.CompletePanelActive();
    }


}
