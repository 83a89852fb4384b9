/*
 * Exercises the DORVONIX components one at a time inside the running game scene: each test starts
 * the game, attaches a component to a fresh GameObject, fills its fields as the Inspector would,
 * then advances time with Game.wait and reads the visible result. Components placed inactive get
 * their fields and listeners before SetActive(true), so Awake, OnEnable and Start run with
 * everything wired. Frame counts are expressed as multiples of Game.step.
 */
using System.Collections.Generic;
using System.Linq;
using DORVONIX;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Each DORVONIX component placed in the running game scene, wired as the Inspector would.</summary>
public class ComponentTests
{
    /// <summary>
    /// Passing active false keeps Unity from running the component's Awake and enable callbacks
    /// until the caller has set its fields and activates the object.
    /// </summary>
    static T place<T>(string name, bool active = true) where T : Component
    {
        Game.start();
        var g = new GameObject(name);
        g.SetActive(active);
        return g.AddComponent<T>();
    }
    static Text text(string name, string value) { Text t = new GameObject(name).AddComponent<Text>(); t.text = value; return t; }
    /// <summary>
    /// Sprites carry only names, which is all the assertions compare.
    /// </summary>
    static List<Sprite> sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToList();

    [Fact]
    public void game_font_shows_an_integer_one_sprite_a_character()
    {
        GameFont font = place<GameFont>("font");
        // Indexes 0 to 9 are the digits, 10 the minus sign and 11 the plus sign, as the later
        // "negative" and "positive" checks show.
        font.font_sprites = sprites("0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "negative", "positive");
        font.images = Enumerable.Range(0, 4).Select(i => new GameObject("image", font.transform).AddComponent<Image>()).ToArray();
        // One frame with no value set hides every image.
        Game.wait(Game.step);
        Assert.DoesNotContain(font.images, i => i.gameObject.activeSelf);
        // -42 takes three images, sign then digits, and hides the unused fourth; value reads back
        // the integer that was set.
        font.value = -42;
        Assert.Equal(new[] { "negative", "4", "2" }, font.images.Take(3).Select(i => i.sprite.name));
        Assert.False(font.images[3].gameObject.activeSelf);
        Assert.Equal(-42, font.value);
        // With isShowPositive set, a positive value gets the plus sprite in front: 7 shows as plus
        // then 7.
        font.isShowPositive = true;
        font.value = 7;
        Assert.Equal(("positive", 7), (font.images[0].sprite.name, font.value));
    }

    [Fact]
    public void synchro_text_copies_its_targets_every_frame_in_each_format()
    {
        // Placed inactive so both targets, the pattern and the onupdate listener are set before it
        // starts running.
        SynchroText synchro = place<SynchroText>("synchro", false);
        Text own = synchro.gameObject.AddComponent<Text>();
        synchro.target = text("target", "30");
        synchro.target2 = text("target2", "等级120");
        // The pattern picks the digits 120 out of target2's text for the formats that use only the
        // number.
        synchro.target2_pattern = "\\d+";
        synchro.onupdate.AddListener(synchro.synchroFormat1);
        synchro.gameObject.SetActive(true);
        // synchroFormat1 runs every frame through onupdate, giving target, slash, matched number:
        // 30/120, then 45/120 after the target changes.
        Game.wait(Game.step);
        Assert.Equal("30/120", own.text);
        synchro.target.text = "45";
        Game.wait(Game.step);
        Assert.Equal("45/120", own.text);
        // Each format called directly overwrites the text once: target alone, target slash full
        // target2, both with a trailing 级, the matched number alone, and a slash before target.
        synchro.synchroFormat(); Assert.Equal("45", own.text);
        synchro.synchroFormat2(); Assert.Equal("45/等级120", own.text);
        synchro.synchroFormat3(); Assert.Equal("45 等级120级", own.text);
        synchro.synchroFormat4(); Assert.Equal("120", own.text);
        synchro.synchroFormat5(); Assert.Equal("/45", own.text);
        synchro.target2.text = "120";
        // 45 over 120 is 0.375, shown as 37%, so the percentage is not rounded to nearest.
        synchro.percentDisplay(); Assert.Equal("37%", own.text);
    }

    [Fact]
    public void on_event_reports_awake_start_and_the_observed_objects_changes()
    {
        // Inactive at first so all listeners exist before Awake; the observed object starts
        // active.
        OnEvent on = place<OnEvent>("on", false);
        var heard = new List<string>();
        on.onAwake.AddListener(() => heard.Add("awake"));
        on.onAfterAwake.AddListener(() => heard.Add("afterAwake"));
        on.onStart.AddListener(() => heard.Add("start"));
        on.onActive.AddListener(() => heard.Add("active"));
        on.onDeactive.AddListener(() => heard.Add("deactive"));
        on.observeObject = new GameObject("observed");
        on.gameObject.SetActive(true);
        Game.wait(Game.step);
        on.observeObject.SetActive(false);
        // Two frames after the observed object is deactivated, the list ends with deactive, after
        // awake, afterAwake, start and active in that order.
        Game.wait(Game.step * 2);
        Assert.Equal(new[] { "awake", "afterAwake", "start", "active", "deactive" }, heard);
    }

    [Fact]
    public void on_first_game_fires_only_while_the_flag_is_set()
    {
        var heard = new List<string>();
        // Flag 1 fires onfirstGame then onStart; flag 0 fires only onStart. The key is written
        // after AddComponent, so it takes effect only because it is read once frames run.
        foreach (int flag in new[] { 1, 0 })
        {
            OnFirstGame first = place<OnFirstGame>("first");
            PlayerPrefs.SetInt("firstfirstGame", flag);
            first.onfirstGame.AddListener(() => heard.Add("first"));
            first.onStart.AddListener(() => heard.Add("start"));
            Game.wait(Game.step);
        }
        Assert.Equal(new[] { "first", "start", "start" }, heard);
    }

    [Fact]
    public void set_time_out_fires_once_after_its_time_enables_once_and_shows_the_seconds_left()
    {
        // Inactive so timeBeforeDisable and both listeners are set before it enables.
        SetTimeOut timeOut = place<SetTimeOut>("timeout", false);
        timeOut.timeBeforeDisable = 2;
        int fired = 0, enabled = 0;
        timeOut.ontimeout.AddListener(() => fired++);
        timeOut.onenable.AddListener(() => enabled++);
        timeOut.gameObject.SetActive(true);
        Text label = text("label", "");
        Game.wait(0.5f);
        // After 0.5 of 2 seconds, setText writes 1 for the 1.5 seconds left, so the count is cut
        // down; onenable fired once, ontimeout not yet.
        timeOut.setText(label);
        Assert.Equal(("1", 0, 1), (label.text, fired, enabled));
        // By 2.5 seconds the timeout has fired exactly once and the component has disabled itself.
        Game.wait(2);
        Assert.Equal((1, false), (fired, timeOut.enabled));
        label.text = "End";
        // Once disabled, setText leaves the label as it is.
        timeOut.setText(label);
        Assert.Equal("End", label.text);
    }

    [Fact]
    public void ui_animation_advances_every_frame_rate_updates_and_hides_on_the_last_sprite()
    {
        UIAnamtion anim = place<UIAnamtion>("anim");
        Image image = anim.gameObject.AddComponent<Image>();
        anim.sprites = sprites("a", "b", "c");
        anim.frameRate = 2;
        image.sprite = anim.sprites[0];
        // With frameRate 2, four steps reach b and three more reach c, the last sprite, which
        // deactivates the object.
        Game.wait(Game.step * 4);
        Assert.Equal("b", image.sprite.name);
        Game.wait(Game.step * 3);
        Assert.Equal("c", image.sprite.name);
        Assert.False(anim.gameObject.activeSelf);
    }

    [Fact]
    public void proess_bar_clamps_current_and_fills_to_match()
    {
        ProessBar bar = place<ProessBar>("bar");
        bar.image = bar.gameObject.AddComponent<Image>();
        bar.total_txt = text("total", "");
        bar.current_txt = text("current", "");
        bar.total = 120;
        // fillAmount is current over total: 30 of 120 gives 0.25.
        bar.current = 30;
        Assert.Equal(0.25f, bar.image.fillAmount);
        // 500 is clamped to the total of 120, so the fill is 1.
        bar.current = 500;
        Assert.Equal((120, 1f), (bar.current, bar.image.fillAmount));
        // With isupdate on, current is taken from current_txt each frame: 60 of 120 gives 0.5.
        bar.isupdate = true;
        bar.current_txt.text = "60";
        Game.wait(Game.step);
        Assert.Equal(0.5f, bar.image.fillAmount);
    }

    [Fact]
    public void switch_image_shows_the_next_sprite_on_each_click()
    {
        Button button = place<Button>("switch");
        Image image = button.gameObject.AddComponent<Image>();
        SwitchIMage switcher = button.gameObject.AddComponent<SwitchIMage>();
        switcher.sprites = sprites("off", "on", "more");
        // Each click advances one sprite and wraps: on, more, then off; isTrue is false only on
        // the first sprite.
        image.sprite = switcher.sprites[0];
        Game.wait(Game.step);
        var seen = new List<(string, bool)>();
        for (int i = 0; i < 3; i++) { Game.command("click switch"); seen.Add((image.sprite.name, switcher.isTrue)); }
        Assert.Equal(new[] { ("on", true), ("more", true), ("off", false) }, seen);
    }

    [Fact]
    public void ui_controle_reads_and_replaces_the_place_name_and_finds_panel_data()
    {
        Game.start();
        // The scene's Canvas starts at 洛阳; setting local rewrites local_txt with the 所在地： prefix.
        UIControle ui = Game.find<UIControle>("Canvas");
        Assert.Equal("洛阳", ui.local);
        ui.local = "长安";
        Assert.Equal("所在地：长安", ui.local_txt.text);
        // getUIData returns the panel of the given type the UI holds, and null for a type it does
        // not hold.
        Assert.Same(Game.find<UserManage>("system"), ui.getUIData<UserManage>());
        Assert.Null(ui.getUIData<SetScreen>());
        Assert.True(ui.ishome);
        // An item added to uiItems can be made current by its object name, which clears ishome.
        ui.uiItems.Add(new GameObject("eventPlane1", ui.transform).AddComponent<UIItem>());
        ui.setCurrentUIByName("eventPlane1");
        Assert.False(ui.ishome);
    }

    [Fact]
    public void set_screen_asks_for_its_resolution()
    {
        SetScreen screen = place<SetScreen>("screen");
        // Setting the height to 1136 makes the component request a 640 by 1136 screen after one
        // frame.
        screen._Txtheight = 1136;
        Game.wait(Game.step);
        Assert.Equal((640, 1136), (Screen.width, Screen.height));
    }
}
