/*
 * Selects the VR display mode: None zero, Stereo one, Screen two.
 */
namespace app.vr
{
	public enum VrMode
	{
		None,
		Stereo,
		Screen
	}
}
