/*
 * One cell of the item scroll list. The scroll view passes a position to ScrollCellIndex, which
 * binds the matching Bag from Core and fills the texts. Both buttons then act on that bound Bag
 * and remove it through Core.
 */
using UnityEngine;
using UnityEngine.UI;
using DORVONIX;
public class BaiItem : MonoBehaviour {
	
    public int index;
    public Text title_txt;
    public Text desc_txt;
    public Button use_btn;
    public Button sale_btn;

    /// <summary>
    /// idx is a position in Core.instanse.bags, not the Bag's sheet index; the sheet index is
    /// copied into index.
    /// </summary>
    private void ScrollCellIndex (int idx) {
        Bag bag = Core.instanse.bags[idx];
        this.bag = bag;
        this.index = bag.index;
        this.title_txt.text = bag.bagName;
        this.desc_txt.text = bag.desc;
        this.sale_btn.GetComponentInChildren<Text>().text = string.Format("出售\n{0}" , bag.price);
    }
    
    public Bag bag;

	void Start () {
        this.use_btn.onClick.AddListener(
            ()=>{
                // Only type 1 items can be used; any other type keeps the item.
                if(bag.type != 1) return;
                // effect is a pair such as 1,100: the first number picks the stat and the second
                // is the experience added, so 1,100 adds 100 to wuli.
                int number = Util.stringArrayToIntArray(bag.effect)[0];
                int count = Util.stringArrayToIntArray(bag.effect)[1];
                
                
                switch(number)
                {
                    case 1:
                    Core.instanse.wuli += count;
                    MonoBehaviour.FindObjectOfType<MSGManage>().show(string.Format("武力经验 +{0}" , count));
                    break;
                    case 2:
                    Core.instanse.zhili += count;
                    MonoBehaviour.FindObjectOfType<MSGManage>().show(string.Format("智力经验 +{0}" , count));
                    break;
                    case 3:
                    Core.instanse.tonglu += count;
                    MonoBehaviour.FindObjectOfType<MSGManage>().show(string.Format("谋略经验 +{0}" ,  count));
                    break;
                }
                // A use whose stat number matches no case still removes the item.
                Core.instanse.removeBag(bag);
            }
            );

        this.sale_btn.onClick.AddListener(
            ()=>{
                MSGManage msg = MonoBehaviour.FindObjectOfType<MSGManage>();
                Core.instanse.coin += bag.price;

                Core.instanse.removeBag(bag);
                msg.show(string.Format("钱币 +{0}" ,  bag.price) );

            }
        );
	}

    void Update () {}
}
