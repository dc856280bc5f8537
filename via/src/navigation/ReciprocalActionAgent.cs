/*
 * Settings for one agent: an enabled flag, a radius, a neighbor distance, a preferred speed and a
 * maximum acceleration. Each is read and written on the native side. The managed properties apply
 * no range checks, so any float value is passed through as given.
 */
using System.Runtime.CompilerServices;
using via.attribute;
using via.navigation.map;

namespace via.navigation
{
    [NativeType]
    public class ReciprocalActionAgent
    {
        public extern bool Enabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern float Radius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern float NeighborDist
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern float PrefSpeed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern float MaxAccel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
