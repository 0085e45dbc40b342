using UnityEngine;

public class LevelFailedScript : MonoBehaviour
{

    public static bool _levelFailed;

    // Start is called before the first frame update
    void Start()
    {
        // The static flag lives across scene loads, so it is reset at every scene start.
        _levelFailed = false;
    }
}
