// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements), an ad service that is not rebuilt:
// Show plays nothing and answers the ShowOptions callback with Finished, or with the result a test sets.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public ShowOptions() { }
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        // Stand-in: what the next ads answer, and how many were shown.
        public static ShowResult nextResult = ShowResult.Finished;
        public static int shown;
        public static void Initialize(string gameId) { }
        public static bool IsReady() => true;
        public static void Show(string placementId, ShowOptions options)
        {
            shown++;
            options?.resultCallback?.Invoke(nextResult);
        }
    }
}
