/*
 * Plays the main game loop through button commands against the shared Core: loading, label
 * refresh, exploring, fighting, fleeing, resting, moving between stages, auto mode, levelling, the
 * bag, the reward ad, tab panels and the debug buttons. Random.InitState fixes which outcome an
 * explore or ad gives, and Game.wait advances fight timers and label updates. Explore and battle
 * results are read from the newest lines of the log panel, so each check follows right after its
 * action.
 */
using System.Linq;
using DORVONIX;
using Excel;
using SG;
using UnityEngine;
using Xunit;

public class GameTests
{
    static Core core => Core.instanse;

    [Fact]
    public void loading_climbs_to_100_percent_then_the_game_scene_replaces_it()
    {
        // Game.open stays on the loading scene, index 0, while frames are stepped by hand and the
        // percentage is sampled each step.
        Game.open();
        var seen = new System.Collections.Generic.List<int>();
        LoadManage load = Object.FindObjectOfType<LoadManage>();
        while (Engine.scene == 0) { seen.Add(load.num); Engine.frame(Game.step); }
        // Distinct keeps first-seen order, so this shows every percentage 0 to 100 appears, in
        // order, none skipped.
        Assert.Equal(Enumerable.Range(0, 101), seen.Distinct());
        // The destroyed LoadManage compares false under Unity's object equality, and a Core now
        // exists in its place.
        Assert.False(load);
        Assert.Null(Object.FindObjectOfType<LoadManage>());
        Assert.NotNull(Object.FindObjectOfType<Core>());
    }

    [Fact]
    public void main_screen_labels_follow_core_within_half_a_second()
    {
        Game.start();
        core.coin = 321;
        core.bingli = 42;
        // Labels catch up with Core within half a second.
        Game.wait(0.5f);
        Assert.Equal("钱币：321", Scene.text("coin_txt"));
        Assert.Equal("42", Scene.text("MainUI/bingli_txt"));
        Assert.Equal("当前关卡：黄巾之乱1", Scene.text("guanka_txt"));
    }

    [Fact]
    public void explore_finds_nothing_coins_or_a_battle_and_advances_the_stage()
    {
        Game.start();
        // With 19 explores counted, this one moves to stage 1, raises the highest stage to 1 and
        // resets the count to 0.
        core.guankaTimes = 19;
        // Seed 0 gives the nothing-found outcome, seed 8 the coin find and seed 1 a battle.
        Random.InitState(0);
        Game.command("click tansuo_btn");
        Assert.Equal("你率领着部队在附近探索着, 没发现什么有价值的事", Scene.log().Last());
        Assert.Equal((1, 1, 0), (core.guanka, core.maxguanka, core.guankaTimes));

        // With zhili_level 3 the coin find gives 3 coins and counts one explore on the new stage.
        core.zhili_level = 3;
        Random.InitState(8);
        Game.command("click tansuo_btn");
        Assert.Equal("你在战场附近捡漏，获得额外钱币+3", Scene.log().Last());
        Assert.Equal((3, 1), (core.coin, core.guankaTimes));

        Random.InitState(1);
        Game.command("click tansuo_btn");
        Assert.Matches("^你发现了(黄巾力士|黄巾弓手)，准备开始战斗！！$", Scene.log().Last());
        Assert.True(core.difang.dfIndex > 0);
    }

    [Fact]
    public void battle_strikes_takes_the_counterattack_and_wins_a_drop()
    {
        Game.start();
        core.difang.dfIndex = 1;
        // isbags 100 is set so this win drops an item, checked at the end.
        core.difang.isbags = 100;
        Game.wait(0.5f);
        // The strike deals 20 and raises wuli experience from 1 to 11; about a second later the
        // 5-point counterattack leaves 105 troops and tonglu experience at 6.
        Game.command("click attack_btn");
        Assert.Equal("你对黄巾贼兵造成20点伤害", Scene.log().Last());
        Assert.Equal(11, core.wuli);
        Game.wait(1.1f);
        Assert.Equal("你受到来自黄巾贼兵的5点伤害.", Scene.log().Last());
        Assert.Equal((105, 6), (core.bingli, core.tonglu));
        // The second strike wins: the enemy index returns to 0, the explore count becomes 1 and
        // the bag holds one 武力之果.
        Game.command("click attack_btn");
        Game.wait(1.1f);
        Assert.Equal("你打败了黄巾贼兵", Scene.log().Last());
        Assert.Equal((0, 1), (core.difang.dfIndex, core.guankaTimes));
        Assert.Equal(new[] { "武力之果" }, core.bags.Select(b => b.bagName));
    }

