// Stand-ins for the phone's native side: NativeWrapper's alerts print and its installed apps come from
// the player's --installed setting; GameCenterManager's sign-in service is not rebuilt; IOSSocialManager
// is an empty class, since only a field's type needs it.
using System;

public static class NativeWrapper
{
	public static string[] installedApps = new string[0];

	public static void showRateAlert(string title, string message, string okButton, string cancelButton, string appId) =>
		Console.WriteLine("[Alert] " + title + " / " + message + " [" + okButton + "] [" + cancelButton + "] (" + appId + ")");

	public static void showSimpleAlert(string message) => Console.WriteLine("[Alert] " + message);

	public static bool checkAppInstalled(string app) => Array.IndexOf(installedApps, app) >= 0;
}

public static class GameCenterManager
{
	public static void init() => Console.WriteLine("[GameCenter] signed in as the local player");
}

public class IOSSocialManager { }
