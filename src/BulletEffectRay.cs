/*
 * Each frame, it casts a ray up to 2 units forward from this object and spawns blood, concrete or
 * metal particles at the hit object, depending on that object's tag.
 */
using UnityEngine; using System.Collections;

[AddComponentMenu("Control Script/BulletEffectRay")]
public class BulletEffectRay : MonoBehaviour     {
	
	public Projectile _BulletScript;
     public GameObject BloodPrefabe;
     public GameObject MetalParticles;
     public GameObject CancreetParticles;

      void Start()
        {
        }

      void Update()
        {
            RaycastHit hit ;        
            Vector3 fwd = transform.TransformDirection (Vector3.forward);
            // This check runs in Update, so a prefab is spawned on every frame that the ray keeps
            // hitting a tagged object.
            if (Physics.Raycast (transform.position , fwd, out hit, 2)) {
                    
          Debug.DrawLine (transform.position,hit.transform.position);
            if (hit.transform.tag == "Player")
            {
           // Blood appears 1.5 units above the player's origin rather than at the ray's contact
           // point.
           Instantiate(BloodPrefabe,hit.transform.position + new Vector3(0,1.5f,0),hit.transform.rotation);
          }
            else  if (hit.transform.tag == "Concrete")
            {
                  Instantiate(CancreetParticles,hit.transform.position,hit.transform.rotation);
              
            }
            else if (hit.transform.tag == "Metal")
            {
                  Instantiate(MetalParticles,hit.transform.position,hit.transform.rotation);

            }
                  }
   }
}
