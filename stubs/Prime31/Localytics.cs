// Stand-in for Prime31's Localytics plugin (analytics): a plain stand-in, not the real plugin.
// Each call is recorded in Localytics.Calls and does nothing else.
using System.Collections.Generic;
using System.Linq;

namespace Prime31
{
    public static class Localytics
    {
        public static readonly List<string> Calls = new List<string>();

        public static void init()
        {
            Calls.Add("init");
        }

        public static void startSession()
        {
            Calls.Add("startSession");
        }

        public static void setLoggingEnabled(bool enabled)
        {
            Calls.Add("setLoggingEnabled " + enabled);
        }

        public static void tagEvent(string eventName)
        {
            Calls.Add("tagEvent " + eventName);
        }

        public static void tagEventWithAttributes(string eventName, Dictionary<string, string> attributes)
        {
            Calls.Add("tagEventWithAttributes " + eventName + " " + string.Join(",", attributes.Select(a => a.Key + "=" + a.Value)));
        }
    }
}
