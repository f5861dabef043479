// Stand-in for the Flurry analytics plug-in: records the session and its events as [analytics] lines.
using UnityEngine;

public static class FlurryAndroid
{
    public static void onStartSession(string apiKey)
    {
        Device.Print("analytics", "session start");
    }

    public static void logEvent(string name)
    {
        Device.Print("analytics", "event " + name);
    }

    public static void onEndSession()
    {
        Device.Print("analytics", "session end");
    }
}
