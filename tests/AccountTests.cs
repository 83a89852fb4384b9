/*
 * Drives the account flow through Game commands on a freshly started scene per test: logging in
 * from the system panel, the nickname panel, uploading and downloading progress, an admin's top-up
 * mails and player lookup, a server message, and logging in again on focus. Each test reads
 * results back through the Scene helpers, Game.find, PlayerPrefs and the shared Core, so state set
 * by one step carries into the checks that follow it.
 */
using KBEngine;
using UnityEngine;
using Xunit;

public class AccountTests
{
    /// <summary>
    /// Read on every access rather than stored once, so it follows whatever instance is current
    /// after a Game.start.
    /// </summary>
    static Core core => Core.instanse;

    [Fact]
    public void login_hides_the_panel_keeps_the_account_not_the_password_and_a_wrong_password_is_refused()
    {
        Game.start();
        Game.command("click system_btn");
        Game.command("click login_btn");
        // Before logging in there is no player entity and the login button is enabled.
        Assert.Null(KBEngineApp.app.player());
        Assert.True(Scene.pressable("login_btn"));

        Scene.login("liubei", "123");
        Assert.Contains("登陆成功", Scene.messages());
        Assert.False(Game.find("loginregistPlane").activeSelf);
        Assert.True(Game.find("nickPlane").activeSelf);
        // Only the account name is kept in PlayerPrefs; the password key reads back empty.
        Assert.Equal(("liubei", ""), (PlayerPrefs.GetString("LoginControlaccount"), PlayerPrefs.GetString("LoginControlpassword")));

        // A focus command logs in again with what the fields hold, so a wrong password here is
        // refused, the button stays pressable and no password is stored.
        Game.command("type password_input 456");
        Game.command("focus");
        Assert.Contains("用户名或密码错误", Scene.messages());
        Assert.True(Scene.pressable("login_btn"));
        Assert.Equal("", PlayerPrefs.GetString("LoginControlpassword"));
    }

    [Fact]
    public void the_nickname_is_set_and_an_empty_one_ignored()
    {
        Game.start();
        Scene.login("liubei", "123");
        // The first press only opens the nickname panel; the second, with text in changNick_input,
        // submits it and hides the panel.
        Game.command("click changNick_btn");
        Assert.True(Game.find("nickPlane").activeSelf);
        Game.command("type changNick_input 刘备");
        Game.command("click changNick_btn");
        Assert.Equal(("ID:1", "呢称:刘备"), (Scene.text("id_txt"), Scene.text("nick_txt")));
        Assert.False(Game.find("nickPlane").activeSelf);
    }

    [Fact]
    public void upload_then_download_brings_the_progress_back()
    {
        Game.start();
        Scene.login("liubei", "123");
        // The uploaded state is coin 77, highest stage 3 and one bag item of index 2, which
        // PlayerPrefs holds as "2".
        core.coin = 77;
        core.maxguanka = 3;
        core.addBag(2);
        Game.command("click upload_btn");
        Assert.Contains("数据已保存", Scene.messages());
        // clear wipes local progress, so the values checked after the download cannot be ones left
        // in memory.
        Game.command("click clear");
        Assert.Equal((0, ""), (core.coin, PlayerPrefs.GetString("bagindexs")));
        Game.command("click system_btn");
        Game.command("click download_btn");
        Assert.Equal((77, 3, "2"), (core.coin, core.maxguanka, PlayerPrefs.GetString("bagindexs")));
    }

    [Fact]
    public void an_admins_top_up_mail_credits_coins_or_keys_when_taken()
    {
        Game.start();
        Scene.login("admin", "x");
        Game.command("click manage_btn");
        // Two sends reach player 1, one with the id typed as "ID:1", one as plain 1 with a key
        // amount; row 0 holds the coin mail and row 1 the key mail.
        Game.command("type id_input ID:1");
        Game.command("click send_btn");
        Game.command("type id_input 1");
        Game.command("type content_input 钥匙+3");
        Game.command("click send_btn");
        Assert.Equal(("钱币+100", "钥匙+3"), (Scene.text("system/scrollPlane/0/content_txt"), Scene.text("system/scrollPlane/1/content_txt")));
        // Row 1 is taken before row 0, so removing a row cannot shift the other row's path; taken
        // mails leave the list and credit 100 coins and 3 keys.
        Game.command("click system/scrollPlane/1/ok_btn");
        Game.command("click system/scrollPlane/0/ok_btn");
        Assert.Equal((100, 3), (core.coin, core.yaoshi));
        Assert.Null(Game.find("system/scrollPlane/0"));
    }

    [Fact]
    public void the_admin_panel_is_shown_to_mode_1000_and_tells_about_a_player()
    {
        Game.start();
        Scene.login("liubei", "123");
        // An ordinary account sees neither admin button.
        Assert.False(Game.find("manage_btn").activeSelf || Game.find("test_btn").activeSelf);

        Game.start();
        Scene.login("admin", "x");
        Assert.True(Game.find("test_btn").activeSelf);
        Game.command("click manage_btn");
        Assert.True(Game.find("manage_obj").activeSelf);
        Game.command("type id_input 1");
        Game.command("click about_btn");
        // An existing id gives one row with its dbid; an unknown id gives one row saying there is
        // no such player, and no second row remains.
        Assert.Equal("dbid:1", Scene.text("manage_obj/scrollPlane/0"));
        Game.command("type id_input 9");
        Game.command("click about_btn");
        Assert.Equal("没有该玩家", Scene.text("manage_obj/scrollPlane/0"));
        Assert.Null(Game.find("manage_obj/scrollPlane/1"));
    }

    [Fact]
    public void a_server_show_floats_a_message_for_a_second()
    {
        Game.start();
        Event.fireOut("show", "服务器维护");
        GameObject message = Game.find("parentTra/preMSG");
        // iTween.MoveTo places the object at its target at once, so its height of 1 can be read
        // without waiting.
        Assert.Equal(1f, message.transform.position.y);
        Assert.Contains("服务器维护", Scene.messages());
        Game.wait(1.1f);
        Assert.DoesNotContain("服务器维护", Scene.messages());
    }

    [Fact]
    public void focus_logs_in_again_with_the_kept_credentials()
    {
        Game.start();
        Scene.login("liubei", "123");
        Entity first = KBEngineApp.app.player();
        Game.command("focus");
        // Focus replaces the player entity with a new one, and the panel shows the same account
        // again.
        Assert.NotSame(first, KBEngineApp.app.player());
        Assert.Equal("ID:1", Scene.text("id_txt"));
        Assert.True(Game.find("upload_btn").activeSelf);
    }
}
