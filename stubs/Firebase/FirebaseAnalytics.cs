// Stand-in for Firebase Analytics (an analytics service, not rebuilt): keeps every logged event in
// Logged for tests to read.
using System.Collections.Generic;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public const string ParameterItemName = "item_name";

        /// <summary>The events logged so far, oldest first.</summary>
        public static readonly List<(string Name, Parameter[] Parameters)> Logged = new List<(string, Parameter[])>();

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Logged.Add((name, parameters));
        }
    }
}
