// Stands in for the Prime31 Flurry plug-in (Android): records the session and the events; no ad network, so no ad events.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public record FlurryEvent(string name, Dictionary<string, string> parameters);

	public static class FlurryAnalytics
	{
		public static string sessionKey;
		public static long continueSessionMillis;
		public static readonly List<FlurryEvent> events = new List<FlurryEvent>();

		public static void setContinueSessionMillis(long millis) { continueSessionMillis = millis; }
		public static void startSession(string key, bool _) { sessionKey = key; }
		public static void logEvent(string name) { logEvent(name, null, false); }
		/// <summary>
		/// The last flag is ignored, so no event is timed here as it can be in Flurry; the
		/// parameters are copied, and a null map is stored as an empty one.
		/// </summary>
		public static void logEvent(string name, Dictionary<string, string> parameters, bool _)
		{
			events.Add(new FlurryEvent(name, new Dictionary<string, string>(parameters ?? new Dictionary<string, string>())));
		}

		public static void reset() { sessionKey = null; continueSessionMillis = 0; events.Clear(); }
	}

#pragma warning disable 67
	public static class FlurryAndroidManager
	{
		public static event Action<string> adAvailableForSpaceEvent, adNotAvailableForSpaceEvent, onAdClosedEvent,
			onApplicationExitEvent, onRenderFailedEvent, spaceDidFailToReceiveAdEvent, spaceDidReceiveAdEvent;
	}
#pragma warning restore 67
}
