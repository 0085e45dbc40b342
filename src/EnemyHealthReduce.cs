using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player health bar: ten hits empty it and the next one fails the level.
/// </summary>
public class EnemyHealthReduce : MonoBehaviour {

	public Image _healthFillBar;

	float detactHit;//Number Of Hits Detected

	float maxHit;//Maximum value Hit for Damage

	public GamePlayUIManager _gameControllerScript;
    public static EnemyHealthReduce _InstanceHealth;

    bool reduceON;

	void Start () {
        _InstanceHealth = this;
		detactHit = 0;
		maxHit = 10;
		reduceON = true;
	}

    public void ReducePlayerHealth()
    {
        if (reduceON)
        {
            // Takes only one hit per reset of reduceON; ReduceOnInvoke sets it back a second later.
            reduceON = false;
            Invoke("ReduceOnInvoke", 1);
            detactHit += 1;

            // With maxHit 10, 3 hits give a fill of 0.7; fail needs detactHit above 10, i.e. the
            // 11th hit.
            _healthFillBar.fillAmount = (maxHit - detactHit) / maxHit;
            // Checked against both flags so a crash after finishing or failing does not fail the
            // level again.
            if ((detactHit > maxHit) && (!LevelCompleteScript._levelCompleted && !LevelFailedScript._levelFailed))
            {
                LevelFailedScript._levelFailed = true;
                _gameControllerScript.CrashedPanelActive();
            }
        }
    }

    public void ReduceOnInvoke()
    {
        reduceON = true;
    }
}
