// Stand-in for the Unity engine's UnityEngine.UI namespace: five scripts import it and use nothing
// from it, so it stands empty.
namespace UnityEngine.UI
{
}
