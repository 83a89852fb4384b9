/*
 * Sends server requests for a player ID typed by the user and shows the returned "print" messages
 * in a recycling scroll list. Both buttons run the ID text through DORVONIX.Util.get with a digit
 * pattern and return early if the result isn't a valid ulong. The about button starts a new
 * message list before its request, and each incoming message is appended and redrawn while the
 * panel is active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdminiManage : MonoBehaviour
{
    public Button about_btn, send_btn;
    public Dropdown gn_dd;
    public InputField id_input, title_input, content_input;
    public List<string> contents;
    public LoopScrollRect scrollPlane;

    void Start()
    {
        title_input.text = "充值信息";
        content_input.text = "钱币+100";
        about_btn.onClick.AddListener(() =>
        {
            contents = new List<string>();
            if (!ulong.TryParse(DORVONIX.Util.get(id_input.text, "\\d+"), out ulong id))
                return;
            UserManage.account.baseEntityCall.aboutPlayer(id);
        });
        send_btn.onClick.AddListener(() =>
        {
            if (!ulong.TryParse(DORVONIX.Util.get(id_input.text, "\\d+"), out ulong id))
                return;
            UserManage.account.baseEntityCall.chongzhi(id, gn_dd.captionText.text,  title_input.text, content_input.text);
            // Clearing the ID means it must be typed again before the next send.
            id_input.text = "";
        });

        KBEngine.Event.registerOut("print", this, "onprint");
    }
    private void OnDestroy()
    {
        // Removes the listener registered in Start so events stop reaching this destroyed object.
        KBEngine.Event.deregisterOut(this);
    }

    public void onprint(string content)
    {
        contents.Add(content);
        if (gameObject.activeSelf)
            RefillCells();
    }

    public void RefillCells()
    {
        scrollPlane.totalCount = contents.Count;
        scrollPlane.RefillCells(0, false);
        // A vertical scrollbar value of 1 is the top of the list.
        scrollPlane.verticalScrollbar.value = 1;
    }

    void Update()
    {

    }
}
