// Stand-in for Firebase Analytics: events are kept in memory, not sent.
using System.Collections.Generic;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        /// <summary>For the host: the events logged so far.</summary>
        public static readonly List<string> logged = new List<string>();

        public static void LogEvent(string name)
        {
            logged.Add(name);
        }
    }
}
