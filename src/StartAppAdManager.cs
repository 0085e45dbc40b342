using UnityEngine;
using StartApp;
public class StartAppAdManager : MonoBehaviour
{

	public  bool TopOK;
	public static StartAppAdManager _startAppInstance;

	/* keep a single instance alive across scenes */
	void Awake()
	{
		// A duplicate from a reloaded scene is destroyed at once, so its Start never runs and init
		// happens once.
		if (_startAppInstance) 
		{
			DestroyImmediate (gameObject);
		}
		else 
		{
			DontDestroyOnLoad (gameObject);
			_startAppInstance = this;
		}
	}

	void Start () 
	{
		//init sdk
	StartAppWrapper.init();
		//load interstitial ad 
	StartAppWrapper.loadAd();
	}

	void OnGUI () {

		// show splash ad
		StartAppWrapper.showSplash();
	}

	/* call this function from Android OnBackPressed event */
	public void AdOnExit()
	{
		// Quits only when no ad took the back press.
		if(StartAppWrapper.onBackPressed(this.gameObject.name) == false)
		{
			OnExit();
		}
	}
	
	void OnExit()
	{
		Application.Quit();

	}
		
	public void ShowStartApInterstitialAd(){

			// show ad
			StartAppWrapper.showAd();
			// load another ad
			StartAppWrapper.loadAd();

	}

	public void ShowStartAppBanner(){

		if(TopOK) {
			// show banner
			StartAppWrapper.addBanner(StartAppWrapper.BannerType.THREED, StartAppWrapper.BannerPosition.TOP);
		}
		else
		{
			StartAppWrapper.addBanner(StartAppWrapper.BannerType.THREED, StartAppWrapper.BannerPosition.BOTTOM);		
		}

	}

	public void HideStartAppBanner(){

		// TopOK must match its value when the banner was added, or the wrong position is removed.
		if(TopOK) {
			// remove existing banner
			StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.TOP);
		}

		else
		{
			StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.BOTTOM);
		}

	}
}
