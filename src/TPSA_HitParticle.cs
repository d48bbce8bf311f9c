/*
 * Maps a hit surface's tag to one of six particle prefabs assigned in the inspector, and exposes
 * the component through a static Instance so other code can call Instance.SelectHitParticle.
 * Several tags share one prefab.
 */
using UnityEngine;

public class TPSA_HitParticle : MonoBehaviour
{

   /// <summary>
   /// Awake overwrites this, so with several copies in a scene the last one to wake wins; it stays
   /// null until some Awake has run.
   /// </summary>
   public static TPSA_HitParticle Instance;

    public GameObject MetalParticle;
    public GameObject BodyParticle;
    public GameObject WaterParticle;
    public GameObject ConcreteParticle;
    public GameObject BoxParticle;
    public GameObject WoodParticle;

   

    void Awake()
    {
        Instance = this;
    }

    public GameObject SelectHitParticle(string HitTag)
    {


     
       
        GameObject CurrentParticle = null;

        // An unmatched or null tag leaves CurrentParticle null, so callers must handle a null return.
        // Matching is exact and case-sensitive.
        switch (HitTag)
        {

            case ("Concrete"):
                    CurrentParticle = ConcreteParticle;
                    break;

            case ("Body"):
                   CurrentParticle = BodyParticle;
                     break;

            // Enemy hits reuse the body prefab.
            case ("Enemy"):
                    CurrentParticle = BodyParticle;
                    break;

            case ("Water"):
                    CurrentParticle = WaterParticle;
                    break;

            case ("Box"):
                    CurrentParticle = BoxParticle;
                    break;

            // Carpet reuses the box prefab.
            case ("Carpet"):
                    CurrentParticle = BoxParticle;
                    break;

             case ("Metal"):
                    CurrentParticle = MetalParticle;
                    break;
            // Wet surfaces reuse the water prefab.
            case ("Wet"):
                    CurrentParticle = WaterParticle;
                    break;

            case ("Wood"):
                    CurrentParticle =  WoodParticle;
                    break;

        }


        // Returns the prefab reference itself; nothing is instantiated here.
        return CurrentParticle;
    }


    

}
