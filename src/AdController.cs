/*
 * Picks an ad network by the device's system language: Japanese devices use
 * IMobileSdkAdsUnityPlugin, all others use Google Mobile Ads (AdMob). Awake requests the
 * interstitial, and Start shows the banner after that. The interstitial is kept in a static field
 * and shown through the static showInterstitial, so other scripts can show it without a reference
 * to this component.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdController : MonoBehaviour {

    //広告を準備
    public static BannerView bannerView;
    public static InterstitialAd interstitial;

    void Awake()
    {
        //インタースティシャル広告を事前に読み込みしておく
        requestInterstitial();
    }

	void Start () {
        //バナー広告を準備
        showBanner();
    }
    

    /* バナー広告 */
    private void showBanner()
    {
        // Device language check
        if ( Application.systemLanguage == SystemLanguage.Japanese ) {
            // iMobile
            IMobileSdkAdsUnityPlugin.registerInline("YOUR_IMOBILE_PUBLISHER_ID", "YOUR_IMOBILE_BANNER_MEDIA_ID", "YOUR_IMOBILE_BANNER_SPOT_ID");
            // The spot ID given to registerInline is the one started and shown here, so the three
            // strings have to match.
            IMobileSdkAdsUnityPlugin.start("YOUR_IMOBILE_BANNER_SPOT_ID");
            IMobileSdkAdsUnityPlugin.show("YOUR_IMOBILE_BANNER_SPOT_ID",
                                        IMobileSdkAdsUnityPlugin.AdType.NORMAL,
                                        IMobileSdkAdsUnityPlugin.AdAlignPosition.CENTER,
                                        IMobileSdkAdsUnityPlugin.AdValignPosition.TOP,
                                        true);
        } else {
            // Admob
            string admobBannerId = "YOUR_ADMOB_BANNER_UNIT_ID";
            // The AdMob banner is a smart banner pinned to the bottom, while the
            // IMobileSdkAdsUnityPlugin banner is aligned to the top.
            bannerView = new BannerView(
		           admobBannerId, AdSize.SmartBanner, AdPosition.Bottom);
            AdRequest bannerRequest = new AdRequest.Builder().Build();
            
            bannerView.LoadAd(bannerRequest);
            // Show is called straight after LoadAd without waiting for the request to finish.
            bannerView.Show();
        }
    }

    /* インタースティシャル広告 */
    private void requestInterstitial()
    {
        // Device language check
        if ( Application.systemLanguage == SystemLanguage.Japanese ) {
            /* インタースティシャル広告 */
            IMobileSdkAdsUnityPlugin.registerFullScreen("YOUR_IMOBILE_PUBLISHER_ID", "YOUR_IMOBILE_INTERSTITIAL_MEDIA_ID", "YOUR_IMOBILE_INTERSTITIAL_SPOT_ID");
            IMobileSdkAdsUnityPlugin.start("YOUR_IMOBILE_INTERSTITIAL_SPOT_ID");
        } else {
            /* インタースティシャル広告 */
            string admobInterId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
            // On Japanese devices this field stays null; showInterstitial only reads it in the
            // non-Japanese branch, which uses the same language test.
            interstitial = new InterstitialAd(admobInterId);

            AdRequest interRequest = new AdRequest.Builder().Build();
            // The ad loads in the background, which is why showInterstitial checks IsLoaded first.
            interstitial.LoadAd(interRequest);
        }
    }

    
    /* 広告を表示 */
    public static void showInterstitial()
    {
        // Device language check
        if ( Application.systemLanguage == SystemLanguage.Japanese ) {
            // iMobile SDKプラグインに渡すspot IDを作成。
            string inst = "YOUR_IMOBILE_INTERSTITIAL_SPOT_ID";
            // Shows the full-screen spot that requestInterstitial registered and started.
            IMobileSdkAdsUnityPlugin.show(inst);
        } else {
            //広告を表示
            if (interstitial.IsLoaded())
            {
                // If loading has not finished, nothing is shown and the call returns quietly.
                interstitial.Show();
            }
        }
    }

}
