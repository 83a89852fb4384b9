/*
 * Client-side base for the Account entity: it holds the replicated properties and decodes server
 * messages from a MemoryStream into property updates and abstract callbacks that a subclass
 * implements. onGetBase and onGetCell create the entity calls for the server parts, and onLoseCell
 * drops the cell one. onRemoteMethodCall reads a method id and dispatches to one handler.
 * onUpdatePropertys reads id pairs until the stream is empty, stores each new value and fires its
 * change hook with the old value. callPropertysSetMethods fires the hooks with the current values,
 * gated by inited, inWorld and owner-only settings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace KBEngine
{
abstract public class AccountBase : Entity
{
	/*
		这个entity的baseEntityCall， 如果不存在则为None。
	*/
	public EntityBaseEntityCall_AccountBase baseEntityCall = null;
	/*
		这个entity的cellEntityCall， 如果不存在则为None。
	*/
	public EntityCellEntityCall_AccountBase cellEntityCall = null;
	// Property: dbid
    /// <summary>
    /// 数据库关键记录id
    /// </summary>
	public UInt64 dbid;
	/// <summary>
	/// Change hooks receive the previous value, and the field already holds the new value when they
	/// run.
	/// </summary>
	public  virtual void onDbidChanged(UInt64 oldValue)
	{
	}	
	/// Property - mails
	public List<mail> mails = new List<mail>();
	public virtual void onMailsChanged(List<mail> oldValue)
	{
	}	
	// Property: mode
	public Int32 mode;
	public virtual void onModeChanged(Int32 oldValue)
	{
	}	
