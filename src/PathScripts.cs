/*
 * Rebuilds the waypoint path from this object's descendant transforms whenever the editor draws
 * gizmos, linking consecutive waypoints with lines and spheres.
 */
using UnityEngine;

public class PathScripts : MonoBehaviour
{
    public Transform[] path;
    public static bool isreadytospawn;
    Vector3 screenCenter;
    // Start is called before the first frame update
    void Start()
    {
        // The flag is static, so all PathScripts instances share it, and each Start resets it.
        isreadytospawn = false;
    }

    void OnDrawGizmos()
    {
        if (gameObject.name == "Paths")
        {
            Gizmos.color = Color.red;
        } else if (gameObject.name == "Paths2")
        {
            Gizmos.color = Color.green;
        } else if (gameObject.name == "Paths5")
        {
            Gizmos.color = Color.blue;
        }
        Transform[] children = transform.GetComponentsInChildren<Transform>();
        // GetComponentsInChildren also returns this object's own Transform, so the array is one
        // shorter. With no children it is empty and nothing is drawn.
        path = new Transform[children.Length - 1];
        int j = 0;
        foreach (Transform child in children)
        {
            if (child != transform)
            {
                path[j] = child;
                j++;
            }
        }
        for (int i = 0; i < path.Length; i ++)
        {
            Vector3 pos = path[i].position;
            // The first waypoint has no predecessor, so it gets no line and no sphere.
            if (i > 0)
            {
                Vector3 prev = path[i -1].position;
                Gizmos.color = Color.green;
                Gizmos.DrawLine(prev, pos);
                Gizmos.color = Color.red;
                Gizmos.DrawSphere(pos, 0.5f);

            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
