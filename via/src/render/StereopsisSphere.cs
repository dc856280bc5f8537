namespace via.render
{
	using System.Runtime.CompilerServices;
	
	/// <summary>
	/// stereopsis sphere<br></br>
	/// RenderEntity</summary>
	[via.attribute.NativeType]
	public class StereopsisSphere : via.render.RenderEntity
	{
	
	}
}
