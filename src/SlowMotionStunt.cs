using UnityEngine;

/// <summary>
/// Holds a flag that stays true for 0.5 s after the player enters this trigger.
/// </summary>
public class SlowMotionStunt : MonoBehaviour
{

    public static bool _slowMotionStunt;

    // Start is called before the first frame update
    void Start()
    {
        _slowMotionStunt = false;
    }

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Player")
        {

            print("collfff");

            _slowMotionStunt = true;

            // A new entry drops the pending reset, so each slow-motion lasts the full 0.5 s.
            CancelInvoke("InvokingStopSlow");
            Invoke("InvokingStopSlow", 0.5f);

        }


    }

    public void InvokingStopSlow()
    {
        _slowMotionStunt = false;
    }
}
