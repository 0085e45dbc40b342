/*
 * Adds bonus seconds when a Player-tagged collider crosses this checkpoint while the level is
 * neither failed nor completed. It shows the seconds on the floating text and passes them to
 * LevelTimerAndReward; Start finds both objects by name, so they must exist in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CheckPointAddTime : MonoBehaviour
{
    public Text _ShowAdTimeFloat;

    private LevelTimerAndReward _levelTimerScript;

    public int checkPointTime;

    private DOTweenAnimation _dotFloatTween;

    void Start()
    {
        _levelTimerScript = GameObject.Find("LevelTimerAndReward").GetComponent<LevelTimerAndReward>();
        _ShowAdTimeFloat = GameObject.Find("float_ad_time").GetComponent<Text>();
        _dotFloatTween = _ShowAdTimeFloat.gameObject.GetComponent<DOTweenAnimation>();
    }

    void OnTriggerEnter(Collider coll)
    {
        if ((coll.gameObject.tag == "Player") && (!LevelFailedScript._levelFailed && !LevelCompleteScript._levelCompleted))
        {
            _dotFloatTween.DOPlayForward();
            _ShowAdTimeFloat.text = "+ " + checkPointTime + " sec";
            // Disabling the collider makes the bonus one-time.
            GetComponent<Collider>().enabled = false;
            _levelTimerScript.AddCheckPointTime(checkPointTime);
        }
    }
}
