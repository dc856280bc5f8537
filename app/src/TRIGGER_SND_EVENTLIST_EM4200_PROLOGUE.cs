namespace app
{
namespace wwise
{

	///
	/// EM4200_PROLOGUE(生成済みイベント)用のTrigger定義
	///
	internal class TRIGGER_SND_EVENTLIST_EM4200_PROLOGUE : TRIGGER_BASE
	{
		// 第１章インズフック鎖骨辺り胃の下の上部辺りあの辺り食道付近のシーン９０（相談の結果、独自判定する方に移行）
		public const uint SND_DF_EM4200_PRO_V_DMG_BREATH = 404995193;

		// 歩行
		public const uint SND_DF_EM4200_PRO_FT_WALK = 2189946298;

	};	// TRIGGER_SND_EVENTLIST_EM4200_PROLOGUE
} // namespace wwise
} // namespace app
