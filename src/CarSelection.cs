/*
 * Runs a car shop screen: two arrow buttons step a static index through the car detail panels and
 * 3D models, and six per-car button handlers buy or select cars. Ownership, cash and the chosen
 * car live in PlayerPrefs as the CAR_2 to CAR_6 flags, TOTAL_CASH and SELECTED_CAR, so Start
 * rebuilds the labels and price tags from them on each load. Car 1 needs no purchase. Selecting an
 * owned car calls UIManager.ModePanelActive, while buying one only spends cash and leaves
 * SELECTED_CAR alone, so a second press is needed to select it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour {

	/// <summary>
	/// Price tag objects for cars 2 to 6 only, so car n uses index n minus 2; for example, car 4
	/// hides _carPriceList[2] once owned.
	/// </summary>
	public List<GameObject> _carPriceList;
	/// <summary>
	/// Indexed by the zero-based carousel position selectedNo, so it must line up with _allCar
	/// entry for entry.
	/// </summary>
	public List<GameObject> _carDetails;
	public GameObject _leftButton;
	public GameObject _rightButton;
	public Text _buy1Text;
	public Text _buy2Text;
	public Text _buy3Text;
	public Text _buy4Text;
	public Text _buy5Text;
	public Text _buy6Text;
	public int car2Price;
	public int car3Price;
	public int car4Price;
	public int car5Price;
	public int car6Price;
	/// <summary>
	/// Zero-based carousel position, shared by all instances because it is static; Start resets it,
	/// and the arrow buttons keep it within 0 to 5 only by hiding themselves at the ends.
	/// </summary>
	public static int selectedNo;
	public List<GameObject> _allCar;
	public UIManager _uiManager;
	/// <summary>
	/// _carPos is the local position and _carRot the world rotation given to each car that
	/// HideShowCars shows.
	/// </summary>
	Vector3 _carPos;
	Quaternion _carRot = Quaternion.identity;
	public GameObject _InsPoint;
	GameObject gencar;
	// Use this for initialization
	void Start () {
		// Starting at 1 and stepping left lands on index 0, which shows the first car and hides
		// the left arrow.
		selectedNo=1;
		LeftButtonPressed();
		_carPos = new Vector3(0,0.4f,0);
		// GetInt returns 0 for a key that was never saved, so a first run makes car 1 the selected
		// car.
		if(PlayerPrefs.GetInt("SELECTED_CAR")==0)
		{
			PlayerPrefs.SetInt("SELECTED_CAR",1);
		}
       
		if(PlayerPrefs.GetInt("SELECTED_CAR")==1)
		{
			_buy1Text.text="Select";
		}
		// A CAR_n value of 1 marks that car as bought: its label changes and its price tag is
		// hidden.
		if(PlayerPrefs.GetInt("CAR_2")==1)
		{
			_buy2Text.text="Select";
			_carPriceList[0].SetActive(false);
			if(PlayerPrefs.GetInt("SELECTED_CAR")==2)
			{
				_buy2Text.text="Select";
			}
		}
		if(PlayerPrefs.GetInt("CAR_3")==1)
		{
			_buy3Text.text="Select";
			_carPriceList[1].SetActive(false);
			if(PlayerPrefs.GetInt("SELECTED_CAR")==3)
			{
				_buy3Text.text="Select";
			}
		}
		if(PlayerPrefs.GetInt("CAR_4")==1)
		{
			_buy4Text.text="Select";
			_carPriceList[2].SetActive(false);
			if(PlayerPrefs.GetInt("SELECTED_CAR")==4)
			{
				_buy4Text.text="Select";
			}
		}
		if(PlayerPrefs.GetInt("CAR_5")==1)
		{
			_buy5Text.text="Select";
			_carPriceList[3].SetActive(false);
			if(PlayerPrefs.GetInt("SELECTED_CAR")==5)
			{
				_buy5Text.text="Select";
			}
		}
		if(PlayerPrefs.GetInt("CAR_6")==1)
		{
			_buy6Text.text="Select";
			_carPriceList[4].SetActive(false);
			if(PlayerPrefs.GetInt("SELECTED_CAR")==6)
			{
				_buy6Text.text="Select";
			}
		}
	}

	public void Car1()
	{
		// Car 1 is free, so there is no ownership or cash check; pressing it when it is already
		// selected only opens the mode panel.
		if(PlayerPrefs.GetInt("SELECTED_CAR")!=1)
		{
			
			if(PlayerPrefs.GetInt("SELECTED_CAR")==2)
			{
				_buy2Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==3)
			{
				_buy3Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==4)
			{
				_buy4Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==5)
			{
				_buy5Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==6)
			{
				_buy6Text.text="Select";
			}
			_buy1Text.text="Select";
			_uiManager.ModePanelActive();
			PlayerPrefs.SetInt("SELECTED_CAR",1);
		}
		else if(PlayerPrefs.GetInt("SELECTED_CAR")==1)
		{
			_uiManager.ModePanelActive();
		}
	}
	
	public void Car2()
	{
		// Buying needs the car to be unowned and enough cash; with TOTAL_CASH 5000 and car2Price
		// 3000, CAR_2 becomes 1, TOTAL_CASH drops to 2000 and the price tag hides. Cash equal to
		// the price is enough because the test is greater-or-equal.
		if(PlayerPrefs.GetInt("CAR_2")==0 && PlayerPrefs.GetInt("TOTAL_CASH")>=car2Price)
		{
			PlayerPrefs.SetInt("CAR_2",1);
			_buy2Text.text="Select";
			PlayerPrefs.SetInt("TOTAL_CASH",(PlayerPrefs.GetInt("TOTAL_CASH")-car2Price));
			_carPriceList[0].SetActive(false);
		}
		else if(PlayerPrefs.GetInt("CAR_2")==1 && PlayerPrefs.GetInt("SELECTED_CAR")!=2)
		{
			if(PlayerPrefs.GetInt("SELECTED_CAR")==3)
			{
				_buy3Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==4)
			{
				_buy4Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==5)
			{
				_buy5Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==6)
			{
				_buy6Text.text="Select";
			}
			_uiManager.ModePanelActive();
			_buy1Text.text="Select";
			PlayerPrefs.SetInt("SELECTED_CAR",2);
		}
		else if(PlayerPrefs.GetInt("SELECTED_CAR")==2)
		{
			_uiManager.ModePanelActive();
		}
	}
	
	public void Car3()
	{
		if(PlayerPrefs.GetInt("CAR_3")==0 && PlayerPrefs.GetInt("TOTAL_CASH")>=car3Price)
		{
			PlayerPrefs.SetInt("CAR_3",1);
			_buy3Text.text="Select";
			PlayerPrefs.SetInt("TOTAL_CASH",(PlayerPrefs.GetInt("TOTAL_CASH")-car3Price));
			_carPriceList[1].SetActive(false);
		}
		else if(PlayerPrefs.GetInt("CAR_3")==1 && PlayerPrefs.GetInt("SELECTED_CAR")!=3)
		{
			if(PlayerPrefs.GetInt("SELECTED_CAR")==2)
			{
				_buy2Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==4)
			{
				_buy4Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==5)
			{
				_buy5Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==6)
			{
				_buy6Text.text="Select";
			}
			_buy3Text.text="Select";
			_buy1Text.text="Select";
			_uiManager.ModePanelActive();
			PlayerPrefs.SetInt("SELECTED_CAR",3);
		}
		else if(PlayerPrefs.GetInt("SELECTED_CAR")==3)
		{
			_uiManager.ModePanelActive();
		}
	}
	
	public void Car4()
	{
		if(PlayerPrefs.GetInt("CAR_4")==0 && PlayerPrefs.GetInt("TOTAL_CASH")>=car4Price)
		{
			PlayerPrefs.SetInt("CAR_4",1);
			_buy4Text.text="Select";
			PlayerPrefs.SetInt("TOTAL_CASH",(PlayerPrefs.GetInt("TOTAL_CASH")-car4Price));
			_carPriceList[2].SetActive(false);
		}
		else if(PlayerPrefs.GetInt("CAR_4")==1 && PlayerPrefs.GetInt("SELECTED_CAR")!=4)
		{
			if(PlayerPrefs.GetInt("SELECTED_CAR")==2)
			{
				_buy2Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==3)
			{
				_buy3Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==5)
			{
				_buy5Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==6)
			{
				_buy6Text.text="Select";
			}
			_buy4Text.text="Select";
			_buy1Text.text="Select";
			_uiManager.ModePanelActive();
			PlayerPrefs.SetInt("SELECTED_CAR",4);
		}
		else if(PlayerPrefs.GetInt("SELECTED_CAR")==4)
		{
			_uiManager.ModePanelActive();
		}
	}
	
	public void Car5()
	{
		if(PlayerPrefs.GetInt("CAR_5")==0 && PlayerPrefs.GetInt("TOTAL_CASH")>=car5Price)
		{
			PlayerPrefs.SetInt("CAR_5",1);
			_buy5Text.text="Select";
			PlayerPrefs.SetInt("TOTAL_CASH",(PlayerPrefs.GetInt("TOTAL_CASH")-car5Price));
			_carPriceList[3].SetActive(false);
		}
		else if(PlayerPrefs.GetInt("CAR_5")==1 && PlayerPrefs.GetInt("SELECTED_CAR")!=5)
		{
			if(PlayerPrefs.GetInt("SELECTED_CAR")==2)
			{
				_buy2Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==4)
			{
				_buy4Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==3)
			{
				_buy3Text.text="Select";
			}
			if(PlayerPrefs.GetInt("SELECTED_CAR")==6){
				_buy6Text.text="Select";
			}
			_buy5Text.text="Select";
			_buy1Text.text="Select";
			_uiManager.ModePanelActive();
			PlayerPrefs.SetInt("SELECTED_CAR",5);
		}
		else if(PlayerPrefs.GetInt("SELECTED_CAR")==5)
		{
			_uiManager.ModePanelActive();
		}
	}

    public void Car6()
    {
        if (PlayerPrefs.GetInt("CAR_6") == 0 && PlayerPrefs.GetInt("TOTAL_CASH") >= car6Price)
        {
            PlayerPrefs.SetInt("CAR_6", 1);
            _buy6Text.text = "Select";
            PlayerPrefs.SetInt("TOTAL_CASH", (PlayerPrefs.GetInt("TOTAL_CASH") - car6Price));
            _carPriceList[4].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("CAR_6") == 1 && PlayerPrefs.GetInt("SELECTED_CAR") != 6)
        {
            if (PlayerPrefs.GetInt("SELECTED_CAR") == 2)
            {
                _buy2Text.text = "Select";
            }
            if (PlayerPrefs.GetInt("SELECTED_CAR") == 4)
            {
                _buy4Text.text = "Select";
            }
            if (PlayerPrefs.GetInt("SELECTED_CAR") == 5)
            {
                _buy5Text.text = "Select";
            }
            if (PlayerPrefs.GetInt("SELECTED_CAR") == 3)
            {
                _buy3Text.text = "Select";
            }
            _buy6Text.text = "Select";
            _buy1Text.text = "Select";
            _uiManager.ModePanelActive();
            PlayerPrefs.SetInt("SELECTED_CAR", 6);
        }
        else if (PlayerPrefs.GetInt("SELECTED_CAR") == 6)
        {
            _uiManager.ModePanelActive();
        }
    }

    public void LeftButtonPressed()
	{
		// Decrements before anything is checked; the left arrow is hidden at index 0, which is
		// what keeps the index from going negative through the UI.
		selectedNo--;
		// Only the detail panel whose index equals selectedNo stays active; an index beyond the
		// list leaves all panels hidden.
		for (int i = 0; i < _carDetails.Count; i++)
		{
			if(i==selectedNo)
			{
				_carDetails[i].SetActive(true);
			}
			else
			{
				_carDetails[i].SetActive(false);
			}
		}
		// Index 0 hides the left arrow and indices 1 to 4 show both arrows. Other values fall to
		// default and leave the arrows as they were.
		switch (selectedNo)
		{
		case 0:
			_leftButton.SetActive(false);
			_rightButton.SetActive(true);
			break;
		case 1:
			_leftButton.SetActive(true);
			_rightButton.SetActive(true);
			break;
		case 2:
			_leftButton.SetActive(true);
			_rightButton.SetActive(true);
			break;
		case 3:
			_leftButton.SetActive(true);
			_rightButton.SetActive(true);
			break;
		case 4:
			_leftButton.SetActive(true);
			_rightButton.SetActive(true);
			break;
		default:
			break;
		}
		HideShowCars(selectedNo);
	}
	
	public void RightButtonPressed()
	{
		// Mirror of LeftButtonPressed: stepping from 4 to 5 hides the right arrow, so six cars at
		// indices 0 to 5 are reachable.
		selectedNo++;
		for (int i = 0; i < _carDetails.Count; i++)
		{
			if(i==selectedNo)
			{
				_carDetails[i].SetActive(true);
			}
			else
			{
				_carDetails[i].SetActive(false);
			}
		}
		switch (selectedNo)
		{
		case 1:
			_leftButton.SetActive(true);
			_rightButton.SetActive(true);
			break;
		case 2:
			_leftButton.SetActive(true);
			_rightButton.SetActive(true);
			break;
		case 3:
			_leftButton.SetActive(true);
			_rightButton.SetActive(true);
			break;
		case 4:
			_leftButton.SetActive(true);
			_rightButton.SetActive(true);
			break;
		case 5:
			_leftButton.SetActive(true);
			_rightButton.SetActive(false);
			break;
		default:
			break;
		}
		HideShowCars(selectedNo);
	}
	
	/// <summary>
	/// Shows only the model at showCar and places it at _carPos and _carRot, so each car appears in
	/// the same spot wherever it was left; every other model is deactivated, and an out-of-range
	/// index hides them all.
	/// </summary>
	public void HideShowCars(int showCar)
	{
		for (int i = 0; i < _allCar.Count; i++)
		{
			
			if(i==showCar)
			{
				_allCar[showCar].SetActive(true);
				_allCar[showCar].transform.localPosition = _carPos;
				_allCar[showCar].transform.rotation = _carRot;
			}
			else
			{
				_allCar[i].SetActive(false);
			
			}
		}
		
	}

}