    [Fact]
    public void battle_is_lost_when_the_troops_run_out()
    {
        Game.start();
        core.difang.dfIndex = 2;
        // Five troops against a 5-point counterattack leave 0 and lose the battle; Skip(1) drops
        // the attack line so only the counterattack and defeat lines are compared.
        core.bingli = 5;
        Game.wait(0.5f);
        Game.command("click attack_btn");
        Game.wait(1.1f);
        Assert.Equal(new[] { "你受到来自黄巾力士的5点伤害.", "你被黄巾力士打败了" }, Scene.log().Skip(1));
        Assert.Equal((0, 0), (core.bingli, core.difang.dfIndex));
    }

    [Fact]
    public void flee_ends_the_battle_and_rest_restores_a_tenth()
    {
        Game.start();
        core.difang.dfIndex = 3;
        Game.wait(0.5f);
        Game.command("click taopao_btn");
        Assert.Equal("你逃脱了黄巾弓手的战斗", Scene.log().Last());
        Assert.Equal(0, core.difang.dfIndex);

        core.bingli = 100;
        // Rest restores a tenth of 100, giving 110; the second rest adds no log line, leaving just
        // the flee and rest lines, and the troops stay 110.
        Game.command("click xiuxi_btn");
        Assert.Equal("你回复了10兵力，0谋略!", Scene.log().Last());
        Game.command("click xiuxi_btn");
        Assert.Equal((110, 2), (core.bingli, Scene.log().Count));
    }

    [Fact]
    public void stages_stay_between_0_the_table_and_the_highest_reached()
    {
        Game.start();
        // downguanka_btn raises the stage toward maxguanka and upguanka_btn lowers it toward 0;
        // with nothing reached, raising stays at 0.
        Game.command("click downguanka_btn");
        Assert.Equal(0, core.guanka);
        core.maxguanka = 2;
        core.guankaTimes = 5;
        Game.command("click downguanka_btn");
        Game.command("click downguanka_btn");
        Game.command("click downguanka_btn");
        // Raising stops at the highest stage reached, 2, and keeps the explore count; lowering
        // resets it to 0.
        Assert.Equal((2, 5), (core.guanka, core.guankaTimes));
        Game.command("click upguanka_btn");
        Assert.Equal((1, 0), (core.guanka, core.guankaTimes));
        Game.command("click upguanka_btn");
        Game.command("click upguanka_btn");
        Assert.Equal(0, core.guanka);
        // Even with maxguanka 99, raising stops at 19, the last stage the table allows.
        core.maxguanka = 99;
        core.guanka = 19;
        Game.command("click downguanka_btn");
        Assert.Equal(19, core.guanka);
    }

    [Fact]
    public void auto_mode_explores_fights_and_rests_by_itself_with_the_buttons_locked()
    {
        Game.start();
        // Seed 3 makes the 40 seconds of auto play repeatable.
        Random.InitState(3);
        Game.command("click autoGuaji_btn");
        Assert.True(Game.find<AutoGuaji>("AutoGuaji").isauto);
        // While auto mode runs, the manual explore, rest and stage buttons are disabled.
        Assert.False(Scene.pressable("tansuo_btn") || Scene.pressable("xiuxi_btn") || Scene.pressable("upguanka_btn"));
        Game.wait(40);
        var log = string.Join("\n", Scene.log());
        Assert.Contains("你打败了", log);
        Assert.True(core.guankaTimes > 0 || core.guanka > 0);
        // The command's reply and the messages are joined so a not-yet-open notice in either place
        // passes.
        Assert.Contains("暂不开放", Game.command("click doubleSpeed_btn") + Scene.messages());
        Game.command("click autoGuaji_btn");
        Assert.True(Scene.pressable("tansuo_btn"));
        // Leaving auto mode enables the buttons again, but double speed stays disabled.
        Assert.False(Scene.pressable("doubleSpeed_btn"));
    }

    [Fact]
    public void experience_past_the_threshold_raises_a_level_and_carries_the_rest()
    {
        Game.start();
        // From 1, adding 850 gives 851; the level-1 threshold of 800 is spent, leaving 51 at level
        // 2, and attack becomes 24.
        core.wuli += 850;
        Assert.Equal((2, 51, 24), (core.wuli_level, core.wuli, core.attack));
        // From 1, adding 1841 gives 1842; thresholds 800 and 1031 leave 11 at level 3, and bingli
        // becomes 130.
        core.tonglu += 800 + 1031 + 10;
        Assert.Equal((3, 11, 130), (core.tonglu_level, core.tonglu, core.bingli));
        Game.wait(0.5f);
        // The total label shows 1031, the level-2 threshold also spent above.
        Assert.Equal(("武力 2", "1031"), (Scene.text("wuli_display_txt"), Scene.text("wuli_total_txt")));
    }

