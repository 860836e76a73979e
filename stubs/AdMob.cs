// Stand-in for the ad service: no ads are shown; each call prints what a real ad would do.
using System;

public enum Gravity { CENTER_HORIZONTAL }

public static class AdMob {
	public static void SetLayoutPosition (Gravity gravity) { Console.WriteLine ("ad: the banner layout would be placed at " + gravity); }
	public static void SetBannerPosition (Gravity gravity) { Console.WriteLine ("ad: the banner would be placed at " + gravity); }
	public static void startAdMob () { Console.WriteLine ("ad: a banner would be shown"); }
	public static void showInterstitial () { Console.WriteLine ("ad: an interstitial would be shown"); }
}
