/*
 * Only holds an inspector-set array of enemy position transforms.
 */
using UnityEngine;

public class EnemyTargetpostion : MonoBehaviour {

	public Transform[] _EnemyPosition;
	void Start () {
	}

	void Update () {

	}
}
