/*
 * Wraps a rewarded-video ad SDK. Start requests permission, initialises the SDK with the app id
 * and key, registers the callbacks, and loads a video for sigmob_placementId. A load success
 * raises onVideoReady and the end of play raises onVideoComplete, while the other callbacks only
 * log. ShowRewardedVideo makes no SDK call: it grants a random bag item a random number of times
 * and shows a message.
 */
using UnityEngine;
using UnityEngine.Events;
using Excel;
using DORVONIX;
using Wind.Advertisements;
public class YPAds : MonoBehaviour
{
    /// <summary>
    /// Init uses the app id and key, and every readiness check and load request uses the placement
    /// id.
    /// </summary>
    public string sigmob_appId = "YOUR_SIGMOB_APP_ID";
    public string sigmob_apiKey = "YOUR_SIGMOB_API_KEY";
    public string sigmob_placementId = "YOUR_SIGMOB_PLACEMENT_ID";
    public UnityEvent onVideoComplete;
    public UnityEvent onVideoReady;
    // Start is called before the first frame update
    void Start()
    {
        Advertisement.RequestPermission();
        Advertisement.Init(sigmob_appId, sigmob_apiKey);
        WindRewardVideoAdvertisement.Instance().SetAdLoadSuccessListener(this.OnAdLoadSuccessCallback);
        WindRewardVideoAdvertisement.Instance().SetAdLoadFailedListener(this.OnAdErrorCallback);
        WindRewardVideoAdvertisement.Instance().SetAdPlayListener(this.OnAdPlayStartCallback);
        WindRewardVideoAdvertisement.Instance().SetAdClickedListener(this.OnAdClickedCallback);
        WindRewardVideoAdvertisement.Instance().SetAdClosedListener(this.OnAdClosedCallback);
        WindRewardVideoAdvertisement.Instance().SetAdVideoPlayEndListener(this.OnAdPlayEndCallback);
        WindRewardVideoAdvertisement.Instance().SetAdPlayFailedListener(this.OnAdPlayErrorCallback);
        loadRewardedVideo();
    }

    public void ShowRewardedVideo()
    {
        // For example, bagindex 2 and count 4 call addBag(2) four times, and the message shows
        // col_2s[1] with the count 4.
        int bagindex = Util.ramdon(1, 4);
        int count = Util.ramdon(1, 11);
        for (int i = 0; i < count; i++)
        {
            Core.instanse.addBag(bagindex);
        }
        FindObjectOfType<MSGManage>().show(string.Format("获得 {0} X {1}", sheet2.instanse.col_2s[bagindex - 1], count));
    }
    public void loadRewardedVideo()
    {
        // Returns early when a video is already ready, so the once-per-second calls from AdsManang
        // do not send new load requests while a video is loaded.
        if (WindRewardVideoAdvertisement.Instance().Ready(sigmob_placementId)) { return; }
        WindRewardVideoAdvertisement.Instance().LoadRequest(sigmob_placementId);
    }

    private void OnAdServerDidSuccessCallback(string placementId)
    {
        Debug.Log("C# [OnAdServerDidSuccessCallback:]" + placementId);
    }
    private void OnAdServerDidFailsCallback(string placementId)
    {
        Debug.Log("C# [OnAdServerDidFailsCallback:]" + placementId);

    }
    private void OnAdLoadSuccessCallback(string placementId)
    {
        onVideoReady.Invoke();
        Debug.Log("C# [OnAdLoadSuccessCallback:]" + placementId);
    }
    private void OnAdPlayStartCallback(string placementId)
    {
        Debug.Log("C# [OnAdPlayStartCallback:]" + placementId);
    }
    private void OnAdPlayErrorCallback(string placementId, Error error)
    {
        Debug.Log("C# [OnAdPlayErrorCallback:]" + placementId);
    }
    private void OnAdPlayEndCallback(string placementId)
    {
        onVideoComplete.Invoke();
        Debug.Log("C# [OnAdPlayEndCallback:]" + placementId);
    }
    private void OnAdClickedCallback(string placementId)
    {
        Debug.Log("C# [OnAdClickedCallback:]" + placementId);
    }
    /// <summary>
    /// The reward info is only logged here, and no reward is granted in this callback.
    /// </summary>
    private void OnAdClosedCallback(string placementId, RewardInfo info)
    {
        Debug.Log("C# [OnAdClosedCallback:]" + placementId + ", info = " + info.ToString());
    }
    private void OnAdErrorCallback(string placementId, Error error)
    {
        Debug.Log("C# [OnAdErrorCallback:]" + placementId + ", error = " + error.ToString());
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
