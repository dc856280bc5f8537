/*
 * Declares managed views of native components: Component, whose equality operators treat a live
 * reference to a native object that is no longer valid as equal to null, and Transform, which
 * exposes position, rotation, scale, hierarchy and joints through internal calls.
 * Transform.Children walks the native hierarchy lazily by following the private Child and Next
 * links, so the sequence reflects the tree as it stands while being enumerated.
 */
using System;
using System.Runtime.CompilerServices;

namespace via
{
     [via.attribute.NativeType]
     public abstract class Component
     {
          [MethodImpl(MethodImplOptions.InternalCall)]
          public static extern void destroy(via.Component comp);
          public extern via.GameObject GameObject { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern System.Boolean Valid { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          private extern via.Component Chain { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          /// <summary>
          /// Uses the overloaded != below rather than a plain null test, so a component whose Valid
          /// is false converts to false just as a null reference does.
          /// </summary>
          public static implicit operator bool(Component obj) { return obj != null; }
          /// <summary>
          /// Equality with null is widened: if one side is null, the result is true when the other
          /// is also null or reports Valid as false. Two non-null operands compare by reference
          /// only, so two distinct invalid components are not equal to each other.
          /// </summary>
          public static bool operator ==(Component x, Component y)
          {
               if( ReferenceEquals(x, null) ){ return (ReferenceEquals(y, null)) || (y.Valid == false); }
               else if( ReferenceEquals(y, null) ){ return (ReferenceEquals(x, null)) || (x.Valid == false); }
               return ReferenceEquals(x, y);
          }
          /// <summary>
          /// Mirrors == exactly: against null, only a non-null component with Valid true counts as
          /// different; otherwise the operands differ when they are distinct references.
          /// </summary>
          public static bool operator !=(Component x, Component y)
          {
               if( ReferenceEquals(x, null) ){ return (!ReferenceEquals(y, null)) && (y.Valid == true); }
               else if( ReferenceEquals(y, null) ){ return (!ReferenceEquals(x, null)) && (x.Valid == true); }
               return !ReferenceEquals(x, y);
          }
     }

     [via.attribute.NativeType]
     public class Transform : via.Component
     {
          [MethodImpl(MethodImplOptions.InternalCall)]
          public extern void copyJointsLocalMatrix(via.Transform source);
          [MethodImpl(MethodImplOptions.InternalCall)]
          public extern via.Joint getJointByHash(System.UInt32 nameHash);
          [MethodImpl(MethodImplOptions.InternalCall)]
          public extern via.Joint getJointByName(System.String nameStr);
          [MethodImpl(MethodImplOptions.InternalCall)]
          public extern void lookAt(via.vec3 target, via.vec3 up);
          [MethodImpl(MethodImplOptions.InternalCall)]
          public extern void rotateAxis(via.vec3 axis, System.Single rad);
          public extern via.Transform Root { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern via.Transform Parent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          private extern via.Transform Child { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          private extern via.Transform Next { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern System.String ParentJoint { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public extern System.Boolean SameJointsConstraint { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public extern vec3 Position { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public extern Quaternion Rotation { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public extern vec3 EulerAngle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public extern vec3 LocalPosition { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public extern Quaternion LocalRotation { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public extern vec3 LocalScale { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public extern vec3 LocalEulerAngle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
          public extern mat4 WorldMatrix { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern Joint[] Joints { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern vec3 AxisX { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern vec3 AxisY { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          public extern vec3 AxisZ { [MethodImpl(MethodImplOptions.InternalCall)] get; }
          /// <summary>
          /// Starts at the first child and follows each child's Next link until it reaches null;
          /// for a parent with children A and B, the sequence is A then B. Because the iterator is
          /// lazy, each step reads native state, and the null test uses Component's != operator, so
          /// an invalid child also ends the walk.
          /// </summary>
          public System.Collections.Generic.IEnumerable<Transform> Children
          {
               get
               {
                    var cur = Child;
                    while(cur != null)
                    {
                         yield return cur;
                         cur = cur.Next;
                    }
                    yield break;
               }
          }
     }

}
