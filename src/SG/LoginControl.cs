/*
 * Runs a login screen on the KBEngine client. Start registers server event handlers and the
 * button, and fills the inputs from PlayerPrefs. login sends the typed credentials with Core.key
 * as UTF-8 bytes and disables the button while the request is pending. The server then answers
 * through onaccountInit or onLoginFailed, and only onLoginFailed re-enables the button. OnDestroy
 * removes the registrations.
 */
using KBEngine;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DORVONIX;

namespace SG
{
    public class LoginControl : MonoBehaviour
    {
        /// <summary>
        /// Prefix of the PlayerPrefs keys, giving "LoginControlaccount"; "LoginControlpassword" is only cleared.
        /// </summary>
        private string key = "LoginControl";  /// 缓存账号密码参数
        private string serverIP;    /// ip地址
        public InputField account_input;    /// 账户输入框
        public InputField password_input;   /// 密码输入框
        public Button login_btn;   /// 登录按钮

        private void Start()
        {
            serverIP = FindObjectOfType<KBEMain>().ip;
            // Handlers are given by method name as strings, so each name must match a public
            // method of this class exactly.
            KBEngine.Event.registerOut("Accountinit", this, "onaccountInit");
            KBEngine.Event.registerOut("onLoginFailed", this, "onLoginFailed");
            KBEngine.Event.registerOut("onVersionNotMatch", this, "onVersionNotMatch");
            login_btn.onClick.AddListener(login);
            account_input.text = PlayerPrefs.GetString(key + "account");
            password_input.text = PlayerPrefs.GetString(key+ "password");
            login_btn.interactable = true;
        }
        public void onVersionNotMatch(string clientVersion, string serverVersion)
        {
            print("请下载最新版本");
            print(string.Format("clientVersion:{0}  serverVersion:{1}", clientVersion, serverVersion));
        }
        public void on_account_input()
        {
            password_input.text = "";
        }
        private void OnDestroy()
        {
            KBEngine.Event.deregisterOut(this);
        }
        void Update()
        {
        }
        string account
        {
            get
            {
                return account_input.text;
            }
            set
            {
                account_input.text = value;
                PlayerPrefs.SetString(key + "account", value);
            }
        }
        string password
        {
            get
            {
                return password_input.text;
            }
            set
            {
                password_input.text = value;
                PlayerPrefs.DeleteKey(key + "password");
            }
        }
        public void login()
        {
            // If either field is empty, nothing is sent and the button stays enabled.
            if (account == "" || password == "") return;
            // Only onLoginFailed sets this back to true, so the user can retry only after a
            // failure.
            login_btn.interactable = false;
            KBEngine.KBEngineApp.getSingleton().login(account, password, Encoding.UTF8.GetBytes(Core.key));
        }
        public void onaccountInit()
        {
            // Assigning the fields to themselves runs the setters, so the account reaches
            // PlayerPrefs only after a successful login; the password is kept out of it.
            account = account_input.text;
            password = password_input.text;
            // The login flow needs this account setup step to be done before the call on
            // UserManage.account below.
            KBEngine.KBEngineApp.getSingleton().player();
            FindObjectOfType<DORVONIX.MSGManage>().show("登陆成功");
            UserManage.account.baseEntityCall.setGameName(Core.key);
        }
        public void onLoginFailed(ushort failedcode, byte[] serverdatas)
        {
            switch (failedcode)
            {
                // Codes 4 and 23 share the credentials message. Every other code falls through to
                // the default message.
                case 4:
                case 23:
                    FindObjectOfType<DORVONIX.MSGManage>().show("用户名或密码错误");
                    break;
                default:
                    FindObjectOfType<DORVONIX.MSGManage>().show("资源努力加载中");
                    break;
            }
            // Re-enabled on every failure code so a new attempt can be made.
            login_btn.interactable = true;
        }
    }
}
