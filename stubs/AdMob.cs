// Stand-in for Prime31's AdMob plugin, an ad service: it fetches nothing and calls no address,
// and only records what the game asks of it.
namespace Prime31 {
	public enum AdMobAndroidAd { smartBanner }

	public enum AdMobAdPlacement { BottomCenter }

	public static class AdMobAndroid {
		public static string banner;
		public static bool ready;
		public static int shown;

		public static void createBanner(string unitId, AdMobAndroidAd type, AdMobAdPlacement placement) { banner = type + " " + placement; }
		public static void requestInterstitial(string unitId) { ready = true; }
		public static bool isInterstitialReady() => ready;
		public static void displayInterstitial() { ready = false; shown++; }
	}
}
