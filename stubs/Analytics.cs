// Stand-in for the Unity Analytics service (outside code): logs and remembers, sends nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static string projectId;
		public static readonly List<string> events = new List<string>();

		public static void StartSDK(string appId)
		{
			projectId = appId;
			Debug.Log("Analytics: started for " + appId);
		}

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			// Kept as one text line, the name then key=value pairs, e.g. "win level=2, time=30".
			string entry = customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value));
			events.Add(entry);
			Debug.Log("Analytics: " + entry);
		}
	}
}
