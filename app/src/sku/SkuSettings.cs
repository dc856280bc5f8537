using via;

namespace app.sku
{
	/// <summary>
	/// Region-dependent content switches read from SkuService by numeric ID; each getter queries
	/// the service on every access.
	/// </summary>
	public static class SkuSettings
	{
		/// <summary>
		/// R_0000 Em9600 Body Cut
		/// </summary>
		public static bool R0000_Em9600_BodyCut
		{
			// Each ID must match the one registered for the setting; changing the number reads a
			// different variable.
			get { return via.SkuService.getVariableByBool(692684711); }
		}
		/// <summary>
		/// R_0100 Player Hand Cut
		/// </summary>
		public static bool R0100_Player_HandCut
		{
			get { return via.SkuService.getVariableByBool(549563234); }
		}
		/// <summary>
		/// R_0303 Dave Head Cut
		/// </summary>
		public static bool R0303_Dave_HeadCut
		{
			get { return via.SkuService.getVariableByBool(1399214051); }
		}
		/// <summary>
		/// R_0305 Jack Body Cut
		/// </summary>
		public static bool R0305_Jack_BodyCut
		{
			get { return via.SkuService.getVariableByBool(3380656288); }
		}
		/// <summary>
		/// R_0310 Lucas Hand Cut
		/// </summary>
		public static bool R0310_Lucas_HandCut
		{
			get { return via.SkuService.getVariableByBool(2648816411); }
		}
		/// <summary>
		/// R_0312 Dave Strike
		/// </summary>
		public static bool R0312_Dave_Strike
		{
			get { return via.SkuService.getVariableByBool(1608998853); }
		}
		/// <summary>
		/// R_0313 Dave Deadbody No Head
		/// </summary>
		public static bool R0313_Dave_DeadbodyNoHead
		{
			get { return via.SkuService.getVariableByBool(3415524998); }
		}
		/// <summary>
		/// Dave の持つ首の状態 レンダリングで使用する
		/// </summary>
		public static int R0314_Dave_Head
		{
			// An int, not a bool, so it can hold more than two states.
			get { return via.SkuService.getVariableByInt(806558675); }
		}
		/// <summary>
		/// R_5006 Molded Cut
		/// </summary>
		public static bool R5006_Molded_Cut
		{
			get { return via.SkuService.getVariableByBool(3824469393); }
		}
		/// <summary>
		/// R_6000 Player Neck Cut
		/// </summary>
		public static bool R6000_Player_NeckCut
		{
			get { return via.SkuService.getVariableByBool(109164399); }
		}
		/// <summary>
		/// R_6004 Player Leg Cut
		/// </summary>
		public static bool R6004_Player_LegCut
		{
			get { return via.SkuService.getVariableByBool(4268729738); }
		}
		/// <summary>
		/// R_7001 Dinner Memo
		/// </summary>
		public static bool R7001_Dinner_Memo
		{
			get { return via.SkuService.getVariableByBool(2157128439); }
		}
		/// <summary>
		/// R_0313 Dave Card From Body
		/// </summary>
		public static bool R0313_Dave_CardFromBody
		{
			get { return via.SkuService.getVariableByBool(705328996); }
		}
		/// <summary>
		/// R_0313 Dave Key From Body
		/// </summary>
		public static int R0313_Dave_KeyFromBody
		{
			// Also read as an int, unlike the neighbouring flags.
			get { return via.SkuService.getVariableByInt(271009913); }
		}
	}
}
