using UnityEngine;

/// <summary>
/// Has empty Start and Update methods and does nothing.
/// </summary>
public class findNumberofplayer : MonoBehaviour 
{

// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
