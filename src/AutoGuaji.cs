/*
 * Runs the automatic play loop. When the saved isauto flag is on, each action method schedules the
 * matching Core step after a delay. When it is off, the method only records that step in nextgj,
 * so switching auto on can resume it. Core calls tansuo, attack or xiuxi after its steps, so
 * control passes back and forth through delayed coroutines. Start copies the button references
 * from MainUI before setting isauto, because the setter uses them.
 */
using UnityEngine;
using DORVONIX;
using UnityEngine.UI;

public class AutoGuaji : MonoBehaviour {
	
    /// <summary>
    /// Step to resume when auto is switched on; empty means no step has been recorded.
    /// </summary>
    string nextgj = "";
    public Text autoBingli_txt;
    public Text autoMoulu_txt;
    public Text autoBingli_total_txt;
    public Text autoMoulu_total_txt;
    public Button tansuo_btn;
    public Button attack_btn;
    public Button taopao_btn;
    public Button xiuxi_btn;
    public Button upguanka_btn;
    public Button downguanka_btn;
    public Button doubleSpeed_btn;
    /// <summary>
    /// Delay in seconds before an auto attack; exploring waits half of it, so a speed of 1 gives
    /// 0.5s.
    /// </summary>
    public float speed = 1f;
    public bool isauto
    {
        // Kept in PlayerPrefs, so the flag survives restarts; any stored value above 0 reads as
        // true.
        get{ return PlayerPrefs.GetInt("AutoGuajiisauto" , 0) > 0 ; }
        set{ 
            PlayerPrefs.SetInt("AutoGuajiisauto" , value ? 1 : 0);
            this.tansuo_btn.interactable = !value;
            this.attack_btn.interactable = this.tansuo_btn.interactable;
            this.taopao_btn.interactable = this.tansuo_btn.interactable;
            this.xiuxi_btn.interactable = this.tansuo_btn.interactable;
            this.upguanka_btn.interactable = this.tansuo_btn.interactable;
            this.downguanka_btn.interactable = this.tansuo_btn.interactable;
            this.doubleSpeed_btn.interactable = value;

            if(value)
            {
                // The flag is already saved as true here, so tansuo schedules exploring instead of
                // recording it, and nextgj stays empty, so the switch below matches no case.
                if(this.nextgj == "") this.tansuo();
                switch(this.nextgj)
                {
                    case "attack":
                        attack();
                        break;
                    case "tansuo":
                        tansuo();
                        break;
                    case "xiuxi":
                        xiuxi();
                        break;
                }
            }
        }
    }
    public void  attack()
    {
        if(!this.isauto)
        {
            nextgj = "attack";
            return;
        }
        StartCoroutine(  SetTimeOut.CallWithDelay( this.speed , FindObjectOfType<Core>().attackDifang)  );
    }
    public void tansuo()
    {
        if(!this.isauto)
        {
            nextgj = "tansuo";
            return;
        }
        StartCoroutine(  SetTimeOut.CallWithDelay( this.speed / 2f , FindObjectOfType<Core>().onTansuo)  );
    }
    public void xiuxi()
    {
        if(!this.isauto)
        {
            nextgj = "xiuxi";
            return;
        }
        Core core = FindObjectOfType<Core>();
        // The condition holds while either value is below its total, and each step raises every
        // lagging value by 1, so bingli 95 of 110 needs 15 steps.
        StartCoroutine(  SetTimeOut.CallWithDelayIf( 0.1f , ()=>{return core.bingli < core.binglitotal || core.moulu < core.moulutotal;},()=>{
			if(core.bingli < core.binglitotal) core.bingli++;
			if(core.moulu < core.moulutotal) core.moulu++;
		},FindObjectOfType<Core>().onTansuo
        )
        );
    }
	
	void Start () {
        MainUI main = FindObjectOfType<MainUI>();
        this.tansuo_btn = main.tansuo_btn;
        this.attack_btn = main.attack_btn;
        this.taopao_btn = main.taopao_btn;
        this.xiuxi_btn = main.xiuxi_btn;
        this.upguanka_btn = main.upguanka_btn;
        this.downguanka_btn = main.downguanka_btn;
        this.doubleSpeed_btn = main.doubleSpeed_btn;

        // Auto mode always starts off, and this call saves false and puts the buttons in manual
        // state.
        this.isauto = false;
	}
	

	void Update () {
		
	}
}
