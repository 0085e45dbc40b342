/*
 * Configures the race scene once in Start from two saved choices. SELECTED_ENV swaps the shared
 * road and mountain textures and picks the skybox. SELECTED_RACE, counted from 1, switches on that
 * race's waypoints, its start/end markers and, for races 7 to 12, its checkpoint group. Nothing is
 * switched off here.
 */
using System.Collections.Generic;
using UnityEngine;

public class HideAndShowObject : MonoBehaviour
{


    public List<GameObject> _raceStartEndPointList;

    public List<GameObject> _WaypointsList;

    public List<Material> _allSkyboxList;

    public List<GameObject> _checkPointList;

    private int selectedRace;

    public Material _roadMat;

    public Material _MountainMat;

    public Texture _roadSnowTex;

    public Texture _mountainSnowTex;

    public Texture _roadAutmnTex;

    public Texture _mountainAutmnTex;

    // Start is called before the first frame update
    void Start()
    {

        selectedRace = PlayerPrefs.GetInt("SELECTED_RACE");

        switch (PlayerPrefs.GetInt("SELECTED_ENV"))
        {

            case 1:

                _MountainMat.mainTexture = _mountainSnowTex;
                _roadMat.mainTexture = _roadSnowTex;
                break;

            case 2:

                _MountainMat.mainTexture = _mountainAutmnTex;
                _roadMat.mainTexture = _roadAutmnTex;

                break;

            default:
                break;

        }




        _WaypointsList[selectedRace - 1].SetActive(true);

        _raceStartEndPointList[selectedRace - 1].SetActive(true);

        // Environment 1 uses skybox 0; an unset SELECTED_ENV reads as 0 and would index -1.
        RenderSettings.skybox = _allSkyboxList[PlayerPrefs.GetInt("SELECTED_ENV")-1];

        if(selectedRace>6 && selectedRace<13)
        {
            // Race 7 maps to checkpoint group 0, and race 12 to group 5.
            _checkPointList[selectedRace - 7].SetActive(true);
        }
        

    }

 

}
