using System;
using System.Collections.Generic;
namespace KBEngine
{
/// <summary>
/// The mails list: a Uint32 count, then each mail as valibDate, gameName, title, content.
/// </summary>
public class DATATYPE_AnonymousArray_29 : DATATYPE_BASE
{
	public List<mail> createFromStreamEx(MemoryStream stream)
	{
		UInt32 size = stream.readUint32();
		List<mail> datas = new List<mail>();
		while(size > 0)
		{
			--size;
			mail m = new mail();
			m.valibDate = stream.readInt32();
			m.gameName = stream.readString();
			m.title = stream.readUnicode();
			m.content = stream.readUnicode();
			datas.Add(m);
		}
		return datas;
	}
}
}