    [Fact]
    public void bag_items_are_used_for_experience_or_sold_for_coins()
    {
        Game.start();
        core.addBag(2);
        core.addBag(3);
        Game.command("click bag_btn");
        // Items list in the order added; row 1, index 3, sells for 5 coins.
        Assert.Equal("智力之果", Scene.text("bag/scrollPlane/0/title_txt"));
        Assert.Equal("出售\n5", Scene.text("bag/scrollPlane/1/sale_btn/Text"));
        // Using row 0 adds 100 zhili experience, 1 to 101, and removes it; the remaining item
        // becomes row 0, and selling it gives 5 coins and empties the bag.
        Game.command("click bag/scrollPlane/0/use_btn");
        Assert.Equal(101, core.zhili);
        Assert.Contains("智力经验 +100", Scene.messages());
        Game.command("click bag/scrollPlane/0/sale_btn");
        Assert.Equal(5, core.coin);
        Assert.Empty(core.bags);
        Assert.Null(Game.find("bag/scrollPlane/0"));
    }

    [Fact]
    public void the_reward_ad_adds_items_until_ten_views()
    {
        Game.start();
        Game.command("click play_btn");
        // The first view grants one random fruit, 1 to 10 of it, counts 1 in adsTimes and disables
        // the button.
        Assert.Matches("获得 (武力之果|智力之果|统率之果) X ([1-9]|10)", Scene.messages());
        Assert.NotEmpty(core.bags);
        Assert.Equal(1, PlayerPrefs.GetInt("adsTimes"));
        Assert.False(Scene.pressable("play_btn"));

        // The button is re-enabled and the count set to 10, so the next press is refused and adds
        // nothing.
        Game.find<UnityEngine.UI.Button>("play_btn").interactable = true;
        PlayerPrefs.SetInt("adsTimes", 10);
        int items = core.bags.Count;
        Game.command("click play_btn");
        Assert.Contains("请明天继续观看", Scene.messages());
        Assert.Equal(items, core.bags.Count);
    }

    [Fact]
    public void tabs_move_their_panel_into_view_and_refresh_the_bag()
    {
        Game.start();
        // The bag is rebuilt from the bagindexs key when its tab opens, giving two items.
        PlayerPrefs.SetString("bagindexs", "1,3");
        Game.command("click bag_btn");
        // The opened tab's panel sits at x 0; opening system then moves bag to x 10 and records
        // system as current.
        Assert.Equal((0f, 0f), (Game.find("bag").transform.position.x, Game.find("MainUI").transform.position.x));
        Assert.Equal(2, core.bags.Count);
        Assert.Equal("统率之果", Scene.text("bag/scrollPlane/1/title_txt"));
        Game.command("click system_btn");
        Assert.Equal((10f, 0f), (Game.find("bag").transform.position.x, Game.find("system").transform.position.x));
        Assert.Equal("system", Game.find<UIControle>("Canvas").currentUIName);
    }

    [Fact]
    public void debug_panel_buttons_call_the_test_server()
    {
        Game.start();
        // The debug buttons exist before login, labelled with their names.
        Assert.Equal("testbags", Scene.text("btns/testbags/Text"));
        Scene.login("admin", "x");
        Game.command("click manage_btn");
        // add sets all three experience values to 101, testbags gives one 武力之果, and the ad buttons
        // leave their replies in adminiManage.contents in click order.
        Game.command("click add");
        Assert.Equal((101, 101, 101), (core.wuli, core.zhili, core.tonglu));
        Game.command("click testbags");
        Assert.Equal("武力之果", core.bags.Single().bagName);
        Game.command("click sigmob_have");
        Game.command("click sigmob_play");
        Assert.Equal(new[] { "有广告", "正在播放" }, UserManage.adminiManage.contents);
        Assert.Contains("获得", Scene.messages());
        // clear resets wuli to 1; toggle hides btns, after which clicking add reports no button.
        Game.command("click clear");
        Assert.Equal(1, core.wuli);
        Game.command("click toggle");
        Assert.False(Game.find("btns").activeSelf);
        Assert.Contains("no button", Game.command("click add"));
    }
}
