// Stand-in for the Android device behind AndroidJavaClass/Object: the player activity's ads calls and java.util.Locale (Device.Language, Device.Country).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's, which calls into Java, this stub answers only the activity and locale calls
    /// below; all others do nothing or give default.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string m_className;
        public AndroidJavaObject(string className, params object[] args) { m_className = className; }

        public void Call(string method, params object[] args)
        {
            if (m_className == "activity")
                Device.Print("ads", method + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
        }

        public T Call<T>(string method, params object[] args)
        {
            if (m_className == "java.util.Locale" && method == "getLanguage") return (T)(object)Device.Language;
            if (m_className == "java.util.Locale" && method == "getCountry") return (T)(object)Device.Country;
            return default(T);
        }

        public T GetStatic<T>(string field)
        {
            if (m_className == "com.unity3d.player.UnityPlayer" && field == "currentActivity") return (T)(object)new AndroidJavaObject("activity");
            return default(T);
        }

        public T CallStatic<T>(string method, params object[] args)
        {
            if (m_className == "java.util.Locale" && method == "getDefault") return (T)(object)new AndroidJavaObject("java.util.Locale");
            return default(T);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
