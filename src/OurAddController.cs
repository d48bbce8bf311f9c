/*
 * Banner and interstitial calls whose bodies are empty, so calling them has no effect.
 */
using UnityEngine;

public class OurAddController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void HideBanner(){}
	
	public void ShowBanner(){}
	
	public void ShowInterStitial(){}
		

}
