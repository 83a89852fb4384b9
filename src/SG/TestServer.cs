/*
 * Debug panel of button handlers. Start labels each child of btns with its own name, and toggle
 * shows or hides the panel. The other methods change Core values, add a bag, wipe PlayerPrefs, or
 * test the Wind rewarded-video ad through YPAds, reporting back through the "print" event.
 */
using KBEngine;
using UnityEngine;
using UnityEngine.UI;
using DORVONIX;

namespace SG
{
    public class TestServer : MonoBehaviour
    {

        public GameObject btns;

        public TextControl consol;
        // Use this for initialization
        void Start()
        {
            foreach (var item in Util.getChilds(btns))
            {
                item.GetComponentInChildren<Text>().text = item.name;
            }
        }

        public void toggle() {
            btns.gameObject.SetActive(!btns.gameObject.activeSelf);

        }

        public void add() {
            // Raises wuli, zhili and tonglu on Core.instanse by 100 each per call.
            Core.instanse.wuli += 100;
            Core.instanse.zhili += 100;
            Core.instanse.tonglu += 100;
        }

        public void testbags()
        {
            FindObjectOfType<Core>().addBag(1);

        }

        public void clear() {
            // Deletes every saved key, so OnFirstGame flags read true again and
            // NetWorkTime.getTime returns its defaults.
            PlayerPrefs.DeleteAll();
        }


        public void sigmob_have(){
            if (Wind.Advertisements.WindRewardVideoAdvertisement.Instance().Ready(FindObjectOfType<YPAds>().sigmob_placementId))
                KBEngine.Event.fireOut("print", new object[] { "有广告" });
            else {
                FindObjectOfType<YPAds>().loadRewardedVideo();
                KBEngine.Event.fireOut("print", new object[] { "无广告，正在加载" });
            }
        }

        public void sigmob_play(){
            FindObjectOfType<YPAds>().ShowRewardedVideo();
            KBEngine.Event.fireOut("print", new object[] { "正在播放" });
        }
        // Update is called once per frame
        void Update()
        {

        }
    }

}
