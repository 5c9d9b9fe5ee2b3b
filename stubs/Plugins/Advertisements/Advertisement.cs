// Stand-in for the engine's advertisement plug-in (UnityEngine.Advertisements): plain, no network. Every
// placement is ready; Show prints "[Ads] ..." and reports the video as watched to the end
// (ShowResult.Finished), so the game's reward path runs.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("[Ads] video " + placementId);
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
