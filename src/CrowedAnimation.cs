using UnityEngine;
public class CrowedAnimation : MonoBehaviour{
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		// Requires an Animation component on this object with a clip named "idle".
		animation.Play("idle") ;
	}
}
