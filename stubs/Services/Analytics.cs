// Stand-in for Unity Analytics: CustomEvent prints the event with its parameters.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Analytics {
    public enum AnalyticsResult { Ok }

    public static class Analytics {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData) {
            var pairs = (eventData ?? new Dictionary<string, object>())
                .Select(kv => kv.Key + "=" + System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            Debug.Log("Analytics: " + customEventName + " " + string.Join(", ", pairs));
            // Always Ok here; Unity can report failures.
            return AnalyticsResult.Ok;
        }
    }
}
