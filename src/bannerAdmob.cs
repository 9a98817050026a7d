/*
 * Shows one AdMob ad chosen by inspector flags: a small banner, a smart banner at the bottom, or
 * an interstitial. Banners are loaded and shown at start. The interstitial is loaded at start and
 * shown by Update once it is ready. If the bottom smart banner fails to load, it is destroyed and
 * replaced once by a small bottom-right banner.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class bannerAdmob : MonoBehaviour
{
    public string unitID;
    public bool sottoGrande, normale;
    bool fatto;
    InterstitialAd inter;
    BannerView bannerView;
    bool riprovato;

    /// <summary>
    /// normale takes precedence over sottoGrande; with neither set, an interstitial is requested.
    /// </summary>
    void Start()
    {
        if(normale)
        {
            banner();
        }
        else
        {
            if(sottoGrande)
            {
                sottoGrosso();
            }
            else
            {
                tuttoschermo();
            }
        }
    }

    void Update ()
    {
        if(!normale)
        {
            if(!fatto)
            {
                if(inter != null)
                {
                    if (inter.IsLoaded())
                    {
                        inter.Show();
                        // fatto stops the interstitial from being shown again on later frames.
                        fatto = true;
                    }
                }
            }
        }
    }

    void banner()
    {
        bannerView = new BannerView(unitID, AdSize.Banner, AdPosition.BottomRight);

        // Create empty ad request
        AdRequest request = new AdRequest.Builder()
        .Build();

        // Load the banner with the request
        bannerView.LoadAd(request);
        bannerView.Show();
    }

    void tuttoschermo()
    {
        inter = new InterstitialAd(unitID);

        // Create empty ad request
        AdRequest request = new AdRequest.Builder()
            .Build();

        // Load the interstitial with the request
        inter.LoadAd(request);
    }


    void sottoGrosso()
    {
        bannerView = new BannerView(unitID, AdSize.SmartBanner, AdPosition.Bottom);
        // Only this smart banner gets a failure handler; the fallback built by banner() has none,
        // so at most one retry happens.
        bannerView.OnAdFailedToLoad += BannerView_OnAdFailedToLoad;

        // Create empty ad request
        AdRequest request = new AdRequest.Builder()
            .Build();

        // Load the banner with the request
        bannerView.LoadAd(request);
        bannerView.Show();
    }

    public void cancellaBanner()
    {
        bannerView.Destroy();
    }
    private void BannerView_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        if (!riprovato)
        {
            bannerView.Destroy();
            banner();
            // riprovato limits the fallback to one attempt for this component.
            riprovato = true;
        }
    }
    public void cancellaInterstitial()
    {
        inter.Destroy();
    }
}
