// Stand-ins for the sign-in (GooglePlayGames), analytics (GoogleAnalyticsV4) and rewarded-ad (GoogleMobileAds.Api)
// plug-ins: no service is reached; what the player would see is printed.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Activate()
        {
            var platform = new PlayGamesPlatform();
            Social.Active = platform;
            return platform;
        }

        public void ShowLeaderboardUI() => Engine.Print("leaderboard shown (Play Games stand-in)");
    }
}

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void StartSession() => Engine.Print("analytics: session started");
    public void LogScreen(string title) => Engine.Print("analytics: screen " + title);
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    /// <summary>One shared ad; a loaded ad, when shown, counts as watched to the end: rewarded, then closed.</summary>
    public class RewardBasedVideoAd
    {
        internal static RewardBasedVideoAd instance;
        public static RewardBasedVideoAd Instance => instance ??= new RewardBasedVideoAd();
        bool loaded;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId) => loaded = true;

        public void Show()
        {
            if (!loaded)
            {
                Engine.Print("ad: none loaded");
                return;
            }
            loaded = false;
            Engine.Print("ad shown (stand-in)");
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
