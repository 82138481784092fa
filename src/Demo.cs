/*
 * Manages Google Mobile Ads banner, interstitial and rewarded video ads for the scene, and shows
 * UI dialogs when a video or the network is unavailable. Start requests all three ad types, then
 * hides the banner until showBanner is called. When a banner or interstitial closes, its handler
 * destroys it and requests a new one. A closed rewarded video also triggers a new request. A
 * completed rewarded video starts the Shop singleton's Video coroutine. Show attempts that find no
 * loaded video set a flag that Update polls to open the no-video dialog, and DisableNetWorkDialog
 * clears it.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.UI;

public class Demo : MonoBehaviour {

    /// <summary>
    /// The first instance to wake becomes the shared reference, and later instances leave it
    /// unchanged.
    /// </summary>
    public static Demo _instance;
    private BannerView bannerview;
    public RewardBasedVideoAd rewardBasedVideo;
    InterstitialAd interstitial;


    public bool isloadVideo = false;
    public GameObject CheckNoloadVideoDialog;
    public GameObject checkNetwork;

    /// <summary>
    /// Once true, Update reactivates the no-video dialog every frame until DisableNetWorkDialog
    /// resets it to false.
    /// </summary>
    private bool showNoVideoDialog = false;
    private bool showBigBanner = false;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    // Use this for initialization
    void Start () {
        
        requestBanner();
        requestInterestitial();
        RequestRewardBasedVideo();

        CheckNoloadVideoDialog.SetActive(false);

        if (bannerview != null)
        {
            hideBanner();
        }
        if (interstitial != null)
        {
            hideIntertitial();
        }
    }
	
	// Update is called once per frame
	void Update () {   

        if (showNoVideoDialog)
        {
            CheckNoloadVideoDialog.SetActive(true);
          
        }
    }
    
    
    public void requestBanner()
    {
        // Each call builds a new bottom smart banner and overwrites the field, so callers destroy
        // the old banner before calling here.
        bannerview = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();

        bannerview.LoadAd(request);
        bannerview.OnAdClosed += Bannerview_AdClosed;

    }

    /// <summary>
    /// Destroys the closed banner and immediately requests a replacement, so a banner is loading
    /// again after every close.
    /// </summary>
    private void Bannerview_AdClosed(object sender, EventArgs e)
    {
        if (bannerview != null)
        {
            bannerview.Destroy();
        }
        requestBanner();
    }

    public void showBanner()
    {

        bannerview.Show();
    }

    public void hideBanner()
    {
        bannerview.Hide();
    }


    public void requestInterestitial()
    {
        interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        interstitial.OnAdClosed += HandClosed;

    }

    public void showIntertitial()
    {
        // Shows only a loaded interstitial. If it is not loaded yet, the call does nothing.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void hideIntertitial()
    {

    }
    public void HandClosed(object sender, EventArgs arg)
    {
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        requestInterestitial();
    }

    void ShowBugBanner()
    {
        if (showBigBanner)
        {
            StartCoroutine(Shop._instance.Video());
            showBigBanner = false;
        }
    }

    /// <summary>
    /// If no video is loaded, the flag is set instead, and the dialog opens on the next Update.
    /// </summary>
    public void ShowVideo00()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            showNoVideoDialog = true;
        }
    }    


    void RequestRewardBasedVideo()
    {

        string adUnitId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";

        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        AdRequest request = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, adUnitId);

        // Removing before adding keeps one subscription of each handler on the shared singleton,
        // because this method runs again after every close and from DisableCheckInternetDialog.
        rewardBasedVideo.OnAdClosed -= RewardBasedVideo_OnAdClosed;
        rewardBasedVideo.OnAdRewarded -= RewardBasedVideo_OnAdRewarded;
        rewardBasedVideo.OnAdClosed += RewardBasedVideo_OnAdClosed;
        rewardBasedVideo.OnAdRewarded += RewardBasedVideo_OnAdRewarded;
    }

    private void RewardBasedVideo_OnAdRewarded(object sender, Reward e)
    {
        // Grants the reward by running the Shop singleton's Video coroutine on this component.
        StartCoroutine(Shop._instance.Video());
    }

    private void RewardBasedVideo_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
    }

    public void DisableNetWorkDialog()
    {
        CheckNoloadVideoDialog.SetActive(false);

        showNoVideoDialog = false;
    }

    public void DisableCheckInternetDialog()
    {
        checkNetwork.SetActive(false);
        RequestRewardBasedVideo();
        
    }

    /// <summary>
    /// With a connection, replaces both the banner and the interstitial with fresh requests. When
    /// offline, it shows the network dialog instead.
    /// </summary>
    public void InternetStatusRequestBannerAndBigbanner()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (bannerview != null)
            {
                bannerview.Destroy();
            }
            if (interstitial != null)
            {
                interstitial.Destroy();
            }
            requestBanner();
            requestInterestitial();
        }
        else
        {
            checkNetwork.SetActive(true);
        }
    }

    /// <summary>
    /// Works like ShowVideo00 but checks reachability first, and shows the network dialog when the
    /// device is offline.
    /// </summary>
    public void InternetStatus()
    {

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (rewardBasedVideo.IsLoaded())
            {
                rewardBasedVideo.Show();
            }
            else
            {

                showNoVideoDialog = true;
            }
            
        }
        else
        {
            checkNetwork.SetActive(true);
        }


    }


    /// <summary>
    /// Closes the no-video dialog and starts loading the next rewarded video.
    /// </summary>
    void RewardBasedVideo_OnAdClosed(object sender, EventArgs e)
    {
        CheckNoloadVideoDialog.SetActive(false);
        RequestRewardBasedVideo();
    }

}
