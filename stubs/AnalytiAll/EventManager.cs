// Analytics stand-in: logs each custom event to standard output instead of sending it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AnalytiAll
{
	public static class EventManager
	{
		public static void Custom(string eventName, Dictionary<string, string> parameters)
		{
			Debug.Log("[analytics] " + eventName + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
		}
	}
}
