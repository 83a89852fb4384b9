/*
 * Rebroadcasts the server's Account callbacks as KBEngine.Event.fireOut events, so UI code such as
 * UserManage can react without holding a reference to the entity. Each override forwards its
 * arguments under an event name. The property-change hooks drop the old value, so listeners read
 * the current state from the entity.
 */
using KBEngine;
using System;
using System.Collections.Generic;
using UnityEngine;
using Event = KBEngine.Event;
public class Account : AccountBase
{
    public override void __init__()
    {
        base.__init__();
        // Only the local player's own Account fires "Accountinit"; any other Account instance
        // initializes without notifying the UI.
        if (isPlayer())
        {
            Event.fireOut("Accountinit");
        }
    }
    public override void onStrDataChanged(string arg1, string arg2)
    {
        Event.fireOut("onStrDataChanged", arg1, arg2);
    }
    public override void onIntDataChanged(string arg1, int arg2)
    {
        Event.fireOut("onIntDataChanged", arg1, arg2);
    }
    public override void onchongzhi(string arg1, string arg2)
    {
        Event.fireOut("onchongzhi", arg1, arg2);
    }
    public override void print(string arg1)
    {
        Event.fireOut("print", arg1);
    }
    /// <summary>
    /// Nickname and dbid changes both collapse into one argument-free "onProChanged" event, and its
    /// handler re-reads both fields.
    /// </summary>
    public override void onNickNameChanged(string oldValue)
    {
        Event.fireOut("onProChanged");
    }
    public override void onDbidChanged(UInt64 oldValue)
    {
        Event.fireOut("onProChanged");
    }
    public override void onGetIntData(string arg1, int arg2, int arg3)
    {
        Event.fireOut("onGetIntData", arg1, arg2, arg3);
    }
    public override void onGetStrData(string arg1, string arg2, string arg3)
    {
        Event.fireOut("onGetStrData", arg1, arg2, arg3);
    }
    /// <summary>
    /// UserManage binds this event to RefillCells, which rebuilds the mail list from account.mails.
    /// </summary>
    public override void onMailsChanged(List<mail> oldValue)
    {
        Event.fireOut("onMailsChanged");
    }
    public override void onModeChanged(int oldValue)
    {
        Event.fireOut("onModeChanged");
    }
    public override void show(string arg1)
    {
        Event.fireOut("show", arg1);
    }


}
