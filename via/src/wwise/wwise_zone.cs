using System.Runtime.CompilerServices;
using via.attribute;
using via.motion;
using via.physics;
using via.behaviortree;


namespace via.wwise
{
    //! The wwise zone base class.
    [NativeType]
    public abstract class WwiseZoneBase : Zone
    {
        //! Call when the scene starts.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void awake();

        //! Collider is static?
        extern public bool IsStaticCollider { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }           
    }

    /// <summary>
    /// Adds nothing to WwiseZoneBase; it only gives the native type a distinct script class.
    /// </summary>
    [NativeType]
    public class WwiseZoneGenerator : WwiseZoneBase
    {

    }

    /// <summary>
    /// This class derives from Wwise, not WwiseZoneBase, so it is a node driven by contact and
    /// separate calls rather than a zone itself.
    /// </summary>
    [NativeType]
    public abstract class WwiseZoneGeneratorColliders : Wwise
    {
        //! Called when this object contact other wwise zone.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public void contact();

        //! Call when this node is about to be released.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void onUnload();

        //! Called when this object separate other wwise zone.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public void separate();
            
        //! Call before onSetup.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void start();
    }

    //! The wwise zone space determination class.
    [NativeType]
    public class WwiseZoneSpaceDetermination : WwiseZoneBase
    {

    }

    //! The wwise zone material overwrite class.
    [NativeType]
    public class WwiseZoneMaterialOverwrite : WwiseZoneBase
    {

    }

    //! The wwise zone OBS/OCL class.
    [NativeType]
    public class WwiseZoneObsOcl : WwiseZoneBase
    {

    }
}
