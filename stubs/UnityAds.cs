// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network here; a shown video plays to
// the end and answers ShowResult.Finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("Unity Ads: video " + placementId + " watched to the end");
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
