/*
 * Loads and shows a Google Mobile Ads interstitial, driven by two flags that Update checks each
 * frame. Start creates the ad and request and always queues a load; it also queues a display when
 * DisplayStartupAd is set. While a display is pending, Update shows the ad once loaded, or reloads
 * when a load has been in progress over five seconds. Repeated timeouts are reported through
 * GlobalData's analytics fields.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class ChartboostHandler : MonoBehaviour {

    public bool DisplayStartupAd;

    bool AdRequestInProg;

    int AdRetryCounter;

    bool bDisplayAd;
    bool bLoadAd;
    float RefTime;

    InterstitialAd interstitial;
    AdRequest request;

    // Use this for initialization
    void Start () {

        if (DisplayStartupAd) {
            bDisplayAd=true;
            bLoadAd=true;
        }
        else
        {
            bDisplayAd=false;
            bLoadAd=true;
        }

        interstitial= new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");

        RefTime = Time.time;
        AdRequestInProg=false;
        AdRetryCounter=0;

        request = new AdRequest.Builder()
        .Build();
    }
	
	void Update () {

        if(bDisplayAd) {
            if(interstitial.IsLoaded()) {

                // Show the ad, when it's loaded.
                interstitial.Show();
                bDisplayAd=false;
                AdRetryCounter=0;
            }
            else {
                if(AdRequestInProg) {
                    if(Time.time-RefTime>5.0f) {
                        AdRequestInProg=false;
                        bLoadAd=true;
                        AdRetryCounter++;
                    }

                }
                else {
                    bLoadAd=true;
                }
            }
        }
        
        if(bLoadAd) {
            interstitial.LoadAd(request);
            AdRequestInProg=true;
            RefTime = Time.time;
            bLoadAd=false;
            // Timeouts increment AdRetryCounter in the same frame, so the load after the third
            // timeout sees 3, raises SendAnalytics and resets the counter.
            if(AdRetryCounter>2) {
                GlobalData.AnalyticsString = "Ad not received from Admob for two consecutive request";
                print("Ad not received from Admob for two consecutive request");
                GlobalData.SendAnalytics = true;
                AdRetryCounter=0;
            }

        }

	}

    public void DisplayAd () {
        bDisplayAd=true;
    }
    void LoadAd () {
        bLoadAd=true;

    }
    
}
