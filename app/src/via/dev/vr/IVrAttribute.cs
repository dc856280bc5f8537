namespace via.dev.vr
{
	/// <summary>
	/// VRオブジェクト (marker of every object of the VR layer: services, devices, trackers, eyes, behaviors)
	/// </summary>
	public interface IVrObject
	{
	}

	/// <summary>
	/// VR例外 (marker of the VR layer's exceptions)
	/// </summary>
	public interface IVrException
	{
	}

	/// <summary>
	/// VR属性 (a marker interface that a class implements to ask the VR layer for a treatment)
	/// </summary>
	public interface IVrAttribute
	{
	}

	/// <summary>
	/// The service's Instance creates it on first access (VrServiceBase.AutoCreationable).
	/// </summary>
	public interface IVrSingletonServiceAutoCreationAttribute : IVrAttribute
	{
	}

	/// <summary>
	/// A VrBehavior with this attribute adds, on awake, the companion component of each IVrCreate…Attribute it implements.
	/// </summary>
	public interface IVrCreateComponentAttribute : IVrAttribute
	{
	}

	/// <summary>Adds a VrServiceManager.</summary>
	public interface IVrCreateServiceManagerAttribute : IVrCreateComponentAttribute
	{
	}

	/// <summary>Adds a VrEyePositionController.</summary>
	public interface IVrCreateEyePositionControllerAttribute : IVrCreateComponentAttribute
	{
	}

	/// <summary>Adds a VrCameraSelector.</summary>
	public interface IVrCreateCameraSelectorAttribute : IVrCreateComponentAttribute
	{
	}

	/// <summary>Adds a VrHmdTrackerActionSwitch.</summary>
	public interface IVrCreateHmdTrackerActionSwitchAttribute : IVrCreateComponentAttribute
	{
	}
}
