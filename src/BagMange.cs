/*
 * Refreshes the item list view. On each UI switch it rebuilds only if its own object is the
 * current UI: it reloads Core's bags from storage and sets the scroll view's count to match.
 */
using UnityEngine;
using UnityEngine.UI;
using DORVONIX;


public class BagMange : MonoBehaviour {
	void Start () {

        FindObjectOfType<Canvas>().GetComponent<UIControle>().onSwitchUI.AddListener(()=>{
            if(FindObjectOfType<Canvas>().GetComponent<UIControle>().currentUIName == this.name)
                this.RefillCells();
        });
	}

    public void RefillCells()
    {
        Core core = Core.instanse;
        core.bags = Bag.getBags();
        this.scrollPlane.totalCount = core.bags.Count;
        this.scrollPlane.RefillCells();
    }


    public LoopScrollRect scrollPlane;

    void Update () {}


}
