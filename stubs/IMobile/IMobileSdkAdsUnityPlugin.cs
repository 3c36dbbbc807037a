// Stand-in for the i-mobile ads plug-in: spots are registered and started here, and a shown ad is printed.
using System;
using System.Collections.Generic;

public static class IMobileSdkAdsUnityPlugin
{
	public enum AdType { NORMAL }
	public enum AdAlignPosition { CENTER }
	public enum AdValignPosition { TOP }

	static HashSet<string> registered = new HashSet<string>(), started = new HashSet<string>();

	public static void registerInline(string publisherId, string mediaId, string spotId) => registered.Add(spotId);
	public static void registerFullScreen(string publisherId, string mediaId, string spotId) => registered.Add(spotId);

	public static void start(string spotId)
	{
		if (registered.Contains(spotId)) started.Add(spotId);
	}

	public static void show(string spotId) => Show(spotId, "full screen");

	public static void show(string spotId, AdType adType, AdAlignPosition alignPosition, AdValignPosition valignPosition, bool sizeAdjust) =>
		Show(spotId, adType + " " + alignPosition + " " + valignPosition);

	static void Show(string spotId, string how) =>
		Console.WriteLine(started.Contains(spotId) ? "[Ad] i-mobile " + spotId + " " + how : "[Ad] i-mobile spot " + spotId + " is not ready");
}
