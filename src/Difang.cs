/*
 * Holds one enemy's stats and its strike on the player. Assigning dfIndex loads a row from
 * Excel.sheet1 and refills the current stats from their totals. attackDifang waits a second and
 * deals clamped damage to core. After a defeat it resets the enemy and calls tansuo; otherwise it
 * hands back to autoGuaji.attack.
 */
using System.Collections;
using UnityEngine;

public class Difang : MonoBehaviour {
    private int _index;
    public string dfName;
    public int level;
    public int bingli;
    public int bingli_total;
    public int attack;
    public int attack_total;
    public int defend;
    public int defend_total;
    public string bagindexs;
    public int isbags;
    public bool isattacking;
    public Core core;
    public int dfIndex 
    {
        get {return _index;}
        set
        {
            _index = value;
            // Zero or less means no enemy: only isattacking is cleared, and the old stats stay.
            if (_index <= 0)
            {
                isattacking = false;
                return;
            }
            isattacking = false;
            // Index N reads row N-1, so N must not exceed the row count.
            dfName = Excel.sheet1.instanse.datas[dfIndex - 1].col_2;
            level = Excel.sheet1.instanse.datas[dfIndex - 1].col_3;
            bingli_total = Excel.sheet1.instanse.datas[dfIndex - 1].col_4;
            attack_total = Excel.sheet1.instanse.datas[dfIndex - 1].col_5;
            defend_total = Excel.sheet1.instanse.datas[dfIndex - 1].col_6;
            bagindexs = Excel.sheet1.instanse.datas[dfIndex - 1].col_7;
            isbags = Excel.sheet1.instanse.datas[dfIndex - 1].col_8;
            bingli = bingli_total;
            attack = attack_total;
            defend = defend_total;
        }
    }

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	}
    public IEnumerator attackDifang()
    {
        yield return new WaitForSeconds(1f);
        // Example: attack 50 against defend 30 gives 20, which the floor of 0 keeps, then bingli
        // 12 caps it to 12, so bingli never drops below 0.
        int damage = attack-core.defend;
        damage = Mathf.Max(damage, 0);
        damage = Mathf.Min(damage, core.bingli);
        core.client.addBattleText(string.Format("你受到来自{0}的{1}点伤害.", dfName,damage));
        core.bingli -= damage;
        // Every point of damage taken is also added to core.tonglu.
        core.tonglu += damage;
        isattacking = false;
        if(core.bingli<=0)
        {
            core.client.addBattleText(string.Format("你被{0}打败了", dfName));
            dfIndex = 0;
            core.autoGuaji.tansuo();
            yield return new WaitForSeconds(1f);
        }
        else
            core.autoGuaji.attack();
    }
}
