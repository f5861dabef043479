// Stands in for the device the engine player runs on: the event lines it shows (ads, alerts, urls, billing, analytics).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Device
    {
        public static readonly List<string> Lines = new List<string>();
        public static bool Echo = true;
        /// The device's locale as java.util.Locale gives it: English, the one language whose strings ship, unless a test sets another.
        public static string Language = "en", Country = "US";

        public static void Print(string kind, string text)
        {
            string line = "[" + kind + "] " + text;
            Lines.Add(line);
            if (Echo) Console.WriteLine(line);
        }
    }
}
