using UnityEngine;

namespace com.syderex.StarGame
{
	/// <summary>
	/// The game's global settings.
	/// </summary>
	public class KMGlobalVar
	{
		// The game's Umeng app key: set it to the game's own.
		public static string UMengID = "your-umeng-app-key";
		// The store channel this build is published on.
		public static string channelID = "AppStore";

		// True when the game runs on a phone.
		public static bool isMobile {
			get {
				return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
			}
		}
	}
}
