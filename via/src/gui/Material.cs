/*
 * Declares a maskable GUI element with transform, blend and color properties and four numbered
 * variable slots, 0 to 3. Each slot has a name string and float, Float4 and Color properties, and
 * ParamMax equals that slot count.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.gui {

[NativeType]
public class Material : MaskableElement {
  /// <summary>
  /// The value kinds have explicit codes, so reordering the members keeps their numeric values;
  /// Unknown is 0.
  /// </summary>
  [NativeType]
  public enum ParamType {
    Unknown = 0,
    Float = 1,
    Float4 = 2,
    Color = 3,
    Texture = 4,
  }
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void copyProperties( PlayObject obj );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override vec3 getRelativePosition( Control control );
  public extern vec3 Position { get; set; }
  public extern vec3 Rotation { get; set; }
  public extern Size Size { get; set; }
  public extern ControlPoint ControlPoint { get; set; }
  public extern BlendType BlendType { get; set; }
  public extern Color Color { get; set; }
  public extern override vec3 GlobalPosition { get; }
  /// <summary>
  /// Matches the four numbered property groups below; raising it alone would add no slot, because
  /// each slot is a separate extern property.
  /// </summary>
  public const ulong ParamMax = 4UL;
  public extern string VariableName0 { get; set; }
  public extern string VariableName1 { get; set; }
  public extern string VariableName2 { get; set; }
  public extern string VariableName3 { get; set; }
  public extern float VariableFloat0 { get; set; }
  public extern float VariableFloat1 { get; set; }
  public extern float VariableFloat2 { get; set; }
  public extern float VariableFloat3 { get; set; }
  public extern Float4 VariableVec0 { get; set; }
  public extern Float4 VariableVec1 { get; set; }
  public extern Float4 VariableVec2 { get; set; }
  public extern Float4 VariableVec3 { get; set; }
  public extern Color VariableColor0 { get; set; }
  public extern Color VariableColor1 { get; set; }
  public extern Color VariableColor2 { get; set; }
  public extern Color VariableColor3 { get; set; }
}

}
