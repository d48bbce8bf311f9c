// Stand-in for the AdMob plug-in's banner and interstitial: an ad service, so it only prints what
// it would show; the banner remembers whether it is up.
using UnityEngine;

public class AdmobMIRETRA : MonoBehaviour
{
	public bool bannerShown;

	public void showBanner() { bannerShown = true; Debug.Log("[ads] AdMob banner shown"); }

	public void hideBanner() { bannerShown = false; Debug.Log("[ads] AdMob banner hidden"); }
}

public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
	public void showInterstitial() { Debug.Log("[ads] AdMob interstitial shown"); }
}
