/*
 * Plain value holding a server error's name, description and numeric id.
 */
namespace KBEngine
{
	public struct ServerErr
	{
		public string name;
		public string descr;
		public ushort id;
	}
}
