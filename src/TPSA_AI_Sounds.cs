/*
 * Holds footstep clip arrays per surface and a random-effects array, filled in the Unity
 * inspector, and picks one clip at random from the array that matches a surface tag. Awake stores
 * the component in the static Instance, so callers reach it there once Awake has run. With several
 * copies in a scene, the last one to wake wins.
 */
using UnityEngine;

public class TPSA_AI_Sounds : MonoBehaviour
{
    public static TPSA_AI_Sounds Instance;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// One array per tag handled in SelectHitAudio; an empty array makes that surface return null.
    /// </summary>
    public AudioClip[] FootstepsConcrete;
    public AudioClip[] FootstepsDirty;
    public AudioClip[] FootstepsForest;
    public AudioClip[] FootstepsGravel;
    public AudioClip[] FootstepsMetal;
    public AudioClip[] FootstepsWood;
    public AudioClip[] RandomFx;

    /// <summary>
    /// Returns a random clip of RandomFx, or null for an empty list.
    /// </summary>
    public AudioClip SelectRandomFxAudio()
    {
        AudioClip CurrentaudioClip = null;

        if (RandomFx.Length > 0)
        {
            // Random.Range with int bounds excludes the upper bound, so for Length 3 the index is
            // 0, 1 or 2.
            CurrentaudioClip = RandomFx[Random.Range(0, RandomFx.Length)];
        }

        return CurrentaudioClip;
    }

    public AudioClip SelectHitAudio(string HitTag)
    {
        AudioClip CurrentaudioClip = null;

        // Matching is exact and case-sensitive, so any other tag, such as "concrete", falls to
        // default and returns null.
        switch (HitTag)
        {
            case "Concrete":
                if(FootstepsConcrete.Length > 0)
                {
                    CurrentaudioClip = FootstepsConcrete[Random.Range(0, FootstepsConcrete.Length)];
                }
                break;
            case "Metal":
                if (FootstepsMetal.Length > 0)
                {
                    CurrentaudioClip = FootstepsMetal[Random.Range(0, FootstepsMetal.Length)];
                }
                break;
            case "Wood":
                if (FootstepsWood.Length > 0)
                {
                    CurrentaudioClip = FootstepsWood[Random.Range(0, FootstepsWood.Length)];
                }
                break;
            case "Dirty":
                if (FootstepsDirty.Length > 0)
                {
                    CurrentaudioClip = FootstepsDirty[Random.Range(0, FootstepsDirty.Length)];
                }
                break;
            case "Gravel":
                if (FootstepsGravel.Length > 0)
                {
                    CurrentaudioClip = FootstepsGravel[Random.Range(0, FootstepsGravel.Length)];
                }
                break;
            case "Forest":
                if (FootstepsForest.Length > 0)
                {
                    CurrentaudioClip = FootstepsForest[Random.Range(0, FootstepsForest.Length)];
                }
                break;
            default:
                break;
        }

        return CurrentaudioClip;
    }
}
