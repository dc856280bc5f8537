/*
 * Chooses how much controller tracking is turned off during events.
 */
namespace app.vr
{
	public enum EventTrackingMode
	{
		Default,
		PositionDisable,	//コントローラー位置トラッキング無効化
		AllDisable			//コントローラーすべてのトラッキング無効化
	}
}
