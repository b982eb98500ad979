// Stand-in for the Unity Ads service (UnityEngine.Advertisements), which no registry serves: a plain ad service,
// ready once initialized, that prints a line for each call.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Console.WriteLine("[ads] initialized " + gameId + (testMode ? " in test mode" : ""));
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show()
        {
            Console.WriteLine("[ads] interstitial shown");
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = initialized ? ShowResult.Finished : ShowResult.Failed;
            Console.WriteLine("[ads] " + placementId + " " + result);
            options.resultCallback(result);
        }
    }
}
