using System.Runtime.CompilerServices;
using via.attribute;
using via.behaviortree;

namespace via.wwise
{
    //! Base class for the wwise collision shape.
    [NativeType]
    public abstract class WwiseShape : Component
    {
        //!    Find the closest shape to pos and set it to closest. The distance is calculated at the same time.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public virtual void closest(vec3 pos, ref vec3 closest, ref float distance);

        //!    Draw the shape as debug.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public virtual void drawDebug();

        //! Retrieves the bounding AABB.
        extern public virtual AABB BoundingAABB { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        //! Whether to update the parameters.
        extern public bool Update { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;  }

        //! Set the color value for use with debug.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public void setColor(Color color);

        //! Sets the name of the group.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public void setGroupName(string group_name);

        //! Set whether this shape is selected.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public void setIsSelect(bool is_select);

        //! Updates the transform of the shape to the values of this object.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public virtual void update();
    }

    //! Wwise AABB shape class.
    [NativeType]
    public class WwiseAABB : WwiseShape
    {        
        //! Find the closest shape to pos and set it to closest. The distance is calculated at the same time.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void closest(vec3 pos, ref vec3 closest, ref float distance);

        //! Retrieves the bounding AABB.
        extern public override AABB BoundingAABB { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        //! AABB of this shape.
        extern public AABB AABB { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;  }

        //! Updates the transform of the shape to the values of this object.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void update();
    }

    //! Wwise Capsule shape class.
    [NativeType]
    public class WwiseCapsule : WwiseShape
    {
        //! Find the closest shape to pos and set it to closest. The distance is calculated at the same time.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void closest(vec3 pos, ref vec3 closest, ref float distance);

        //! Retrieves the bounding AABB.
        extern public override AABB BoundingAABB { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        //! Capsule of this shape.
        extern public Capsule Capsule { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;  }

        //! Converted to the world transform of Capsule.
        extern public Capsule TransformedCapsule { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        //! Updates the transform of the shape to the values of this object.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void update();
    }

    //! Wwise OBB shape class.
    [NativeType]
    public class WwiseOBB : WwiseShape
    {
        //! Find the closest shape to pos and set it to closest. The distance is calculated at the same time.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void closest(vec3 pos, ref vec3 closest, ref float distance);

        //! Retrieves the bounding AABB.
        extern public override AABB BoundingAABB { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        //! OBB of this shape.
        extern public OBB OBB { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;  }

        //! Converted to the world transform of OBB.
        extern public OBB TransformedOBB { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        //! Updates the transform of the shape to the values of this object.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void update();
    }

    //! Wwise Sphere shape class.
    [NativeType]
    public class WwiseSphere : WwiseShape
    {
        
        //! Find the closest shape to pos and set it to closest. The distance is calculated at the same time.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void closest(vec3 pos, ref vec3 closest, ref float distance);

        //! Retrieves the bounding AABB.
        extern public override AABB BoundingAABB { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        //! Sphere of this shape.
        extern public Sphere Sphere { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;  }

        //! Converted to the world transform of Sphere.
        extern public Sphere TransformedSphere { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        //! Updates the transform of the shape to the values of this object.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void update();
    }

    //! Wwise point shape class.
    [NativeType]
    public class WwisePoint : WwiseShape
    {
        //! Find the closest shape to pos and set it to closest. The distance is calculated at the same time.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void closest(vec3 pos, ref vec3 closest, ref float distance);

        //! Retrieves the bounding AABB.
        extern public override AABB BoundingAABB { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
