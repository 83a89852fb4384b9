/*
 * Fills one ranking row from RankManage.ranks[idx], matching the line against a three-group brace
 * pattern. For "{1}{abc}{300}" groups 1, 2 and 3 are 1, abc and 300, each requested from Util.get
 * by group number.
 */
using UnityEngine;
using UnityEngine.UI;
using DORVONIX;

public class RankItem : MonoBehaviour {
    public Text rank_txt;

    public Text playerName_txt;
    public Text score_txt;
    void ScrollCellIndex(int idx)
    {
        string text = FindObjectOfType<RankManage>().ranks[idx];
        rank_txt.text = Util.get(text, @"\{(.+)\}\{(.+)\}\{(.+)\}", 1);
        playerName_txt.text = Util.get(text, @"\{(.+)\}\{(.+)\}\{(.+)\}", 2);
        score_txt.text = Util.get(text, @"\{(.+)\}\{(.+)\}\{(.+)\}", 3);
    }
    // Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
