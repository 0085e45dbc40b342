using UnityEngine;
using UnityEngine.Advertisements;
public class UnityAds20 : MonoBehaviour
{

	public int _freeCashAmount;
	public static UnityAds20 _UnityAdInstance;

	/* keep a single instance alive across scenes */
	void Awake()
	{
		if (_UnityAdInstance) 
		{
			DestroyImmediate (gameObject);
		}
		else 
		{
			DontDestroyOnLoad (gameObject);
			_UnityAdInstance = this;
		}
	}

	public void ShowRewardedAd(){

		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show("rewardedVideo", options);

	}

	/* VIDEO_AD 1 rewards free cash, 2 repairs the car; a skipped or failed video gives nothing */
	public void HandleShowResult(ShowResult result)
	{
		if(result == ShowResult.Finished)
		{
			if(PlayerPrefs.GetInt("VIDEO_AD") == 1)
			{
				PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH") + _freeCashAmount);
			}
			else if(PlayerPrefs.GetInt("VIDEO_AD") == 2)
			{
				GameObject.Find("PlayerCarGenerator").GetComponent<PlayerCarGenerator>().RepairVideoCallBack();
			}
		}
	}
}
