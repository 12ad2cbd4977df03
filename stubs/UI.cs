// Stand-in for the engine's UnityEngine.UI namespace: PlayerHealth names it and uses nothing in it.
namespace UnityEngine.UI {
	internal static class Namespace { }
}
