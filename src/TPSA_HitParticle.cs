using UnityEngine;

public class TPSA_HitParticle : MonoBehaviour
{

   /// <summary>
   /// Null until an Awake runs. With several instances, the last one to wake wins.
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


     
       
        GameObject CurParent = null;

        // An unmatched or null tag leaves CurParent null, so callers must handle a null return.
        // Matching is exact and case-sensitive.
        switch (HitTag)
        {

            case ("Concrete"):
                    CurParent = ConcreteParticle;
                    break;

            case ("Body"):
                   CurParent = BodyParticle;
                     break;

            // Enemy reuses the body effect, as Carpet reuses Box and Wet reuses Water.
            case ("Enemy"):
                    CurParent = BodyParticle;
                    break;

            case ("Water"):
                    CurParent = WaterParticle;
                    break;

            case ("Box"):
                    CurParent = BoxParticle;
                    break;

            case ("Carpet"):
                    CurParent = BoxParticle;
                    break;

             case ("Metal"):
                    CurParent = MetalParticle;
                    break;
            case ("Wet"):
                    CurParent = WaterParticle;
                    break;

            case ("Wood"):
                    CurParent =  WoodParticle;
                    break;

        }


        return CurParent;
    }


    

}
