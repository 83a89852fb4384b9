// Stand-in for the game's KBEngine server, in memory and in the same process: accounts with their saved
// data and mails, and the Account entity's base methods, answered through bytes as the real server answers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace KBEngine
{
    public class Server
    {
        public static Server instance = new Server();
        /// <summary>Setting: account names that get mode 1000 (admin).</summary>
        public List<string> admins = new List<string>();

        class Account
        {
            public string name, password, nickName = "", game = "";
            public ulong dbid;
            public int mode, eid;
            public List<mail> mails = new List<mail>();
            public Dictionary<string, Dictionary<string, object>> data = new Dictionary<string, Dictionary<string, object>>();
            public Dictionary<string, object> of(string gameName) => data.TryGetValue(gameName, out var d) ? d : data[gameName] = new Dictionary<string, object>();
        }
        List<Account> accounts = new List<Account>();
        int lastEntityId;
        ScriptModule module => EntityDef.moduledefs["Account"];

        public void login(KBEngineApp app, string name, string password)
        {
            Account a = accounts.Find(x => x.name == name);
            if (a == null)
                accounts.Add(a = new Account { name = name, password = password, dbid = (ulong)accounts.Count + 1, mode = admins.Contains(name) ? 1000 : 0 });
            else if (a.password != password)
            {
                Event.fireOut("onLoginFailed", (ushort)4, new byte[0]);
                return;
            }
            app.connected = true;
            Event.fireOut("onConnectionState", true);
            a.eid = ++lastEntityId;
            app.onCreatedProxies(a.eid, "Account", propertys(a, "dbid", "nickName", "mode", "mails"));
        }

        Entity online(Account a) => KBEngineApp.app?.player()?.id == a.eid ? KBEngineApp.app.player() : null;

        MemoryStream propertys(Account a, params string[] names)
        {
            var s = new MemoryStream();
            foreach (string n in names)
            {
                s.writeUint8(0);
                s.writeUint8((byte)module.propertys[n].aliasID);
                if (n == "dbid") s.writeUint64(a.dbid);
                if (n == "nickName") s.writeUnicode(a.nickName);
                if (n == "mode") s.writeInt32(a.mode);
                if (n != "mails") continue;
                s.writeUint32((uint)a.mails.Count);
                foreach (mail m in a.mails)
                {
                    s.writeInt32(m.valibDate);
                    s.writeString(m.gameName);
                    s.writeUnicode(m.title);
                    s.writeUnicode(m.content);
                }
            }
            return s;
        }

        void update(Account a, string name) => online(a)?.onUpdatePropertys(propertys(a, name));

        void call(Account a, string method, Action<MemoryStream> args)
        {
            var s = new MemoryStream();
            s.writeUint8(0);
            s.writeUint8((byte)module.methods[method].aliasID);
            args(s);
            online(a)?.onRemoteMethodCall(s);
        }

        /// <summary>A base method of the Account entity, its arguments read in the order the client writes them.</summary>
        public void onBaseCall(MemoryStream s)
        {
            int eid = s.readInt32();
            string method = s.readString();
            Account a = accounts.Find(x => x.eid == eid);
            if (a == null) return;
            switch (method)
            {
                case "setGameName":
                    a.game = s.readString();
                    break;
                case "setNickName":
                    a.nickName = s.readUnicode();
                    update(a, "nickName");
                    break;
                case "saveIntData":
                case "saveStrData":
                    {
                        var data = a.of(s.readString());
                        string key = s.readString();
                        data[key] = method == "saveIntData" ? (object)s.readInt32() : s.readString();
                        break;
                    }
                case "loadData":
                    foreach (var kv in a.of(s.readString()).ToList())
                        call(a, kv.Value is int ? "onIntDataChanged" : "onStrDataChanged", w =>
                        {
                            w.writeString(kv.Key);
                            if (kv.Value is int i) w.writeInt32(i); else w.writeString((string)kv.Value);
                        });
                    break;
                case "getIntData":
                case "getStrData":
                    {
                        var data = a.of(s.readString());
                        string key = s.readString();
                        bool has = data.TryGetValue(key, out object value) && (value is int) == (method == "getIntData");
                        if (method == "getIntData")
                            call(a, "onGetIntData", w => { w.writeString(key); w.writeInt32(has ? (int)value : 0); w.writeInt32(has ? 0 : -1); });
                        else
                            call(a, "onGetStrData", w => { w.writeString(key); w.writeString(has ? (string)value : ""); w.writeString(has ? "0" : "-1"); });
                        break;
                    }
                case "test_save":
                    call(a, "show", w => w.writeUnicode("数据已保存"));
                    break;
                case "aboutPlayer":
                    {
                        ulong dbid = s.readUint64();
                        Account p = accounts.Find(x => x.dbid == dbid);
                        var lines = p == null ? new List<string> { "没有该玩家" } : new List<string> { "dbid:" + p.dbid, "nickName:" + p.nickName };
                        if (p != null)
                            foreach (var g in p.data)
                                foreach (var kv in g.Value) lines.Add(string.Format("{0}.{1}:{2}", g.Key, kv.Key, kv.Value));
                        foreach (string line in lines) call(a, "print", w => w.writeUnicode(line));
                        break;
                    }
                case "chongzhi":
                    {
                        ulong dbid = s.readUint64();
                        var m = new mail { valibDate = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), gameName = s.readString(), title = s.readUnicode(), content = s.readUnicode() };
                        Account p = accounts.Find(x => x.dbid == dbid);
                        if (p == null) break;
                        p.mails.Add(m);
                        update(p, "mails");
                        break;
                    }
                case "handle_mail":
                    {
                        string gameName = s.readString(), title = s.readUnicode(), content = s.readUnicode();
                        mail m = a.mails.Find(x => x.gameName == gameName && x.title == title && x.content == content);
                        if (m == null) break;
                        a.mails.Remove(m);
                        update(a, "mails");
                        call(a, "onchongzhi", w => { w.writeUnicode(title); w.writeUnicode(content); });
                        break;
                    }
            }
        }
    }
}
