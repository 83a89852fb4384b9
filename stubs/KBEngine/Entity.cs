// Stand-in for the KBEngine client plugin's entity side: Entity, EntityCall, and the definitions
// (ScriptModule, Method, Property, DATATYPE_BASE) that generated code fills in EntityDef.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace KBEngine
{
    public class Entity
    {
        public int id;
        public string className = "";
        public Vector3 position, direction;
        public bool inWorld, inited;

        public bool isPlayer() => KBEngineApp.app != null && id == KBEngineApp.app.entity_id;

        public virtual void __init__() { }
        public virtual void onGetBase() { }
        public virtual void onGetCell() { }
        public virtual void onLoseCell() { }
        public virtual EntityCall getBaseEntityCall() => null;
        public virtual EntityCall getCellEntityCall() => null;
        public virtual void attachComponents() { }
        public virtual void detachComponents() { }
        public virtual void onComponentsEnterworld() { }
        public virtual void onComponentsLeaveworld() { }
        public virtual void onRemoteMethodCall(MemoryStream stream) { }
        public virtual void onUpdatePropertys(MemoryStream stream) { }
        public virtual void callPropertysSetMethods() { }
        public virtual void onPositionChanged(Vector3 oldValue) { }
        public virtual void onDirectionChanged(Vector3 oldValue) { }
    }

    public enum ENTITYCALL_TYPE { ENTITYCALL_TYPE_CELL = 0, ENTITYCALL_TYPE_BASE = 1 }

    /// <summary>Calls on the server part of an entity: newCall starts a message, sendCall delivers it.</summary>
    public class EntityCall
    {
        public int id;
        public string className;
        public ENTITYCALL_TYPE type;
        Bundle bundle;

        public EntityCall(int eid, string ename) { id = eid; className = ename; }

        /// <summary>null while not connected.</summary>
        public Bundle newCall(string methodName, ushort entitycomponentPropertyID)
        {
            if (KBEngineApp.app == null || !KBEngineApp.app.connected) return null;
            bundle = new Bundle();
            bundle.writeInt32(id);
            bundle.writeString(methodName);
            return bundle;
        }

        /// <summary>
        /// The plugin sends the bundle to the server over the network. Here, sendCall queues a call
        /// to the in-process Server.onBaseCall, which runs on KBEMain's next Update.
        /// </summary>
        public void sendCall(Bundle inbundle)
        {
            MemoryStream stream = (inbundle ?? bundle).stream;
            KBEngineApp.app.send(() => Server.instance.onBaseCall(stream));
            bundle = null;
        }
    }

    public class ScriptModule
    {
        public string name;
        public Type script;
        public bool usePropertyDescrAlias, useMethodDescrAlias;
        public Dictionary<string, Property> propertys = new Dictionary<string, Property>();
        public Dictionary<ushort, Property> idpropertys = new Dictionary<ushort, Property>();
        public Dictionary<string, Method> methods = new Dictionary<string, Method>();
        public Dictionary<ushort, Method> idmethods = new Dictionary<ushort, Method>();

        public ScriptModule(string modulename)
        {
            name = modulename;
            script = typeof(ScriptModule).Assembly.GetType(modulename);
        }
    }

    public class Method
    {
        public string name;
        public ushort methodUtype;
        public short aliasID;
    }

    public class Property
    {
        public const uint ED_FLAG_BASE_AND_CLIENT = 0x20, ED_FLAG_BASE = 0x40, ED_FLAG_OWN_CLIENT = 0x10, ED_FLAG_CELL_PUBLIC_AND_OWN = 0x08;
        public string name;
        public ushort properUtype;
        public uint properFlags;
        public short aliasID;
        public bool isBase() => properFlags == ED_FLAG_BASE_AND_CLIENT || properFlags == ED_FLAG_BASE;
        public bool isOwnerOnly() => properFlags == ED_FLAG_CELL_PUBLIC_AND_OWN || properFlags == ED_FLAG_OWN_CLIENT;
    }

    public class DATATYPE_BASE { }
}
