using UnityEngine;

/// <summary>
/// Climbs from height 67 until it reaches 80.6, and sinks once the height reaches 80.6 or more.
/// </summary>
public class heliflyscript : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
		if(transform.position.y>=67 && transform.position.y<80.6f)
		{
			transform.Translate(Vector3.up * Time.deltaTime*10.0f);
		}
	
		else if(transform.position.y>=80.6f)
		{
			transform.Translate(-Vector3.up*Time.deltaTime*3.0f);
		}
	}
}
