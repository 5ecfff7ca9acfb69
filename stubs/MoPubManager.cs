// Stand-in for the MoPub ad service: it fetches and shows no ad, and only prints what was asked for.
using System;

public class MoPubManager {
	public static string interstitial_GO = "interstitial_GO";
	public static string interstitial_MM = "interstitial_MM";

	public static void Load_Interstitial (string adUnit) {
		Console.WriteLine ("Load_Interstitial " + adUnit);
	}
}
