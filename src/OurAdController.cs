/*
 * Finds the scene objects holding the banner and interstitial ad components, then starts Unity Ads
 * with the inspector-set game ID; the show and hide methods forward to these, so they rely on
 * Start having run.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class OurAdController : MonoBehaviour {

	private AdmobMIRETRA banner;
	private AdmobMIRETRA_Interstitial AdmobInter;
	public string UnityGameID;
	// Use this for initialization
	void Start () {
		// Both lookups need the named objects in the scene, or Find yields null and this line
		// throws.
		banner = (AdmobMIRETRA) GameObject.Find("AdmobMIRETRAObject").GetComponent("AdmobMIRETRA");
		AdmobInter = (AdmobMIRETRA_Interstitial) GameObject.Find("AdmobMIRETRAInterstitialObject").GetComponent("AdmobMIRETRA_Interstitial");

		Advertisement.Initialize (UnityGameID, false);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ShowHeyZap(){
	}

	void HideAdmobBanner(){
		banner.hideBanner();
	}
	
	void ShowAdmobBanner(){
		banner.showBanner();
	}
	
	void ShowAdmobInter(){
		AdmobInter.showInterstitial();
	}

	void ShowunityAd(){
		// When no ad is ready, nothing is shown and the request is dropped.
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		}
	}

		
}
