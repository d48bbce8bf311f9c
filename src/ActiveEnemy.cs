/*
 * When a collider tagged Player enters this trigger, it activates the assigned enemy object,
 * disables this object's BoxCollider and retags it "killed".
 */
using UnityEngine; using System.Collections; [AddComponentMenu("Control Script/ActiveEnemy")]
public class ActiveEnemy : MonoBehaviour            {

      public GameObject EnemyToActive;      private void Start()
            {
            }        private void Update()
            {
            
            }        void OnTriggerEnter(Collider other)
            {        
                  if (other.gameObject.tag == "Player")
                  {
                        EnemyToActive.SetActive(true);
                        // Disabling the BoxCollider stops further trigger events, so the enemy is
                        // activated only once.
                        gameObject.GetComponent<BoxCollider>().enabled =false;
                        gameObject.tag = "killed";
                        
                        
                  
                  }
            
            }
}
