/*
 * Checks how the Account entity decodes server messages without a network: each test registers a
 * Listener for four named out-events, builds a MemoryStream by hand in the entity's wire layout
 * and calls the entity's handlers directly. The listener records each event in the order heard, so
 * assertions cover which handlers fire and how many times.
 */
using System.Collections.Generic;
using KBEngine;
using Xunit;

public class KBEngineTests
{
    public class Listener
    {
        public List<string> heard = new List<string>();
        /// <summary>
        /// Joins both arguments with a bar so one string can be compared.
        /// </summary>
        public void onchongzhi(string title, string content) => heard.Add(title + "|" + content);
        public void onProChanged() => heard.Add("pro");
        public void onModeChanged() => heard.Add("mode");
        public void onMailsChanged() => heard.Add("mails");
    }

    static Listener listen()
    {
        // Clearing every registration first keeps listeners from earlier tests out of heard.
        Event.clearAll();
        var listener = new Listener();
        foreach (string name in new[] { "onchongzhi", "onProChanged", "onModeChanged", "onMailsChanged" })
            Event.registerOut(name, listener, name);
        return listener;
    }

    /// <summary>
    /// Each property is a 0 byte, a one-byte id, then the value: 4 for dbid, 7 for the nickname, 6
    /// for the mode, as the decoded fields confirm.
    /// </summary>
    static MemoryStream propertys(ulong dbid, string nickName, int mode)
    {
        var s = new MemoryStream();
        s.writeUint8(0); s.writeUint8(4); s.writeUint64(dbid);
        s.writeUint8(0); s.writeUint8(7); s.writeUnicode(nickName);
        s.writeUint8(0); s.writeUint8(6); s.writeInt32(mode);
        return s;
    }

    [Fact]
    public void a_remote_method_call_is_decoded_into_the_account_handler_and_its_event()
    {
        Listener listener = listen();
        var s = new MemoryStream();
        s.writeUint8(0);
        // The method id comes from the entity definitions, so the stream matches whatever alias
        // onchongzhi has.
        s.writeUint8((byte)EntityDef.moduledefs["Account"].methods["onchongzhi"].aliasID);
        s.writeUnicode("充值信息");
        s.writeUnicode("钱币+100");
        new Account().onRemoteMethodCall(s);
        Assert.Equal(new[] { "充值信息|钱币+100" }, listener.heard);
    }

    [Fact]
    public void one_update_sets_several_propertys_and_handlers_fire_only_once_inited()
    {
        Listener listener = listen();
        var account = new Account();
        // Before inited, values are stored but no handler event fires.
        account.onUpdatePropertys(propertys(7, "关羽", 1000));
        Assert.Equal((7ul, "关羽", 1000), (account.dbid, account.nickName, account.mode));
        Assert.Empty(listener.heard);

        account.inited = true;
        account.onUpdatePropertys(propertys(8, "张飞", 0));
        // Once inited, the same update raises two pro events and one mode event, in the order the
        // properties were written.
        Assert.Equal(new[] { "pro", "pro", "mode" }, listener.heard);
    }

    [Fact]
    public void callPropertysSetMethods_announces_the_base_propertys_before_entering_the_world()
    {
        Listener listener = listen();
        var account = new Account();
        account.callPropertysSetMethods();
        Assert.Empty(listener.heard);
        account.inited = true;
        account.callPropertysSetMethods();
        // Inited but not in the world announces pro, mails, mode, pro; once inWorld is set,
        // nothing is announced.
        Assert.Equal(new[] { "pro", "mails", "mode", "pro" }, listener.heard);
        listener.heard.Clear();
        account.inWorld = true;
        account.callPropertysSetMethods();
        Assert.Empty(listener.heard);
    }
}
