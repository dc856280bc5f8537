/*
 * Numeric break kinds copied into each queued cast request and Hit.
 */
namespace app.Havok
{
	public static class BreakType
	{
		public static	uint	Normal		= 0;
		public static	uint	Fire		= 1;	//!<	火属性
		public static	uint	Shoot		= 2;	//!<	魔法、必中
		public static	uint	Remove		= 3;	//!<	完全剥落
	}
}
