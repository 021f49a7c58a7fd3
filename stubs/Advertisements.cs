// Stand-in for the Unity ad service: an ad is always ready, and showing one prints a line and
// counts it.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static int shown;

		public static bool IsReady () => true;

		public static void Show () {
			shown++;
			Host.Log ("Ad shown");
		}
	}
}
