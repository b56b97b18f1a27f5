// Stand-in for the Umeng analytics SDK: it sends nothing, but keeps each call it gets, with its values,
// in order, and logs it.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Umeng
{
	/// <summary>
	/// Records each call as its name and its values in invariant-culture text joined by ", ",
	/// keeping it in calls and writing it through Debug.Log, where the Umeng SDK reports it to its
	/// service instead.
	/// </summary>
	public class Analytics
	{
		// Each call received, oldest first, e.g. "Event(Win_3)".
		public static readonly List<string> calls = new List<string>();

		protected static void Keep(string method, params object[] values)
		{
			string call = method + "(" + string.Join(", ", Array.ConvertAll(values, v => Convert.ToString(v, CultureInfo.InvariantCulture))) + ")";
			calls.Add(call);
			Debug.Log("Umeng " + call);
		}

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { Keep("StartWithAppKeyAndChannelId", appKey, channelId); }
		public static void Event(string eventId) { Keep("Event", eventId); }
	}

	public class GA : Analytics
	{
		public enum PaySource { AppStore }
		public enum BonusSource { Source2 }

		public static void StartLevel(string level) { Keep("StartLevel", level); }
		public static void FinishLevel(string level) { Keep("FinishLevel", level); }
		public static void FailLevel(string level) { Keep("FailLevel", level); }
		public static void SetUserLevel(int level) { Keep("SetUserLevel", level); }
		public static void Pay(double cash, PaySource source, string item, int amount, double price) { Keep("Pay", cash, source, item, amount, price); }
		public static void Buy(string item, int amount, double price) { Keep("Buy", item, amount, price); }
		public static void Use(string item, int amount, double price) { Keep("Use", item, amount, price); }
		public static void Bonus(double coin, BonusSource source) { Keep("Bonus", coin, source); }
		public static void Bonus(string item, int amount, double price, BonusSource source) { Keep("Bonus", item, amount, price, source); }
	}
}
