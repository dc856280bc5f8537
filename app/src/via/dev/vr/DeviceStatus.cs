namespace via.dev.vr
{
	/// <summary>
	/// The member order matches app.vr.DeviceStatus.
	/// </summary>
	public enum DeviceStatus
	{
		Disabled,	//VR無効
		Inactive,	//VR有効、接続中
		Active		//VR有効、接続済み
	}
}
