/*
 * Invisible finish trigger for races against AI cars. The first car tagged Player or AIPlayer to
 * enter decides the outcome. It also sets the shared LevelCompleteScript._levelCompleted flag,
 * which stops the timer. Three seconds later it freezes that car's root and opens the complete
 * panel, whether the player won or not. Only a player win on the newest unlocked race advances
 * COMPLETED_RACE.
 */
using UnityEngine;

public class LevelCompleteOfWinRace : MonoBehaviour
{

    public static bool _levelCompleted;

    public GamePlayUIManager _gameController;

    public RCC_Camera _rccCameraScript;

    private GameObject _colObjPlayer;

    private int PlayerWin;

    private int noCrossWinLine;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<MeshRenderer>().enabled = false;
        LevelCompleteScript._levelCompleted = false;
        PlayerWin = 0;

        noCrossWinLine = 0;
    }

    private void OnTriggerEnter(Collider coll)
    {
        if ((coll.gameObject.tag == "Player" || coll.gameObject.tag == "AIPlayer") && !LevelCompleteScript._levelCompleted && !LevelFailedScript._levelFailed)
        {
            // Turning the collider off makes this the only entry that counts, so the second car to
            // cross changes nothing.
            GetComponent<Collider>().enabled = false;

            if(coll.gameObject.tag == "Player" && noCrossWinLine == 0)
            {
                noCrossWinLine = 1;
                PlayerWin = 1;

            }
            else if(coll.gameObject.tag == "AIPlayer" && noCrossWinLine == 0)
            {
                noCrossWinLine = 1;
                PlayerWin = 0;

            }

            

            _rccCameraScript.enabled = false;

            _colObjPlayer = coll.transform.root.gameObject;

            LevelCompleteScript._levelCompleted = true;

            


            // Progress only advances when the player won the newest unlocked race, and it stops at
            // 12.
            if (PlayerWin == 1 && PlayerPrefs.GetInt("SELECTED_RACE") == PlayerPrefs.GetInt("COMPLETED_RACE") && PlayerPrefs.GetInt("COMPLETED_RACE") < 12)
            {

                PlayerPrefs.SetInt("COMPLETED_RACE", PlayerPrefs.GetInt("COMPLETED_RACE") + 1);

            }

            // Invoke finds the method by name, so renaming InvokeRigidbody silently stops the
            // panel from opening.
            Invoke("InvokeRigidbody", 3);
        }
    }

    public void InvokeRigidbody()
    {

        _colObjPlayer.GetComponent<Rigidbody>().isKinematic = true;

        _gameController.CompletePanelActive();
    }


}
