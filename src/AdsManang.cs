using UnityEngine;
using UnityEngine.UI;
using DORVONIX;
using Excel;
public class AdsManang : MonoBehaviour
{
    public Button play_btn;
    public int adsTimes
    {
        // Reads 0 when the key has never been stored; the count persists across sessions and
        // nothing here resets it.
        get { return PlayerPrefs.GetInt("adsTimes"); }
        set { PlayerPrefs.SetInt("adsTimes", value); }
    }
    // Start is called before the first frame update
    void Start()
    {
        this.play_btn.onClick.AddListener(delegate () {
            // Ten views (counts 0 to 9) are allowed before the button refuses.
            if (adsTimes > 9)
            {
                FindObjectOfType<MSGManage>().show("请明天继续观看");
                return;
            }
            FindObjectOfType<YPAds>().ShowRewardedVideo();
            play_btn.interactable = false;
            adsTimes = adsTimes + 1;

        });
        // Runs every second for the life of this object; loadRewardedVideo returns early once an
        // ad is ready.
        StartCoroutine(SetTimeOut.CallWithDelayEver(1, delegate () {
            FindObjectOfType<YPAds>().loadRewardedVideo();
        }));
    }

    public void onAdsCallback()
    {
        // Util.ramdon excludes its max, so bagindex is 1 to 3, a 1-based row of sheet2.
        int bagindex = Util.ramdon(1, 4);
        int count = Util.ramdon(1, 11);
        for (int i = 0; i < count; i++)
        {
            Core.instanse.addBag(bagindex);
        }
        FindObjectOfType<MSGManage>().show(string.Format("获得 {0} X {1}", sheet2.instanse.col_2s[bagindex - 1], count));
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
