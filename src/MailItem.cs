/*
 * Shows one mail in a list cell and lets the player confirm it. ScrollCellIndex copies the title
 * and content of UserManage.account.mails[idx] into the texts. The ok button sends Core.key with
 * whatever title and content the cell currently shows.
 */
using UnityEngine;
using UnityEngine.UI;
using KBEngine;

public class MailItem : MonoBehaviour {
    public Text title_txt;
    public Text content_txt;
    public Button ok_btn;
    void ScrollCellIndex(int idx)
    {
        mail m = UserManage.account.mails[idx];
        title_txt.text = m.title;
        content_txt.text = m.content;
    }
    // Use this for initialization
    void Start () {

        ok_btn.onClick.AddListener(() => UserManage.account.baseEntityCall.
            handle_mail(Core.key,title_txt.text, content_txt.text));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
