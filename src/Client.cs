/*
 * Gives Core a path to the UI. Start registers itself and the AutoGuaji with Core, battle text
 * goes to MainUI's text control, and bag changes refill the BagMange list.
 */
using UnityEngine;
using UnityEngine.UI;
using DORVONIX;

public class Client : MonoBehaviour {
    public Core core;
	void Start () {
        core = GameObject.FindObjectOfType<Core>();
        core.client = this;
        core.autoGuaji = GameObject.FindObjectOfType<AutoGuaji>();
        
	}
    
    public void addBattleText(string content)
    {
        FindObjectOfType<MainUI>().textControl.addContent(content);
    }
    
    public void onBagsChanged()
    {
        FindObjectOfType<BagMange>().RefillCells();
    }
	
	
	void Update () {
		
	}
}
