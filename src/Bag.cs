/*
 * Items built from rows of Excel.sheet2 and saved only as a list of row indexes under the
 * unprefixed key bagindexs. saveBags writes the index of each Bag in Core's list. getBags parses
 * the indexes back and rebuilds each Bag through create, so names and prices come from the sheet,
 * not from storage.
 */
using System.Collections.Generic;
using UnityEngine;
using DORVONIX;

public class Bag {
    public static void saveBags()
    {
        Core core = GameObject.FindObjectOfType<Core>();
        List<int> playerPrefsbag = new List<int>();
        foreach(Bag bag in core.bags)
        {
            playerPrefsbag.Add(bag.index);
        }
        PlayerPrefs.SetString("bagindexs" , Util.ListtoString(playerPrefsbag));
    }
    public static List<Bag> getBags()
    {
        List<int> playerPrefsbag = Util.arrayTolist(Util.stringArrayToIntArray(PlayerPrefs.GetString("bagindexs","")));
        List<Bag> realBags = new List<Bag>();
        foreach(int index in playerPrefsbag)
        {
            realBags.Add(Bag.create(index));
        }
        return realBags;
    }
    public static Bag create(int index)
    {
        return new Bag()
        {
            index = index,
            bagName = Excel.sheet2.instanse.datas[index-1].col_2,
            desc = Excel.sheet2.instanse.datas[index-1].col_3,
            price = Excel.sheet2.instanse.datas[index-1].col_4,
            effect = Excel.sheet2.instanse.datas[index-1].col_5,
            type = Excel.sheet2.instanse.datas[index-1].col_6
        };
    }
    public int index;
    public string bagName;
    public string desc;
    public int price;
    public string effect;
    public int type;

    
	void Start () {
		
	}
	
	void Update () {
		
	}
}
