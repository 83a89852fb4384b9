/*
 * Drives the account UI. It shows the login, nickname, ID and admin controls and forwards button
 * presses to the server. Start hides every privileged button, subscribes to events fired by
 * Account and the network layer, and wires the buttons. The event handlers then reveal controls as
 * profile and mode data arrive and hide them again on disconnect. The static accessors resolve the
 * player and admin manager on each access.
 */
using KBEngine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DORVONIX;
using SG;
using Event = KBEngine.Event;

public class UserManage : MonoBehaviour
{
    public GameObject loginregistPlane;
    public GameObject nickPlane;
    public Text id_txt;
    public Text nick_txt;
    public LoginControl loginControl;
    public Button login_btn, regist_btn, upload_btn, download_btn, changNick_btn;
    public InputField changNick_input;
    public Button manage_btn;
    public GameObject manage_obj;
    public Button test_btn;
    public AdminiManage _adminiManage;

    public LoopScrollRect scrollPlane;
    void Start()
    {
        // Buttons start hidden. onProChanged reveals upload and download, and onModeChanged
        // reveals the manage and test buttons.
        upload_btn.gameObject.SetActive(false);
        download_btn.gameObject.SetActive(false);
        manage_btn.gameObject.SetActive(false);
        manage_obj.SetActive(false);
        test_btn.gameObject.SetActive(false);
        // The third argument is the handler's method name as a string, so renaming a handler
        // without updating it here breaks the binding.
        Event.registerOut("onDisconnected", this, "onDisconnected");

        Event.registerOut("onConnectionState", this, "onConnectionState");
        Event.registerOut("onKicked", this, "onKicked");
        Event.registerOut("Accountinit", this, "onaccountInit");
        Event.registerOut("onProChanged", this, "onProChanged");
        Event.registerOut("onModeChanged", this, "onModeChanged");
        Event.registerOut("onMailsChanged", this, "RefillCells");
        Event.registerOut("onchongzhi", this, "onchongzhi");
        // The mail list is rebuilt whenever UIControle switches to a UI whose name equals this
        // GameObject's name.
        FindObjectOfType<UIControle>().onSwitchUI.AddListener(() =>
        {
            if (FindObjectOfType<UIControle>().currentUIName == name)
            {
                RefillCells();
            }
        });

        changNick_btn.onClick.AddListener(() =>
        {
            // Before login there is no player Account, so the button does nothing.
            if (account == null)
                return;
            // An empty nickname is ignored and the nickname panel stays open.
            if (changNick_input.text == "")
                return;
            account.baseEntityCall.setNickName(changNick_input.text);
            nickPlane.SetActive(false);
        });
        upload_btn.onClick.AddListener(() =>
        {
            if (account == null)
                return;
            FindObjectOfType<Core>().uploadData();
            FindObjectOfType<UIControle>().setCurrentUIByName("");
        });
        download_btn.onClick.AddListener(() =>
          {
              if (account == null)
                  return;

              account.baseEntityCall.loadData(Core.key);
              FindObjectOfType<UIControle>().setCurrentUIByName("");
          });
        manage_btn.onClick.AddListener(() =>
        {
            // Toggles the admin panel and refreshes its list only when it becomes visible.
            manage_obj.SetActive(!manage_obj.activeSelf);
            if (manage_obj.activeSelf)
                adminiManage.RefillCells();
        });
    }
    private void OnDestroy()
    {
        Event.deregisterOut(this);
    }
    /// <summary>
    /// Re-evaluated on every access. It is null when there is no player entity or when the player
    /// is not an Account.
    /// </summary>
    public static Account account { get => KBEngineApp.app.player() as Account; }
    /// <summary>
    /// Searches the scene with FindObjectOfType on each access.
    /// </summary>
    public static AdminiManage adminiManage { get => FindObjectOfType<UserManage>()._adminiManage; }
    public static bool isconnect
    {
        get
        {
            // Checks only that the KBEngineApp instance exists, not whether the connection is up.
            return KBEngineApp.app != null;
        }
    }

    public void onaccountInit()
    {
        loginregistPlane.SetActive(false);
        // The nickname panel stays visible while the nickname is empty, prompting the player to
        // set one.
        nickPlane.SetActive(account.nickName == "");

    }
    public void onProChanged()
    {
        id_txt.text = "ID:" + account.dbid;
        nick_txt.text = "呢称:" + account.nickName;
        nickPlane.SetActive(account.nickName == "");
        upload_btn.gameObject.SetActive(true);
        download_btn.gameObject.SetActive(true);
    }
    public void onModeChanged()
    {
        // Only a mode of exactly 1000 shows the manage and test buttons, and any mode change
        // closes the admin panel.
        manage_btn.gameObject.SetActive(account.mode == 1000);
        manage_obj.SetActive(false);
        test_btn.gameObject.SetActive(account.mode == 1000);
    }
    void Update()
    {

    }

    public void onDisconnected()
    {
        // Returns to the login flow first, then clears the labels and hides every account-only
        // control.
        loginControl.login();
        id_txt.text = "ID:";
        nick_txt.text = "呢称:";
        upload_btn.gameObject.SetActive(false);
        download_btn.gameObject.SetActive(false);
        manage_btn.gameObject.SetActive(false);
        manage_obj.SetActive(false);
        test_btn.gameObject.SetActive(false);
    }
    public void onConnectionState(bool suscce)
    {
        if (suscce)
        {
            print("连接成功");
            return;
        }
        // A failed connection resets the UI exactly as a disconnect does.
        onDisconnected();
        print("连接失败");

    }

    public void onKicked(ushort retcode)
    {
        print("onKicked:" + retcode);
    }

    private void OnApplicationFocus(bool focus)
    {
        // Only on Android: regaining focus always runs onDisconnected, whether or not the
        // connection survived.
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        if (focus)
        {

            onDisconnected();

            if (KBEngineApp.app == null)
            {
                print("连接中断，正在尝试连接...");
            }
        }
    }
    private void OnApplicationQuit()
    {

    }
    public void RefillCells()
    {
        if (account == null)
            return;
        // totalCount must be set before RefillCells so the scroll rect builds one cell per mail.
        scrollPlane.totalCount = account.mails.Count;
        scrollPlane.RefillCells();
    }
    public void onchongzhi(string title, string content)
    {
        // The first run of digits in content becomes the amount, so "100钱币" adds 100 to coin.
        // Content with no digits gives "" to int.Parse, which throws. If neither keyword appears,
        // the amount is discarded.
        int num = int.Parse(Util.get(content, @"\d+", 0));
        if (content.Contains("钱币"))
        {
            Core.instanse.coin += num;
        }
        else if (content.Contains("钥匙"))
            Core.instanse.yaoshi += num;
    }
}
