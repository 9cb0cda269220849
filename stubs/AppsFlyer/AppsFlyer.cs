// Stand-in for the AppsFlyer Unity plugin (analytics): a plain stand-in, not the real plugin.
// Each call is recorded in AppsFlyer.Calls and does nothing else.
using System.Collections.Generic;
using System.Linq;

public static class AppsFlyer
{
    public static readonly List<string> Calls = new List<string>();

    public static void setAppsFlyerKey(string key)
    {
        Calls.Add("setAppsFlyerKey " + key);
    }

    public static void trackAppLaunch()
    {
        Calls.Add("trackAppLaunch");
    }

    public static void trackEvent(string eventName, string eventValue)
    {
        Calls.Add("trackEvent " + eventName + " " + eventValue);
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Calls.Add("trackRichEvent " + eventName + " " + string.Join(",", eventValues.Select(v => v.Key + "=" + v.Value)));
    }
}
