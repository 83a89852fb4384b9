/*
 * Log-level scale from DEBUG at 0 up to NOLOG at 4.
 */
namespace KBEngine
{
	public enum DEBUGLEVEL : int
	{
		DEBUG = 0,
		INFO = 1,
		WARNING = 2,
		ERROR = 3,
		NOLOG = 4,
	}
}
