// Stand-in for the Google Mobile Ads plug-in: it reaches no ad service. An ad loads while
// Application.internetReachability is not NotReachable, and each thing the player would see
// or the network would do is written to the console.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdSize { SmartBanner }

    public enum AdPosition { Bottom }

    public class Reward : EventArgs
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    // What the three ad kinds share.
    public class Ad
    {
        protected string adUnitId;
        private bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;

        protected void Log(string what)
        {
            Console.WriteLine(GetType().Name + " " + adUnitId + ": " + what);
        }

        public void LoadAd(AdRequest request)
        {
            loaded = Application.internetReachability != NetworkReachability.NotReachable;
            Log(loaded ? "loaded" : "not loaded, no network");
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        // A full-screen ad plays, then the player closes it.
        public virtual void Show()
        {
            loaded = false;
            Log("shown");
            Played();
            Close();
        }

        protected virtual void Played()
        {
        }

        public void Close()
        {
            Log("closed");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loaded = false;
            Log("destroyed");
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public override void Show()
        {
            Log("shown");
        }

        public void Hide()
        {
            Log("hidden");
        }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            LoadAd(request);
        }

        protected override void Played()
        {
            Log("rewarded");
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}
