// Stand-in for the ad network's SDK under the game's RewardedAdsManager: a rewarded video that is
// ready, plays and reports it was watched to the end, and a native ad shown or hidden. No ad is
// fetched or shown. The host or a test can make no video ready (noFill).
using System;

namespace AdNetwork
{
    public class RewardedVideo
    {
        public static bool noFill;
        public event Action onWatchedToEnd;

        public bool IsReady()
        {
            return !noFill;
        }

        public void Show()
        {
            if (IsReady())
                onWatchedToEnd?.Invoke();
        }
    }

    public class NativeAd
    {
        public bool isShown { get; private set; }

        public void Show()
        {
            isShown = true;
        }

        public void Hide()
        {
            isShown = false;
        }
    }
}
