/*
 * A native-backed named parameter holding a settable float Value and a Color, with a native copy
 * method that takes another ExternParameter.
 */
namespace via.effect {
[via.attribute.NativeType]
public class ExternParameter {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void copy(via.effect.ExternParameter parameter_ptr);
	public extern System.String Name { get; set; }
	public extern System.Single Value { get; set; }
	public extern via.Color Color { get; set; }
}
}
