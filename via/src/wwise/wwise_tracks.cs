using System.Runtime.CompilerServices;
using via.attribute;
using via.behaviortree;

namespace via.wwise
{
    //! Wwise track base class.
    [NativeType]
    public abstract class WwiseTracks : via.motion.Tracks
    {
        //! Reset the node.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public virtual void reset();
    }

    //! Wwise track trigger class.
    [NativeType]
    public abstract class WwiseTriggerTracks : WwiseTracks
    {
        //! Reset the node.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void reset();

        //! Event name to trigger.
        extern public string TriggerIdName { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;  }

        //! Hash value for the trigger.
        extern public uint TriggerId { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set;  }
    }


//===============================================================================================
//
//	JointAngle
//
//===============================================================================================
    //! Wwise track class that plays the specified event when the joint angle exceeds the threshold.
    [NativeType]
    public class WwiseAutoTriggerJointAngleTracks : WwiseTriggerTracks
    {

    }


//===============================================================================================
//
//  TwistAngle
//
//===============================================================================================
    //!  Wwise track class that plays the specified event when the twist angle exceeds the threshold.
    [NativeType]
    public class WwiseAutoTriggerTwistAngleTracks : WwiseTriggerTracks
    {

    }


//===============================================================================================
//
//  Velocity
//
//===============================================================================================
    //!  Wwise track class that plays the specified event when the velocity exceeds the threshold.
    [NativeType]
    public class WwiseAutoTriggerVelocityTracks : WwiseTriggerTracks
    {

    }
}