/// Property - nickName
	public string nickName = "";
	public virtual void onNickNameChanged(string oldValue)
	{
	}	
	public AccountBase():
	base()
	{
       
	}
	public override void onComponentsEnterworld()
	{
	}
	public override void onComponentsLeaveworld()
	{
	}
	/*
		这个entity的baseEntityCall 基础方法调用.
	*/
	public override void onGetBase() 
	{
		baseEntityCall = new EntityBaseEntityCall_AccountBase(id, className);
	}
	/*
		这个entity的cellEntityCall基础方法调用.
	*/
	public override void onGetCell()
	{
		cellEntityCall = new EntityCellEntityCall_AccountBase(id, className);
	}
	/*
		这个entity丢失了cell实体部分.
	*/
	public override void onLoseCell()
	{
		// Cleared so that getCellEntityCall returns null once the cell part is lost.
		cellEntityCall = null;
	}	
	/*
		获取当前实体的baseCall
	*/
	public override EntityCall getBaseEntityCall()
	{
		return baseEntityCall;
	}
	/*
		获取当前实体的cellCall
	*/
	public override EntityCall getCellEntityCall()
	{
		return cellEntityCall;
	}
	/*
		attach 组件， 通知组件这个实体已经被创建。
	*/
	public override void attachComponents()
	{
	}
	/*
		detach 组件，通知组件这个实体已经需要销毁了。
	*/
	public override void detachComponents()
	{
	}
    /// <summary>
    /// Handlers for server-called methods. onRemoteMethodCall invokes them after reading their
    /// arguments from the stream.
    /// </summary>
    abstract public void onGetIntData(string key, Int32 value, Int32 code);
    abstract public void onGetStrData(string key, string value, string code);
    abstract public void onIntDataChanged(string key, Int32 value);
    abstract public void onStrDataChanged(string key, string value);
    abstract public void onchongzhi(string k, string v);
    abstract public void print(string msg);
    abstract public void show(string msg);
	public override void onRemoteMethodCall(MemoryStream stream)
	{
		 
		// Each id is read as one byte when the module uses alias descriptions and as two bytes
		// otherwise. The component id comes first, then the method id.
		ScriptModule scriptModule = EntityDef.moduledefs["Account"];
		ushort methodUtype = 0;
		ushort componentPropertyUType = 0;
		
		if(scriptModule.usePropertyDescrAlias)
            componentPropertyUType = stream.readUint8();
        else
            componentPropertyUType = stream.readUint16();
		
		if(scriptModule.useMethodDescrAlias)
            methodUtype = stream.readUint8();
        else
            methodUtype = stream.readUint16();
		
		Method method = null;

		// Zero means the method belongs to the entity itself. A nonzero component id returns here
		// without reading the method's arguments.
		if(componentPropertyUType == 0)
		{
			method = scriptModule.idmethods[methodUtype];
		}
		else
		{
			Property propertydata = scriptModule.idpropertys[componentPropertyUType];
			return;
		}

		// Each case reads its arguments in the exact order and types the server writes them,
		// because a mismatch would misalign every later read. Method ids with no case are ignored.
		switch(method.methodUtype)
		{ 
			case 19:
		
				string key_onGetIntData = stream.readString();
				Int32 value_onGetIntData = stream.readInt32();
				Int32 code_onGetIntData = stream.readInt32();
				onGetIntData(key_onGetIntData, value_onGetIntData, code_onGetIntData);
				break;
			case 20:
		
				string key_onGetStrData = stream.readString();
				string value_onGetStrData = stream.readString();
				string code_onGetStrData = stream.readString();
				onGetStrData(key_onGetStrData, value_onGetStrData, code_onGetStrData);
				break;
			case 17:
		
				string key_onIntDataChanged = stream.readString();
				Int32 value_onIntDataChanged = stream.readInt32();
				onIntDataChanged(key_onIntDataChanged, value_onIntDataChanged);
				break;
			case 18:
		
				string key_onStrDataChanged = stream.readString();
				string value_onStrDataChanged = stream.readString();
				onStrDataChanged(key_onStrDataChanged, value_onStrDataChanged);
				break;
			case 21:
		
				// These arguments use readUnicode, while the earlier cases use readString, so each
				// read must match the argument's declared type.
				string k_onchongzhi = stream.readUnicode();
				string v_onchongzhi = stream.readUnicode();
				onchongzhi(k_onchongzhi, v_onchongzhi);
				break;
			case 22:
		
				string msg_print = stream.readUnicode();
				print(msg_print);
				break;
			case 23:
		
				string msg_show = stream.readUnicode();
				show(msg_show);
				break;
			default:
				break;
		}
		

	}

	/*
		服务端通知属性改变
	*/
	public override void onUpdatePropertys(MemoryStream stream)
	{
		ScriptModule scriptModule = EntityDef.moduledefs["Account"];
		Dictionary<ushort, Property> pdatas = scriptModule.idpropertys;
		        
		// Loops until the stream is empty, so one message can carry several property updates in a
		// row.
		while(stream.length() > 0)
		{
			ushort _t_utype = 0;
            ushort _t_child_utype = 0;
			if(scriptModule.usePropertyDescrAlias)
			{
                _t_utype = stream.readUint8();
                _t_child_utype = stream.readUint8();
			}
			else
			{
                _t_utype = stream.readUint16();
                _t_child_utype = stream.readUint16();
			}
            
            

			Property propertydata = null;
			// A zero parent id selects an entity property by its child id. A component id returns
			// out of the whole method, and any updates after it in the stream are not read.
			if(_t_utype == 0)
			{
				propertydata = pdatas[_t_child_utype];
			}
			else
			{
				Property pComponentPropertyDescription = pdatas[_t_utype];
                return;
			}
             

			// For each property the old value is saved and the new one is read. The hook runs only
			// when the entity is inited (base properties) or in the world (other properties).
			switch(propertydata.properUtype)
			{ 
				case 1:
					{
						UInt64 oldval_dbid = dbid;
						dbid = stream.readUint64();

						if(propertydata.isBase())
						{
							if(inited)
								onDbidChanged(oldval_dbid);
						}
						else 
						{
							if(inWorld)
								onDbidChanged(oldval_dbid);
						}
						break;
					}
				// position and direction belong to the base Entity, so their hooks are its
				// onPositionChanged and onDirectionChanged.
				case 40001:
					{
						Vector3 oldval_direction = direction;
						direction = stream.readVector3();

						if(propertydata.isBase())
						{
							if(inited)
								onDirectionChanged(oldval_direction);
						}
						else 
						{
							if(inWorld)
								onDirectionChanged(oldval_direction);
						}
						break;
					}
				case 9:
					{
						List<mail> oldval_mails = mails;
                        // The field is reassigned to a newly decoded list, so oldval_mails still
                        // refers to the previous list object.
                        mails = ((DATATYPE_AnonymousArray_29)EntityDef.id2datatypes[29]).createFromStreamEx(stream);

						if(propertydata.isBase())
						{
							if(inited)
								onMailsChanged(oldval_mails);
						}
						else 
						{
							if(inWorld)
								onMailsChanged(oldval_mails);
						}
						break;
					}
				case 3:
					{
						Int32 oldval_mode = mode;
						mode = stream.readInt32();

						if(propertydata.isBase())
						{
							if(inited)
								onModeChanged(oldval_mode);
						}
						else 
						{
							if(inWorld)
								onModeChanged(oldval_mode);
						}
						break;
					}
				case 2:
					{
						string oldval_nickName = nickName;
						nickName = stream.readUnicode();

						if(propertydata.isBase())
						{
							if(inited)
								onNickNameChanged(oldval_nickName);
						}
						else 
						{
							if(inWorld)
								onNickNameChanged(oldval_nickName);
						}
						break;
					}
				case 40000:
					{
						Vector3 oldval_position = position;
						position = stream.readVector3();

						if(propertydata.isBase())
						{
							if(inited)
								onPositionChanged(oldval_position);
						}
						else 
						{
							if(inWorld)
								onPositionChanged(oldval_position);
						}
						break;
					}
				case 40002:
					{
						// The value is read and thrown away so the stream stays aligned for the
						// next property.
						stream.readUint32();
						break;
					}
			} 
		};
	}
	 
	/// <summary>
	/// Replays the hooks with the current value passed as the old value. Base properties fire only
	/// when inited and not yet in the world. Other properties fire only in the world and, if
	/// owner-only, only for the player entity.
	/// </summary>
	public override void callPropertysSetMethods()
	{
		ScriptModule scriptModule = EntityDef.moduledefs["Account"];
		Dictionary<ushort, Property> pdatas = scriptModule.idpropertys;
		
		UInt64 oldval_dbid = dbid;
		// Fixed keys into idpropertys. A key missing from the module's dictionary throws
		// KeyNotFoundException.
		Property propertydata_dbid = pdatas[4];
		if(propertydata_dbid.isBase())
		{
			if(inited && !inWorld)
				onDbidChanged(oldval_dbid);
		}
		else
		{
			if(inWorld)
			{
				if(!propertydata_dbid.isOwnerOnly() || isPlayer())
					onDbidChanged(oldval_dbid);
			}
		}
		
		Vector3 oldval_direction = direction;
		Property propertydata_direction = pdatas[2];
		if(propertydata_direction.isBase())
		{
			if(inited && !inWorld)
				onDirectionChanged(oldval_direction);
		}
		else
		{
			if(inWorld)
			{
				if(!propertydata_direction.isOwnerOnly() || isPlayer())
					onDirectionChanged(oldval_direction);
			}
		}
		
		List<mail> oldval_mails = mails;
		Property propertydata_mails = pdatas[5];
		if(propertydata_mails.isBase())
		{
			if(inited && !inWorld)
				onMailsChanged(oldval_mails);
		}
		else
		{
			if(inWorld)
			{
				if(!propertydata_mails.isOwnerOnly() || isPlayer())
					onMailsChanged(oldval_mails);
			}
		}
		
		Int32 oldval_mode = mode;
		Property propertydata_mode = pdatas[6];
		if(propertydata_mode.isBase())
		{
			if(inited && !inWorld)
				onModeChanged(oldval_mode);
		}
		else
		{
			if(inWorld)
			{
				if(!propertydata_mode.isOwnerOnly() || isPlayer())
					onModeChanged(oldval_mode);
			}
		}
		
		string oldval_nickName = nickName;
		Property propertydata_nickName = pdatas[7];
		if(propertydata_nickName.isBase())
		{
			if(inited && !inWorld)
				onNickNameChanged(oldval_nickName);
		}
		else
		{
			if(inWorld)
			{
				if(!propertydata_nickName.isOwnerOnly() || isPlayer())
					onNickNameChanged(oldval_nickName);
			}
		}
		
		Vector3 oldval_position = position;
		Property propertydata_position = pdatas[1];
		if(propertydata_position.isBase())
		{
			if(inited && !inWorld)
				onPositionChanged(oldval_position);
		}
		else
		{
			if(inWorld)
			{
				if(!propertydata_position.isOwnerOnly() || isPlayer())
					onPositionChanged(oldval_position);
			}
		}
	}
	 

} 
} 
