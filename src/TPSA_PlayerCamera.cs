using UnityEngine;

///<summary>
/// The character's camera: its object and its Camera, as the weapon scripts reach them.
///</summary>
public class TPSA_PlayerCamera : MonoBehaviour
{
    public GameObject               MCamera;
    public Camera                   CameraObject;
}
