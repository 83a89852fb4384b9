/*
 * Fills a static registry of entity definitions once, in the static constructor. The registry
 * holds the Account module with seven properties and seven methods, each stored under both its
 * name and its alias id, and one custom data type under id 29. Both dictionaries already exist
 * when the constructor body runs, because field initializers run first.
 */
using System.Collections.Generic;
namespace KBEngine
{
/// <summary>
/// The entity definitions of this game: the Account module with its property and method ids, and the
/// custom data types.
/// </summary>
public class EntityDef
{
	/// <summary>
	/// Keyed by module name. KBEngineApp.onCreatedProxies makes the player entity from the script
	/// type of the entry named by the server.
	/// </summary>
	public static Dictionary<string, ScriptModule> moduledefs = new Dictionary<string, ScriptModule>();
	public static Dictionary<ushort, DATATYPE_BASE> id2datatypes = new Dictionary<ushort, DATATYPE_BASE>();

	static EntityDef()
	{
		ScriptModule pAccountModule = new ScriptModule("Account");
		moduledefs["Account"] = pAccountModule;
		pAccountModule.usePropertyDescrAlias = true;
		pAccountModule.useMethodDescrAlias = true;

		// Each property is stored twice, under its name and under its alias id. A repeated name or
		// id overwrites the earlier entry.
		addProperty(pAccountModule, 1, "position", 40000, 0x04);
		addProperty(pAccountModule, 2, "direction", 40001, 0x04);
		addProperty(pAccountModule, 3, "spaceID", 40002, 0x10);
		addProperty(pAccountModule, 4, "dbid", 1, Property.ED_FLAG_BASE);
		addProperty(pAccountModule, 5, "mails", 9, Property.ED_FLAG_BASE_AND_CLIENT);
		addProperty(pAccountModule, 6, "mode", 3, Property.ED_FLAG_BASE_AND_CLIENT);
		addProperty(pAccountModule, 7, "nickName", 2, Property.ED_FLAG_BASE_AND_CLIENT);

		// Methods are registered the same way as properties: by name and by alias id, with later
		// duplicates replacing earlier ones.
		addMethod(pAccountModule, 0, "onIntDataChanged", 17);
		addMethod(pAccountModule, 1, "onStrDataChanged", 18);
		addMethod(pAccountModule, 2, "onGetIntData", 19);
		addMethod(pAccountModule, 3, "onGetStrData", 20);
		addMethod(pAccountModule, 4, "onchongzhi", 21);
		addMethod(pAccountModule, 5, "print", 22);
		addMethod(pAccountModule, 6, "show", 23);

		// The mails array reader, stored under data type id 29.
		id2datatypes[29] = new DATATYPE_AnonymousArray_29();
	}

	static void addProperty(ScriptModule module, short aliasID, string name, ushort properUtype, uint properFlags)
	{
		Property property = new Property();
		property.name = name;
		property.properUtype = properUtype;
		property.properFlags = properFlags;
		property.aliasID = aliasID;
		module.propertys[name] = property;
		module.idpropertys[(ushort)aliasID] = property;
	}

	static void addMethod(ScriptModule module, short aliasID, string name, ushort methodUtype)
	{
		Method method = new Method();
		method.name = name;
		method.methodUtype = methodUtype;
		method.aliasID = aliasID;
		module.methods[name] = method;
		module.idmethods[(ushort)aliasID] = method;
	}
}
}
