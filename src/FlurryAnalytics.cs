/*
 * Opens a FlurryAgent session on start and ends it on destroy. Each frame, whenever another script
 * has set GlobalData.SendAnalytics, it logs GlobalData.AnalyticsString once and clears the flag.
 */
using UnityEngine;


public class FlurryAnalytics : MonoBehaviour {
    private string FLURRY_API = "YOUR_FLURRY_API_KEY";
    // Use this for initialization
    void Start () {
        FlurryAgent.Instance.onStartSession(FLURRY_API);


    }
	
	// Update is called once per frame
	void Update () {

        if(GlobalData.SendAnalytics==true)
        {
            GlobalData.SendAnalytics = false;
            FlurryAgent.Instance.logEvent(GlobalData.AnalyticsString);
        }
	}


    void OnDestroy()
    {
        FlurryAgent.Instance.onEndSession();
    }


}
