using UnityEngine;
using UnityEngine.UI;

public class PrintText : MonoBehaviour {
    /// <summary>
    /// Called by the scroll list. Fills this cell with line idx of adminiManage.contents.
    /// </summary>
    void ScrollCellIndex(int idx)
    {
        GetComponent<Text>().text = UserManage.adminiManage.contents[idx];
    }
	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
