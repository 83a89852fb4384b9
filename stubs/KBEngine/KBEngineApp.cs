// Stand-in for the KBEngine client plugin's KBEngineApp and KBEMain: logs in to the in-process Server and
// makes the player's entity as the real client does. What goes to the server is handled on KBEMain's next
// Update, as replies come over the network.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace KBEngine
{
    public class KBEngineApp
    {
        public static KBEngineApp app;
        public string ip;
        public int port;
        public bool connected;
        public int entity_id;
        public Dictionary<int, Entity> entities = new Dictionary<int, Entity>();
        Queue<Action> network = new Queue<Action>();

        public KBEngineApp(KBEMain args) { ip = args.ip; port = args.port; app = this; }

        public static KBEngineApp getSingleton() => app;

        public void login(string username, string password, byte[] datas) => send(() => Server.instance.login(this, username, password));

        internal void send(Action toServer) => network.Enqueue(toServer);

        public void process()
        {
            while (network.Count > 0) network.Dequeue()();
        }

        public Entity player() => entities.TryGetValue(entity_id, out var e) ? e : null;

        internal void onCreatedProxies(int eid, string entityType, MemoryStream propertys)
        {
            entities.Clear();
            entity_id = eid;
            var entity = (Entity)Activator.CreateInstance(EntityDef.moduledefs[entityType].script);
            entity.id = eid;
            entity.className = entityType;
            entities[eid] = entity;
            entity.onGetBase();
            entity.onUpdatePropertys(propertys);
            entity.__init__();
            entity.attachComponents();
            entity.inited = true;
            entity.callPropertysSetMethods();
        }
    }

    public class KBEMain : MonoBehaviour
    {
        public string ip = "127.0.0.1";
        public int port = 20013;
        void Awake() { new KBEngineApp(this); }
        void Update() { KBEngineApp.app.process(); }
    }
}
