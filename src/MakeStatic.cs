using UnityEngine;



/// <summary>
/// Marks this object and every child as static and batches them together at runtime.
/// </summary>
public class MakeStatic : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

        // GetComponentsInChildren includes this object's own Transform.
        Transform[] childeren = GetComponentsInChildren<Transform>();

        foreach (Transform child in childeren)
        {
            child.gameObject.isStatic = true;
        }

        // The static flag only batches in the editor; a built player needs the combine call.
        StaticBatchingUtility.Combine(gameObject);
    }


   
}
