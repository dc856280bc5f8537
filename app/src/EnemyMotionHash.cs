/*
 * Hashes of motion variable names shared by enemies, collected in Variables and again in the
 * Hashes list. Em0010MotionHash inherits both without adding any.
 */
using System.Collections.Generic;

using via.motion;

namespace app {

    //========================================================================================================
    /// <summary>
    /// MotionHash(エネミー共通)
    /// </summary>
    public class EnemyMotionHash {
        public class Variables{
            /// <summary>
            /// Each hash is computed once, when Variables is first used.
            /// </summary>
            public static readonly uint DamageDirection     = MotionDelegate.makeHash( "iDamageDir" );
            public static readonly uint DamageParts         = MotionDelegate.makeHash( "iDamageParts" );
            public static readonly uint DamageScale         = MotionDelegate.makeHash( "iDamageScale" );
            public static readonly uint DamageType          = MotionDelegate.makeHash( "iDamageType" );
            public static readonly uint DamageAttribute     = MotionDelegate.makeHash( "iDamageAttribute" );
            public static readonly uint DamageAnimationID   = MotionDelegate.makeHash( "iDamageAnimationID" );
            public static readonly uint IsTargetToLeft      = MotionDelegate.makeHash( "isTargetToLeft" );
            public static readonly uint FallingHeight       = MotionDelegate.makeHash( "fFallingHeight" );
            public static readonly uint IsSlippingFire      = MotionDelegate.makeHash( "isSlippingFire" );
            public static readonly uint IsSlippingAcid      = MotionDelegate.makeHash( "isSlippingAcid" );
            public static readonly uint DistanceXZToTarget  = MotionDelegate.makeHash( "fDistanceXZToTarget" );

            // AIの経路を目指す向き
            public static readonly uint NavigationVectorToAngleY = MotionDelegate.makeHash("fNavigationVectorToAngleY");

        }
        
        /// <summary>
        /// Lists every Variables hash in declaration order, twelve in all; a new variable must also
        /// be added here for code that walks this list. Reading Variables here runs that class's
        /// static initializer first, so the list holds the computed hashes rather than zeros.
        /// </summary>
        public static readonly List<uint> Hashes = new List<uint>
        {
            Variables.DamageDirection,
            Variables.DamageParts,
            Variables.DamageScale,
            Variables.DamageType,
            Variables.DamageAttribute,
            Variables.DamageAnimationID,
            Variables.IsTargetToLeft,
            Variables.FallingHeight,
            Variables.IsSlippingFire,
            Variables.IsSlippingAcid,
            Variables.DistanceXZToTarget,
            Variables.NavigationVectorToAngleY,
        };
    }

    //========================================================================================================
    /// <summary>
    /// Em0010 MotionHash
    /// </summary>
    public class Em0010MotionHash : EnemyMotionHash {
    }

} //app
