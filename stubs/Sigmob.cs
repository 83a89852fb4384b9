// Stand-in for the Sigmob ad SDK (Wind.Advertisements): no ad network; LoadRequest marks an ad of that
// placement loaded and calls the load-success listener, Ready says whether one is loaded.
using System;
using System.Collections.Generic;

namespace Wind.Advertisements
{
    public class Error { public override string ToString() => "Error"; }
    public class RewardInfo { }

    public static class Advertisement
    {
        public static void RequestPermission() { }
        /// <summary>A new SDK session: nothing is loaded yet.</summary>
        public static void Init(string appId, string appKey) => WindRewardVideoAdvertisement.instance = new WindRewardVideoAdvertisement();
    }

    public class WindRewardVideoAdvertisement
    {
        internal static WindRewardVideoAdvertisement instance = new WindRewardVideoAdvertisement();
        HashSet<string> loaded = new HashSet<string>();
        Action<string> onLoadSuccess;

        public static WindRewardVideoAdvertisement Instance() => instance;
        public void SetAdLoadSuccessListener(Action<string> listener) => onLoadSuccess = listener;
        public void SetAdLoadFailedListener(Action<string, Error> listener) { }
        public void SetAdPlayListener(Action<string> listener) { }
        public void SetAdClickedListener(Action<string> listener) { }
        public void SetAdClosedListener(Action<string, RewardInfo> listener) { }
        public void SetAdVideoPlayEndListener(Action<string> listener) { }
        public void SetAdPlayFailedListener(Action<string, Error> listener) { }
        public bool Ready(string placementId) => loaded.Contains(placementId);
        public void LoadRequest(string placementId)
        {
            loaded.Add(placementId);
            onLoadSuccess?.Invoke(placementId);
        }
    }
}
