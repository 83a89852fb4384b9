/*
 * Main game panel: its buttons forward player actions to Core, and onProChanged copies Core's
 * stats, stage, coins and enemy data into the text fields. Start finds Core in the scene and
 * schedules onProChanged through SetTimeOut.CallWithDelayEver with 0.5f. It also registers show
 * for the KBEngine event named show, which OnDestroy removes. Level totals come from Excel.sheet0
 * and stage text from Excel.sheet3.
 */
using UnityEngine;
using UnityEngine.UI;
using DORVONIX;

public class MainUI : MonoBehaviour
{
    Client client;
    Core core;
    public Button tansuo_btn;
    public Button attack_btn;
    public Button taopao_btn;
    public Button xiuxi_btn;
    public Button upguanka_btn;
    public Button downguanka_btn;
    public Button autoGuaji_btn;
    public Button doubleSpeed_btn;
    public Text bingli_total_txt;
    public Text bingli_txt;
    public Text moulue_total_txt;
    public Text moulue_txt;
    public Text attack_total_txt;
    public Text attack_txt;
    public Text defend_total_txt;
    public Text defend_txt;
    public Text wuli_display_txt;
    public Text wuli_txt;
    public Text wuli_total_txt;
    public Text zhili_display_txt;
    public Text zhili_txt;
    public Text zhili_total_txt;
    public Text tonglu_display_txt;
    public Text tonglu_txt;
    public Text tonglu_total_txt;
    public Text guanka_txt;
    public Text guankaTime_txt;
    public Text guankaTime_total_txt;
    public TextControl textControl;
    public GameObject difang_object;
    public Text difang_name_txt;
    public Text difang_bingli_txt;
    public Text difang_bingli_total_txt;
    public Text difang_attack_txt;
    public Text difang_attack_total_txt;
    public Text difang_defend_txt;
    public Text difang_defend_total_txt;
    public Text coin_txt;
    // Use this for initialization
	void Start () {
        core = FindObjectOfType<Core>();
        // Client must sit on the same GameObject as this component.
        client = GetComponent<Client>();
        StartCoroutine(SetTimeOut.CallWithDelayEver(0.5f,onProChanged));
        tansuo_btn.onClick.AddListener(() => core.onTansuo());
        attack_btn.onClick.AddListener(() => core.attackDifang());
        taopao_btn.onClick.AddListener(() => core.onTaopao());
        xiuxi_btn.onClick.AddListener(() => core.onXiuxi());
        // The down button passes +1 and the up button passes -1 to setGuanka; Core decides how the
        // sign moves the stage.
        downguanka_btn.onClick.AddListener(() => core.setGuanka(1));
        upguanka_btn.onClick.AddListener(() => core.setGuanka(-1));
        // Reads the switch state at click time, so auto mode follows whether the button's sprite
        // is past the first one.
        autoGuaji_btn.onClick.AddListener(() => core.autoGuaji.isauto = autoGuaji_btn.GetComponent<SwitchIMage>().isTrue);
        // The speed button only shows a message.
        doubleSpeed_btn.onClick.AddListener(()=>FindObjectOfType<MSGManage>().show("暂不开放"));
        KBEngine.Event.registerOut("show",this,"show");
    }
    private void OnDestroy()
    {
        // Removes every event handler registered for this object, so the event system does not
        // call into a destroyed component.
        KBEngine.Event.deregisterOut(this);
    }

    public void onProChanged()
    {
        wuli_txt.text = core.wuli.ToString();
        // Level L maps to row L-1, and any level above 100 maps to row 99, the last row: level 5
        // reads row 4, level 150 reads row 99. Levels below 1 have no row.
        wuli_total_txt.text = Excel.sheet0.instanse.datas[core.wuli_level > 100 ? 99 : core.wuli_level-1].col_2.ToString();
        wuli_display_txt.text = string.Format("武力 {0}", core.wuli_level);
        zhili_txt.text = core.zhili.ToString();
        zhili_total_txt.text = Excel.sheet0.instanse.datas[core.zhili_level > 100 ? 99 : core.zhili_level - 1].col_2.ToString();
        zhili_display_txt.text = string.Format("智力 {0}", core.zhili_level);
        tonglu_txt.text = core.tonglu.ToString();
        tonglu_total_txt.text = Excel.sheet0.instanse.datas[core.tonglu_level > 100 ? 99 : core.tonglu_level - 1].col_2.ToString();
        tonglu_display_txt.text = string.Format("统率 {0}", core.tonglu_level);



        bingli_total_txt.text = core.binglitotal.ToString();
        bingli_txt.text = core.bingli.ToString();
        moulue_total_txt.text = core.moulutotal.ToString();
        moulue_txt.text = core.moulu.ToString();
        attack_total_txt.text = core.attacktotal.ToString();
        attack_txt.text = core.attack.ToString();
        defend_total_txt.text = core.defendtotal.ToString();
        defend_txt.text = core.defend.ToString();


        // sheet3 is indexed directly by core.guanka, so the value must lie in 0 to 19; stage 0
        // shows the first row's name.
        guanka_txt.text = string.Format("当前关卡：{0}", Excel.sheet3.instanse.datas[core.guanka].col_2);
        guankaTime_txt.text = core.guankaTimes.ToString();
        guankaTime_total_txt.text = Excel.sheet3.instanse.datas[core.guanka].col_4.ToString();

        coin_txt.text = string.Format("钱币：{0}", core.coin.ToString());

        // A dfIndex of 0 or less means no enemy, so the panel hides. The enemy fields are filled
        // only while the panel is shown, and their old text stays while it is hidden.
        difang_object.SetActive(core.difang.dfIndex>0);
        if(difang_object.activeSelf)
        {
            difang_name_txt.text = core.difang.dfName;
            difang_bingli_total_txt.text = core.difang.bingli_total.ToString();
            difang_bingli_txt.text = core.difang.bingli.ToString();
            difang_attack_total_txt.text = core.difang.attack_total.ToString();
            difang_attack_txt.text = core.difang.attack.ToString();
            difang_defend_total_txt.text = core.difang.defend_total.ToString();
            difang_defend_txt.text = core.difang.defend.ToString();
        }
    }
    /// <summary>
    /// Event handler: looks up MSGManage on each call and passes the text on.
    /// </summary>
    public void show(string content)
    {
        FindObjectOfType<MSGManage>().show(content);
    }
    // Update is called once per frame
    void Update () {
		
	}
}
