/*
 * Checks that the Excel tables fill game objects and PlayerPrefs as expected. Tests in this
 * assembly run one at a time, since they share one game scene, the static Core.instanse and
 * PlayerPrefs.
 */
using System.Linq;
using DORVONIX;
using Excel;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TableTests
{
    [Fact]
    public void every_enemy_a_stage_names_fills_the_difang_from_sheet1()
    {
        Game.start();
        Difang difang = Game.find<Difang>("Difang");
        // Every enemy id named in any stage's col_3 of sheet3 is checked.
        foreach (int id in sheet3.instanse.datas.SelectMany(stage => Util.stringArrayToIntArray(stage.col_3)))
        {
            // bingli is zeroed first so a matching value must have been written by setting
            // dfIndex.
            difang.bingli = 0;
            difang.dfIndex = id;
            // Ids are 1-based: id n is row n-1, whose col_1 is n.
            sheet1_RowData row = sheet1.instanse.datas[id - 1];
            Assert.Equal(id, row.col_1);
            Assert.Equal((row.col_2, row.col_4, row.col_5, row.col_6, row.col_7, row.col_8),
                (difang.dfName, difang.bingli, difang.attack, difang.defend, difang.bagindexs, difang.isbags));
        }
        // Index 0 shows the name of row 24.
        difang.dfIndex = 0;
        Assert.Equal(sheet1.instanse.datas[24].col_2, difang.dfName);
    }

    [Fact]
    public void the_bag_keeps_its_items_in_order_through_player_prefs()
    {
        Game.start();
        Core.instanse.addBag(2);
        Core.instanse.addBag(2);
        Core.instanse.addBag(1);
        // The bag is stored as comma-joined indexes in add order; removing the first item keeps
        // the rest in order.
        Assert.Equal("2,2,1", PlayerPrefs.GetString("bagindexs"));
        Assert.Equal(new[] { "智力之果", "智力之果", "武力之果" }, Bag.getBags().Select(b => b.bagName));
        Core.instanse.removeBag(Core.instanse.bags[0]);
        Assert.Equal(new[] { 2, 1 }, Bag.getBags().Select(b => b.index));
    }
}
