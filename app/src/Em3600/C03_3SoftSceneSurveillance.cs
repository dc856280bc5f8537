namespace app
{
	/// <summary>
	/// Scene component of chapter 3-3 that Em3600Think looks up in the current scene and keeps;
	/// the think reads no value of it.
	/// </summary>
	public class C03_3SoftSceneSurveillance : DoomsBehavior
	{
	}
}
