/*
 * Groups VR enums, and its DeviceStatus and Eye are distinct from the via.dev.vr types.
 */
namespace app.vr
{
	public enum StickRotationMode
	{
		Analogue,
		Digital,
		DigitalTrigger,
		AnyAngle
	}
	public enum TrackingRotationMode
	{
		None,
		YAngle,
		ZAngle,
	}
	
	public enum DeviceStatus
	{
		Disabled,	//VR無効
		Inactive,	//VR有効、接続中
		Active		//VR有効、接続済み
	}
	
	public enum Eye
	{
		Left,
		Right
	}
}
