/*
 * Drains the player's health bar on collisions and fails the race when it empties. Every collision
 * with an object not tagged enemy_car counts one hit. The bar's fill is the share of the 50
 * allowed hits still left.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCarCollisionDetact : MonoBehaviour
{

    public Image _playerHealthBarFill;

    private float maxHitPlayer;

    private float detactHitPlayer;

    public GamePlayUIManager _gameController;

    // Start is called before the first frame update
    void Start()
    {
        maxHitPlayer = 50;
        detactHitPlayer = 0;
        _gameController = GameObject.Find("GamePlayUIManager").GetComponent<GamePlayUIManager>();
    }

    void OnCollisionEnter(Collision col)
    {
        print("PlayerCar own health=" + gameObject.name + "     " + col.gameObject.tag + "     " + col.gameObject.transform.root.name);
       
        

       

        if (col.gameObject.tag != "enemy_car")
        {


            detactHitPlayer = detactHitPlayer + 1;

            // Example: 10 hits give (50 - 10) / 50 = 0.8; the 50th hit gives exactly 0, which
            // triggers the failure.
            _playerHealthBarFill.fillAmount = (maxHitPlayer - detactHitPlayer) / maxHitPlayer;


            if (_playerHealthBarFill.fillAmount == 0)
            {
                LevelFailedWhenHealthZero();

            }


        }





    }

    public void LevelFailedWhenHealthZero()
    {

        // This flag check means later hits do nothing once the race has already been won or lost.
        if (!LevelFailedScript._levelFailed && !LevelCompleteScript._levelCompleted)
        {

      

            LevelFailedScript._levelFailed = true;

            GetComponent<Rigidbody>().isKinematic = true;

            _gameController.CrashedPanelActive();

        }





    }
}
