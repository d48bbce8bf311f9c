// Stand-in for the Unity engine's UI namespace: EnemyHealth and levelSlectUI import it and use
// nothing from it, so it stays empty.
namespace UnityEngine.UI
{
}
