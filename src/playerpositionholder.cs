/*
 * Snaps this object once to the TargetPos of the enemySpwaner found by tag, then sets Movetonext
 * so later frames leave it in place until that flag is cleared.
 */
using UnityEngine;

public class playerpositionholder : MonoBehaviour
{
    public enemySpwaner _SpwanerScript;

    public bool Movetonext;
    // Use this for initialization
    void Start()
    {
        _SpwanerScript = GameObject.FindGameObjectWithTag("enemySpwaner").GetComponent<enemySpwaner>();

    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.transform.position != _SpwanerScript.TargetPos && !Movetonext)
        {
            gameObject.transform.position = _SpwanerScript.TargetPos;
            Movetonext = true;
        }

    }
}
