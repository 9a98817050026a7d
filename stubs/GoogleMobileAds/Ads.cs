// Stand-in for the ad SDK's Api types: no ad server here. A load whose ad unit id is empty fails
// through OnAdFailedToLoad; any other loads a blank ad at once. Shown and destroyed states are
// kept on each ad and logged.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
        readonly string name;
        AdSize(string name) => this.name = name;
        public override string ToString() => name;
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    /// <summary>What the banner and the interstitial share: load, show, destroy.</summary>
    public abstract class AdStandIn
    {
        public static readonly List<AdStandIn> Created = new List<AdStandIn>();
        public static Action<string> Log = _ => { };
        public readonly string Kind;
        readonly string adUnitId;
        bool loaded;
        public bool Shown, Destroyed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        protected AdStandIn(string adUnitId, string kind)
        {
            this.adUnitId = adUnitId;
            Kind = kind;
            Created.Add(this);
        }

        public void LoadAd(AdRequest request)
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                Log(Kind + " failed to load");
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
            }
            else
            {
                loaded = true;
            }
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded || Destroyed) return;
            Shown = true;
            Log(Kind + " shown");
        }

        public void Destroy()
        {
            Shown = false;
            Destroyed = true;
            Log(Kind + " destroyed");
        }
    }

    public class BannerView : AdStandIn
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId, "banner " + adSize + " " + position) { }
    }

    public class InterstitialAd : AdStandIn
    {
        public InterstitialAd(string adUnitId) : base(adUnitId, "interstitial") { }
    }
}
