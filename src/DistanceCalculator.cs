/*
 * Tracks how far the player's car has progressed along the selected race's waypoint path and shows
 * that fraction on a slider. Start attaches this object to the Player-tagged object, picks one of
 * twelve waypoint arrays from the saved race number, and starts TrackPositions. That coroutine
 * sums the path length once, then every 0.1 seconds turns the checkpoint index set by the trigger
 * handlers into a covered distance. The handlers in turn depend on isForward, which the coroutine
 * derives by comparing successive samples.
 */
using UnityEngine;

using System.Collections;

using UnityEngine.UI;



public class DistanceCalculator : MonoBehaviour {

    private float totalDistance;



    public GameObject[] wayPoints1;

    public GameObject[] wayPoints2;

    public GameObject[] wayPoints3;

    public GameObject[] wayPoints4;

    public GameObject[] wayPoints5;

    public GameObject[] wayPoints6;

    public GameObject[] wayPoints7;

    public GameObject[] wayPoints8;

    public GameObject[] wayPoints9;

    public GameObject[] wayPoints10;

    public GameObject[] wayPoints11;

    public GameObject[] wayPoints12;



    private int lastPassedWaypoint;

    private int upComingWayPoint;

    private float dis;

    private float TotalDistanceCovered;

    private float ratio;

    public GameObject[] wayPoints;

    private float tempdistcovered;

    public int myUpcomingWayPoint;

    public Slider MySlider;



    private Rigidbody rb;



    private RCC_CarControllerV3 carController;



    public bool isForward;

    public Text disttext;

    // Use this for initialization

    void Start () {



        // Parenting to the Player at local zero makes this object's position the car's, so later
        // distance measurements follow the car.
        transform.parent = GameObject.FindWithTag("Player").transform;



        transform.localPosition = Vector3.zero;



        rb = transform.parent.GetComponent<Rigidbody>();



        isForward = true;



        carController = GameObject.FindWithTag("Player").GetComponent<RCC_CarControllerV3>();



        // A saved value outside 1 to 12 leaves wayPoints as assigned in the Inspector.
        switch (PlayerPrefs.GetInt("SELECTED_RACE"))

        {

            case 1:

                wayPoints = wayPoints1;

                break;

            case 2:

                wayPoints = wayPoints2;

                break;

            case 3:

                wayPoints = wayPoints3;

                break;

            case 4:

                wayPoints = wayPoints4;

                break;

            case 5:

                wayPoints = wayPoints5;

                break;

            case 6:

                wayPoints = wayPoints6;

                break;

            case 7:

                wayPoints = wayPoints7;

                break;

            case 8:

                wayPoints = wayPoints8;

                break;

            case 9:

                wayPoints = wayPoints9;

                break;

            case 10:

                wayPoints = wayPoints10;

                break;

            case 11:

                wayPoints = wayPoints11;

                break;

            case 12:

                wayPoints = wayPoints12;

                break;

        }

        StartCoroutine(TrackPositions());

    }

    // Update is called once per frame

    void Update () {

        if (Input.GetKeyDown(KeyCode.V))

        {



        }

        if (Input.GetKeyDown(KeyCode.P))

        {



        }

        if (Input.GetKeyDown(KeyCode.Q))

        {



        }

        // Pressing D prints the car controller's direction values to the console.
        if(Input.GetKeyDown(KeyCode.D))

        {

            print("Direction  " + carController.direction);

            print("SteeringDir  " + carController.steeringDirection);

            print("velocityangle  " + carController.velocityAngle);

            print("velocityDir  " + carController.velocityDirection);

        }

    }



    /// <summary>
    /// Waits half a second, then reattaches to the Player and re-centres, as Start does.
    /// </summary>
    IEnumerator makeChild()

    {

        yield return new WaitForSeconds(0.5f);

        transform.parent = GameObject.FindWithTag("Player").transform;

        transform.localPosition = Vector3.zero;

    }

    IEnumerator TrackPositions()

    {

        // Path length is the sum of consecutive segment lengths: waypoints 100 apart and then 150
        // apart give 250.
        for (int a = 0; a < wayPoints.Length - 1; a++)

        {

            totalDistance += Vector3.Distance(wayPoints[a].transform.position, wayPoints[a + 1].transform.position);

        }

        // The total is divided by 100 before the km label, so 250 displays as 2.5 km.
        disttext.text = "" + (totalDistance / 100).ToString("##.##") + " km";

        while (true)

        {

            yield return new WaitForSeconds(0.1f);



            upComingWayPoint = myUpcomingWayPoint;



            // Zero means no previous waypoint exists, and index -1 would be out of range, so the
            // sample is skipped.
            if (upComingWayPoint == 0)

            {

                isForward = true;

                continue;

            }



            lastPassedWaypoint = upComingWayPoint - 1;



            // Covered distance is the segments up to the last passed waypoint plus the straight
            // line from the car to it. With upcoming 2, segments 100 and 150, and the car 30 past
            // waypoint 1, this gives 130, so the ratio is 0.52.
            dis = Vector3.Distance(this.transform.position, wayPoints[lastPassedWaypoint].transform.position);



            TotalDistanceCovered = 0;

            for (int a = 0; a < lastPassedWaypoint; a++)

            {

                TotalDistanceCovered += Vector3.Distance(wayPoints[a].transform.position, wayPoints[a + 1].transform.position);

            }

            TotalDistanceCovered += dis;



            // An unchanged distance counts as backward.
            if (tempdistcovered < TotalDistanceCovered)

            {

                isForward = true;

            }

            else

            {

                isForward = false;

            }

            tempdistcovered = TotalDistanceCovered;

            ratio = TotalDistanceCovered / totalDistance;

            MySlider.value = ratio;

        }

    }

    void OnTriggerEnter(Collider other)

    {

        // The checkpoint's object name must parse as an integer, or int.Parse throws.
        if (other.tag == "CheckPoint" && isForward)

        {

            myUpcomingWayPoint = int.Parse(other.gameObject.name);

            print("Upcoming  : "+ myUpcomingWayPoint);

        }

    }

    void OnTriggerExit(Collider other)

    {

        if (other.tag == "CheckPoint" && !isForward)

        {

            // Backing out of checkpoint N makes N - 1 the upcoming waypoint.
            myUpcomingWayPoint = int.Parse(other.gameObject.name) - 1;

            print("Upcoming  : " + myUpcomingWayPoint);

        }

    }

}
