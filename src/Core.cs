/*
 * Holds the game state and the explore, battle and rest loop. Most stats are properties stored
 * directly in PlayerPrefs under keys that start with key. The current bingli, moulu, attack and
 * defend are plain fields that refeshData resets from the totals. The step methods mostly end by
 * calling back into AutoGuaji, which either schedules the next step or records it. The bag list
 * lives in memory, is saved through Bag.saveBags and is reported to Client after each change.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using DORVONIX;
using System.Collections.Generic;

public class Core : MonoBehaviour
{
    public static string key = "newSanguo";
    public int coin
    {
        get{ return PlayerPrefs.GetInt(Core.key + "coin" , 0) ; }
        set{ PlayerPrefs.SetInt(Core.key + "coin",  value); }
    }
    public int yaoshi
    {
        get{ return PlayerPrefs.GetInt(Core.key + "yaoshi" , 0) ; }
        set{ PlayerPrefs.SetInt(Core.key + "yaoshi",  value); }
    }
    public int wuli
    {
        get{ return PlayerPrefs.GetInt(Core.key + "wuli" , 1) ; }
        set{
            // Overflowing experience causes a level-up. The sheet0 row for the current level gives
            // the threshold; it is subtracted, the level rises, and the setter recurses on the
            // remainder. With a threshold of 100 at each level, 250 gives two levels and stores
            // 50.
            if(value >=  Excel.sheet0.instanse.datas[wuli_level-1].col_2)
            {
                value -=  Excel.sheet0.instanse.datas[wuli_level-1].col_2;
                wuli_level += 1;
                // Runs with the new level already saved, so the level-based totals and the current
                // bingli, moulu, attack and defend are refilled.
                refeshData();
                wuli = value;
            }else
                PlayerPrefs.SetInt(Core.key + "wuli",  value); 
            }    
    }
    public int wuli_level
    {
        get{ return PlayerPrefs.GetInt(Core.key + "wuli_level" , 1) ; }
        set{ PlayerPrefs.SetInt(Core.key + "wuli_level",  value); }
    }
    public int zhili
    {
        get{ return PlayerPrefs.GetInt(Core.key + "zhili" , 1) ; }
        set{
            // Same level-up loop as wuli, on the same sheet0 column.
            if(value >=  Excel.sheet0.instanse.datas[zhili_level-1].col_2)
            {
                value -=  Excel.sheet0.instanse.datas[zhili_level-1].col_2;
                zhili_level += 1;
                refeshData();
                zhili = value;
            }else
                PlayerPrefs.SetInt(Core.key + "zhili",  value); 
            }    
    }
    public int zhili_level
    {
        get{ return PlayerPrefs.GetInt(Core.key + "zhili_level" , 1) ; }
        set{ PlayerPrefs.SetInt(Core.key + "zhili_level",  value); }
    }
    public int tonglu
    {
        get{ return PlayerPrefs.GetInt(Core.key + "tonglu" , 1) ; }
        set{
            if(value >=  Excel.sheet0.instanse.datas[tonglu_level-1].col_2)
            {
                value -=  Excel.sheet0.instanse.datas[tonglu_level-1].col_2;
                tonglu_level += 1;
                refeshData();
                tonglu = value;
            }else
                PlayerPrefs.SetInt(Core.key + "tonglu",  value); 
            }    
    }
    public int tonglu_level
    {
        get{ return PlayerPrefs.GetInt(Core.key + "tonglu_level" , 1) ; }
        set{ PlayerPrefs.SetInt(Core.key + "tonglu_level",  value); }
    }
    public int binglitotal
    {
        // tonglu_level 3 gives 3*10+100 = 130.
        get { return this.tonglu_level * 10 + 100; }
        set{ PlayerPrefs.SetInt(Core.key + "bingtotal",  value); }
    }
    public int moulutotal
    {
        get { return this.zhili_level * 2; }
        
    }
    public int attacktotal
    {
        // wuli_level 4 gives 4*2+20 = 28.
        get { return this.wuli_level * 2 + 20; }
    }
    public int defendtotal
    {
        get { return PlayerPrefs.GetInt(Core.key + "defendtotal" , 10) ; }
        
    }

    public int maxguanka
    {
        get { return PlayerPrefs.GetInt(Core.key + "maxguanka" , 0) ; }
        set{ PlayerPrefs.SetInt(Core.key + "maxguanka",  value); }
    }
    public int guanka
    {
        get { return PlayerPrefs.GetInt(Core.key + "guanka" , 0) ; }
        set{ PlayerPrefs.SetInt(Core.key + "guanka",  value); }
    }
    public int guankaTimes
    {
        get { return PlayerPrefs.GetInt(Core.key + "guankaTimes" , 0) ; }
        set{
                // Counts steps on the current guanka. Reaching that row's sheet3 col_4 resets the
                // count to 0, and unless guanka is already the last row, it advances guanka and
                // raises maxguanka if needed.
                if(value >= Excel.sheet3.instanse.datas[guanka].col_4)
                {
                    if(guanka < Excel.sheet3.instanse.datas.Count - 1)
                    {
                        this.guanka += 1;
                        this.maxguanka = Mathf.Max(this.guanka,this.maxguanka);
                    }
                    value = 0;
                }
                PlayerPrefs.SetInt(Core.key + "guankaTimes",  value); 
            }
    }

    private static Core _instanse;
    public static Core instanse
    {
        get {return _instanse;}
    }
    private void Update()
    {
        
    }
    void Start()
    {
        // A later Core removes its own component and leaves the first as instanse;
        // DontDestroyOnLoad keeps that one across scene loads.
        if(_instanse != null)
        {
            Destroy(this);
            return;
        }
        _instanse = this;
        DontDestroyOnLoad(this);
        this.init();

        // Handlers are bound by method name, so renaming onStrDataChanged or onIntDataChanged
        // breaks these registrations.
        KBEngine.Event.registerOut("onStrDataChanged",this,"onStrDataChanged");
        KBEngine.Event.registerOut("onIntDataChanged",this,"onIntDataChanged");

        
    }

    public void init()
    {
        this.refeshData();
        this.bags = Bag.getBags();
        this.onProChanged.Invoke();
    }

    public void refeshData()
    {

        // Self-assignments push each value through its setter, which writes defaults into
        // PlayerPrefs on first run and lets the experience setters level up.
        wuli = wuli;
        zhili = zhili;
        tonglu = tonglu;

        wuli_level = wuli_level;
        zhili_level = zhili_level;
        tonglu_level = tonglu_level;

        binglitotal = binglitotal;

        // The current values are reset to their totals, so any call here refills them.
        bingli = binglitotal;
        moulu = moulutotal ;
        attack = attacktotal ;
        defend = defendtotal ;

        guanka = guanka;
        maxguanka = maxguanka;

        coin = coin;
        yaoshi = yaoshi;
    }

    public void uploadData()
    {
        Account a = UserManage.account;
 
        a.baseEntityCall.saveIntData(Core.key,"coin",coin);
        a.baseEntityCall.saveIntData(Core.key,"wuli",wuli);
        a.baseEntityCall.saveIntData(Core.key,"wuli_level",wuli_level);
        a.baseEntityCall.saveIntData(Core.key,"zhili",zhili);
        a.baseEntityCall.saveIntData(Core.key,"zhili_level",zhili_level);
        a.baseEntityCall.saveIntData(Core.key,"tonglu",tonglu);
        a.baseEntityCall.saveIntData(Core.key,"tonglu_level",tonglu_level);
        a.baseEntityCall.saveIntData(Core.key,"guanka",guanka);
        a.baseEntityCall.saveIntData(Core.key,"maxguanka",maxguanka);
        a.baseEntityCall.saveIntData(Core.key,"guankaTimes",guankaTimes);
        a.baseEntityCall.saveIntData(Core.key,"coin",coin);
        a.baseEntityCall.saveIntData(Core.key,"yaoshi",yaoshi);
        a.baseEntityCall.saveStrData(Core.key,"bagindexs",PlayerPrefs.GetString("bagindexs",""));

        a.baseEntityCall.test_save();
        
    }

    public void onIntDataChanged(string proname,int value)
    {
        PlayerPrefs.SetInt(Core.key + proname ,  value);
    }
    public void onStrDataChanged(string proname,string value)
    {
        // Unlike onIntDataChanged, this stores the key without the prefix, which matches the
        // unprefixed bagindexs key that Bag reads.
        PlayerPrefs.SetString(proname  ,  value);
    }

    public void onTansuo()
    {
        // No exploring while an enemy is engaged; a dfIndex above 0 marks a fight.
        if(difang.dfIndex > 0) return;
        // In auto mode, missing bingli sends control to xiuxi first, which refills before it
        // explores again.
        if(autoGuaji.isauto && bingli < binglitotal)
        {
            autoGuaji.xiuxi();
            return;
        }
        if(bingli <= 0)
        {
            client.addBattleText("兵力不足，请休整");
            return;
        }

        // A battle is tried first with isTrue(60); the coin find with isTrue(25) is rolled only
        // when that fails.
        if(Util.isTrue(60))
        {
            this.startBattle();
        }else if(Util.isTrue(25))
        {
            // Coin find is zhili_level times guanka: level 3 on guanka 4 gives 12, and guanka 0
            // gives 0.
            int bonus = (zhili_level * this.guanka);
            client.addBattleText(string.Format("你在战场附近捡漏，获得额外钱币+{0}",bonus));
            coin += bonus;
            guankaTimes += 1;
            autoGuaji.tansuo();
        }else
        {
            client.addBattleText("你率领着部队在附近探索着, 没发现什么有价值的事");
            guankaTimes += 1;
            autoGuaji.tansuo();  
        }
        
        
    }
    public void setGuanka(int value)
    {
        // value is a step, not a target. The result is clamped to 0, to the last sheet3 row and to
        // maxguanka, so guanka 2 with max 3 and value +5 gives 3.
        guanka += value;
        guanka = Mathf.Max(0,guanka);
        guanka = Mathf.Min(Excel.sheet3.instanse.datas.Count-1,guanka);
        guanka = Mathf.Min(this.maxguanka,guanka);

        // Moving down resets the step count; moving up keeps it.
        this.guankaTimes = value < 0 ? 0 : this.guankaTimes;
    }   

    public void onXiuxi()
    {
        if(difang.dfIndex > 0) return;
        if(this.bingli >= binglitotal && this.moulu >= moulutotal) return;
        // Restores 10% of each total, capped at what is missing: binglitotal 130 with bingli 125
        // gives min(13,5) = 5.
        int uprate = (int)(binglitotal * 0.1);
        uprate = Mathf.Min(uprate,binglitotal - bingli);
        bingli += uprate;

        int uprate2 = (int)(moulutotal * 0.1);
        uprate2 = Mathf.Min(uprate2,moulutotal - moulu);
        moulu += uprate2;

        client.addBattleText(string.Format("你回复了{0}兵力，{1}谋略!" , uprate , uprate2));
        autoGuaji.tansuo();
    }

    void startBattle()
    {
        Excel.sheet3_RowData guankadata = Excel.sheet3.instanse.datas[guanka];
        // Picks one enemy index from the guanka row's col_3 list; a nonzero dfIndex blocks
        // onTansuo and onXiuxi.
        difang.dfIndex = Util.ramdonInArray(Util.stringArrayToIntArray(guankadata.col_3));
        // On the other branch the enemy strikes first and autoGuaji.attack is not called from
        // here.
        if(Util.isTrue(50))
        {
            client.addBattleText(string.Format("你发现了{0}，准备开始战斗！！" , difang.dfName));
        }else
        {
            client.addBattleText(string.Format("{0}发现了你，准备开始战斗！！" , difang.dfName));
            StartCoroutine(difang.attackDifang());
            return;
        }
        autoGuaji.attack();
    }

    public void attackDifang()
    {
        if(difang.isattacking) return;
        // Damage is attack minus the enemy's defend, floored at 0 and capped at the enemy's
        // bingli: attack 30 against defend 10 with 8 bingli left deals 8.
        int attackhurt = attack - difang.defend;
        attackhurt = Mathf.Max(attackhurt,0);
        attackhurt = Mathf.Min(attackhurt , difang.bingli);
        client.addBattleText(string.Format("你对{0}造成{1}点伤害" , difang.dfName,attackhurt));
        difang.bingli = difang.bingli - attackhurt;
        // While set, this makes attackDifang and onTaopao return early.
        difang.isattacking = true;
        // Half the damage, truncated, becomes wuli experience: 7 damage gives 3.
        wuli += (int)( attackhurt*1f / 2f );
        if(difang.bingli > 0)
        {
            StartCoroutine(difang.attackDifang());
        }else
        {
            StartCoroutine(this.onwin());
        }
    }

    
    public void onTaopao()
    {
        if(difang.isattacking) return;
        if(difang.dfIndex <= 0) return;
        difang.dfIndex = 0;
        client.addBattleText(
            string.Format("你逃脱了{0}的战斗" , difang.dfName)
        );
        autoGuaji.tansuo();
    }

    IEnumerator onwin()
    {
        yield return new WaitForSeconds(1.0f);
        client.addBattleText(
            string.Format("你打败了{0}" , difang.dfName )
        );
        difang.dfIndex = 0;
        // difang.isbags is the value rolled by isTrue; on success, one random index from the
        // enemy's bagindexs list is added.
        if(Util.isTrue(difang.isbags))
        {
            int bagindex = Util.ramdonInArray(Util.stringArrayToIntArray(difang.bagindexs));
            addBag(bagindex);
        }
        guankaTimes += 1;
        autoGuaji.tansuo();


    }

    public List<Bag> bags;
    public void addBag(int batindex)
    {
        // batindex is a 1-based sheet2 index, as Bag.create expects.
        this.bags.Add(Bag.create(batindex));
        Bag.saveBags();
        this.client.onBagsChanged();
    }
    public void removeBag(Bag bag)
    {
        this.bags.Remove(bag);
        Bag.saveBags();
        this.client.onBagsChanged();
    }

    public UnityEvent onProChanged;
    public int bingli;
    public int moulu;
    public int attack;
    public int defend;
    public AutoGuaji autoGuaji;
    public Client client;
    public Difang difang;

}
