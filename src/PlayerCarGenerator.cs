/*
 * Spawns the chosen car at the race's start point in Awake, one unit above that point and with its
 * rotation. It then caches the car controller in Start for repairs. SELECTED_CAR and SELECTED_RACE
 * are both counted from 1 and index the car list and the spawn point list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerCarGenerator : MonoBehaviour
{

    public GameObject _myInsPoint;

    public List<GameObject> _generationPointList;

    public List<GameObject> _AllPlayerCar;

    private int car_no;

    private Quaternion lastKnownRot;

    private GameObject _newVhicle;

    private RCC_CarControllerV3 _RccV3;


    void Awake()
    {

        // An unset key reads as 0, so car 1 becomes the default.
        if (PlayerPrefs.GetInt("SELECTED_CAR") == 0)
        {
            PlayerPrefs.SetInt("SELECTED_CAR", 1);
        }

      

        
        lastKnownRot.x = 0;
        lastKnownRot.z = 0;
        lastKnownRot.y = 90;

        car_no = PlayerPrefs.GetInt("SELECTED_CAR") - 1;


        _myInsPoint = _generationPointList[PlayerPrefs.GetInt("SELECTED_RACE") - 1];

     



        _newVhicle = Instantiate(_AllPlayerCar[car_no], _myInsPoint.transform.position + Vector3.up, _myInsPoint.transform.rotation);

    }

    void Start()
    {

        _RccV3 = _newVhicle.GetComponent<RCC_CarControllerV3>();

        
    }

    


    public void Home()
    {
        SceneManager.LoadScene(0);
    }


    public void RepairMyCar()
    {

        // VIDEO_AD 2 marks a repair request; the free-cash button in UIManager saves 1 instead.
        PlayerPrefs.SetInt("VIDEO_AD", 2);

        UnityAds20._UnityAdInstance.ShowRewardedAd();

    }

    public void RepairVideoCallBack()
    {

        RCC_Customization.RepairCar(_RccV3);
    }



}
