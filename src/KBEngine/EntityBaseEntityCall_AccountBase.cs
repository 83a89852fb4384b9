/*
 * Client-side stubs for remote methods on the base part of an Account entity. Each method opens a
 * bundle named after the remote method with newCall and writes its arguments in order with fixed
 * wire types. sendCall then dispatches the bundle. Argument order and the choice between
 * writeString and writeUnicode must match the remote definition, or the receiver reads the fields
 * wrongly.
 */
namespace KBEngine
{
public class EntityBaseEntityCall_AccountBase : EntityCall
{
	/// <summary>
	/// Marks every call made through this object as targeting the base entity rather than the cell.
	/// </summary>
	public EntityBaseEntityCall_AccountBase(int eid, string ename): base(eid, ename) { type = ENTITYCALL_TYPE.ENTITYCALL_TYPE_BASE; }
	public void aboutPlayer(ulong arg1)
	{
		Bundle bundle = newCall("aboutPlayer", 0);
		// If no bundle could be opened, the call is dropped without telling the caller.
		if(bundle == null) return;
		bundle.writeUint64(arg1);
		sendCall(null);
	}

	public void chongzhi(ulong arg1, string arg2, string arg3, string arg4)
	{
		Bundle bundle = newCall("chongzhi", 0);
		if(bundle == null) return;
		// The id goes out as an unsigned 64-bit value, matching the ulong parameter.
		bundle.writeUint64(arg1);
		// arg2 uses writeString while arg3 and arg4 use writeUnicode. These are distinct wire
		// types, so swapping them would change how the receiver decodes the fields.
		bundle.writeString(arg2);
		bundle.writeUnicode(arg3);
		bundle.writeUnicode(arg4);
		sendCall(null);
	}

	public void deleteIntData(string arg1, string arg2)
	{
		Bundle bundle = newCall("deleteIntData", 0);
		if(bundle == null) return;
		bundle.writeString(arg1);
		bundle.writeString(arg2);
		sendCall(null);
	}

	public void deleteIntDatas(string arg1, string arg2)
	{
		Bundle bundle = newCall("deleteIntDatas", 0);
		if(bundle == null) return;
		bundle.writeString(arg1);
		bundle.writeString(arg2);
		sendCall(null);
	}

	public void deleteStrData(string arg1, string arg2)
	{
		Bundle bundle = newCall("deleteStrData", 0);
		if(bundle == null) return;
		bundle.writeString(arg1);
		bundle.writeString(arg2);
		sendCall(null);
	}

	public void deleteStrDatas(string arg1, string arg2)
	{
		Bundle bundle = newCall("deleteStrDatas", 0);
		if(bundle == null) return;
		bundle.writeString(arg1);
		bundle.writeString(arg2);
		sendCall(null);
	}

	public void getIntData(string arg1, string arg2)
	{
		Bundle bundle = newCall("getIntData", 0);
		if(bundle == null) return;
		bundle.writeString(arg1);
		bundle.writeString(arg2);
		sendCall(null);
	}

	public void getStrData(string arg1, string arg2)
	{
		Bundle bundle = newCall("getStrData", 0);
		if(bundle == null) return;
		bundle.writeString(arg1);
		bundle.writeString(arg2);
		sendCall(null);
	}

	public void handle_mail(string arg1, string arg2, string arg3)
	{
		Bundle bundle = newCall("handle_mail", 0);
		if(bundle == null) return;
		bundle.writeString(arg1);
		// The mail's second and third fields are written as unicode text, unlike the first.
		bundle.writeUnicode(arg2);
		bundle.writeUnicode(arg3);
		sendCall(null);
	}

	public void loadData(string arg1)
	{
		Bundle bundle = newCall("loadData", 0);
		if(bundle == null) return;
		// UserManage's download button passes Core.key here.
		bundle.writeString(arg1);
		sendCall(null);
	}

	public void saveIntData(string arg1, string arg2, int arg3)
	{
		Bundle bundle = newCall("saveIntData", 0);
		if(bundle == null) return;
		bundle.writeString(arg1);
		bundle.writeString(arg2);
		// The value is sent as a signed 32-bit integer, so the int passes through unchanged.
		bundle.writeInt32(arg3);
		sendCall(null);
	}

	public void saveStrData(string arg1, string arg2, string arg3)
	{
		Bundle bundle = newCall("saveStrData", 0);
		if(bundle == null) return;
		bundle.writeString(arg1);
		bundle.writeString(arg2);
		bundle.writeString(arg3);
		sendCall(null);
	}

	public void setGameName(string arg1)
	{
		Bundle bundle = newCall("setGameName", 0);
		if(bundle == null) return;
		bundle.writeString(arg1);
		sendCall(null);
	}

	public void setNickName(string arg1)
	{
		Bundle bundle = newCall("setNickName", 0);
		if(bundle == null) return;
		// Written as unicode, so nicknames typed into the UI's InputField can carry non-ASCII
		// text.
		bundle.writeUnicode(arg1);
		sendCall(null);
	}

	public void test_logout()
	{
		// Takes no arguments, so the bundle carries only the method name.
		Bundle bundle = newCall("test_logout", 0);
		if(bundle == null) return;
		sendCall(null);
	}

	public void test_save()
	{
		Bundle bundle = newCall("test_save", 0);
		if(bundle == null) return;
		sendCall(null);
	}

}
}
