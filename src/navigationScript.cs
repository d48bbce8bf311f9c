using UnityEngine;

/// <summary>
/// Each frame, this sets the NavMeshAgent's destination to the target's current position, so a
/// moving target is followed.
/// </summary>
public class navigationScript : MonoBehaviour
{
    public GameObject target;

    private NavMeshAgent thisAgent;

    // Use this for initialization
    void Start()
    {
        thisAgent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        thisAgent.SetDestination(target.transform.position);
    }
}
