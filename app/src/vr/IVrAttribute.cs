namespace app.vr
{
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
}
