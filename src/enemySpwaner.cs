/*
 * Sets up the level once, in Start, from the LevelNumber stored in PlayerPrefs. It activates that
 * level's enemy group, deactivates earlier groups, and moves and turns the player to a spawn
 * transform from Playerpos. A stored value outside 1 to 10, including an unset key read as 0,
 * matches no case, so the scene keeps its editor setup.
 */
using UnityEngine;

public class enemySpwaner : MonoBehaviour 
{
	public bool SpwannextEnemy;
	public GameObject L1Enemies;
	public GameObject L2Enemies;
	public GameObject L3Enemies;	
	public GameObject L4Enemies;
	public GameObject L5Enemies;
	public GameObject L6Enemies;
	public GameObject L7Enemies;
	public GameObject L8Enemies;
	public GameObject L9Enemies;
	public GameObject L10Enemies;
	
	public Vector3 TargetPos;
	/// <summary>
	/// Spawn points are indexed by level minus one; for example, level 4 uses Playerpos[3]. The
	/// array needs at least nine entries, since index 8 is read.
	/// </summary>
	public Transform[] Playerpos;
	public int NextLevel;
	public GameObject Player;
	public GameObject L1Door;
	public GameObject L2Door;
	// Use this for initialization
	void Start () 
	{
		NextLevel=PlayerPrefs.GetInt("LevelNumber");
	
	switch(NextLevel)
	{
	case (1):
		// Level 1 only activates its own group and deactivates nothing, so groups 2 to 10 keep
		// whatever active state the scene gives them.
		L1Enemies.SetActive(true);
		Player.transform.position=Playerpos[0].position;
		Player.transform.rotation=Playerpos[0].rotation;
		break;
	case (2):
		L1Enemies.SetActive(false);
		L2Enemies.SetActive(true);
		Player.transform.position=Playerpos[1].position;
		Player.transform.rotation=Playerpos[1].rotation;
		// Only the renderer is turned off here; the door object and its other components stay
		// active.
		L2Door.GetComponent<MeshRenderer>().enabled=false;
		L1Door.SetActive(true);
	
		break;
	case (3):
		// Levels 3 to 9 each deactivate every lower-numbered group as well as activating their
		// own.
		L3Enemies.SetActive(true);
		L1Enemies.SetActive(false);
		L2Enemies.SetActive(false);
		Player.transform.position=Playerpos[2].position;
		Player.transform.rotation=Playerpos[2].rotation;
		break;
	case (4):

		L4Enemies.SetActive(true);
		L3Enemies.SetActive(false);
		L1Enemies.SetActive(false);
		L2Enemies.SetActive(false);
		Player.transform.position=Playerpos[3].position;
		Player.transform.rotation=Playerpos[3].rotation;
		break;
	case (5):
		L5Enemies.SetActive(true);
		L4Enemies.SetActive(false);
		L3Enemies.SetActive(false);
		L1Enemies.SetActive(false);
		L2Enemies.SetActive(false);

		Player.transform.position=Playerpos[4].position;
		Player.transform.rotation=Playerpos[4].rotation;
		break;
	case (6):
		L6Enemies.SetActive(true);
		L5Enemies.SetActive(false);
		L4Enemies.SetActive(false);
		L3Enemies.SetActive(false);
		L1Enemies.SetActive(false);
		L2Enemies.SetActive(false);
		
		Player.transform.position=Playerpos[5].position;
		Player.transform.rotation=Playerpos[5].rotation;
		break;
	case (7):

		L7Enemies.SetActive(true);
		L6Enemies.SetActive(false);
		L5Enemies.SetActive(false);
		L4Enemies.SetActive(false);
		L3Enemies.SetActive(false);
		L1Enemies.SetActive(false);
		L2Enemies.SetActive(false);
		
		Player.transform.position=Playerpos[6].position;
		Player.transform.rotation=Playerpos[6].rotation;
		break;
	case (8):	
		L8Enemies.SetActive(true);
		L7Enemies.SetActive(false);
		L6Enemies.SetActive(false);
		L5Enemies.SetActive(false);
		L4Enemies.SetActive(false);
		L3Enemies.SetActive(false);
		L1Enemies.SetActive(false);
		L2Enemies.SetActive(false);

		Player.transform.position=Playerpos[7].position;
		Player.transform.rotation=Playerpos[7].rotation;
		break;
	case (9):
		L9Enemies.SetActive(true);
		L8Enemies.SetActive(false);
		L7Enemies.SetActive(false);
		L6Enemies.SetActive(false);
		L5Enemies.SetActive(false);
		L4Enemies.SetActive(false);
		L3Enemies.SetActive(false);
		L1Enemies.SetActive(false);
		L2Enemies.SetActive(false);
		
		Player.transform.position=Playerpos[8].position;
		Player.transform.rotation=Playerpos[8].rotation;
		break;
	case (10):
		L10Enemies.SetActive(true);
		L8Enemies.SetActive(false);
		L7Enemies.SetActive(false);
		L6Enemies.SetActive(false);
		L5Enemies.SetActive(false);
		L4Enemies.SetActive(false);
		L3Enemies.SetActive(false);
		L1Enemies.SetActive(false);
		L2Enemies.SetActive(false);
		
		Player.transform.position=Playerpos[8].position;
		Player.transform.rotation=Playerpos[8].rotation;
		break;	
		
	}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
