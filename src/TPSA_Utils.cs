using UnityEngine;

///<summary>
/// Helpers shared by the weapon scripts.
///</summary>
public class TPSA_Utils
{
    /// <summary>
    /// Plays the clip from a short-lived object at position under parent; the object is gone when the clip ends.
    /// </summary>
    public static void PlaySoundAtPosition(AudioClip clip, Vector3 position, float volume, Transform parent, float pitch)
    {
        if (clip == null) return;

        GameObject go               = new GameObject("One shot audio");
        go.transform.position       = position;
        SetParentToObject(go, parent);

        AudioSource source          = go.AddComponent<AudioSource>();
        source.clip                 = clip;
        source.volume               = volume;
        source.pitch                = pitch;
        source.Play();

        Object.Destroy(go, clip.length / pitch);
    }

    /// <summary>
    /// Puts child under parent, keeping where it is.
    /// </summary>
    public static void SetParentToObject(GameObject child, Transform parent)
    {
        child.transform.parent = parent;
    }
}
