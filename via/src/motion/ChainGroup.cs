/*
 * Exposes per-node queries on a native chain by unsigned index: a joint-name hash, a position, and
 * a push with a vec3 impulse. It also holds chain-wide settings for shooting power, angle limits,
 * collision and wind. NodeCount reports how many control nodes there are.
 */
using via.attribute;
using System.Runtime.CompilerServices;

namespace via.motion
{
    [NativeType]
    public class ChainGroup
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint /* via::uint */ getNodeJointNameHash(uint /* via::uint */ idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern vec3 /* via::vec3 */ getNodePosition(uint /* via::uint */ idx);

        /// <summary>
        /// Takes the same uint node index as the two getters above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void impulsePushNode(uint /* via::uint */ idx, vec3 trans);

        /// <summary>初期化されているか</summary>
        public extern bool /* via::bit */ Initialized { get; }

        /// <summary>射出力</summary>
        [System.Obsolete("new function getShootingPower")]
        public extern float /* via::F32 */ BulletPower { get; set; }

        /// <summary>射出力</summary>
        public extern float /* via::F32 */ ShootingPower { get; set; }

        /// <summary>可動域制限を有効にするか</summary>
        public extern bool /* via::bit */ EnabledAngleLimit { get; set; }

        /// <summary>コリジョンの有効 / 無効</summary>
        public extern bool /* via::bit */ EnabledCollision { get; set; }

        /// <summary>風ID</summary>
        public extern int WindID { get; set; }

        /// <summary>風方向</summary>
        public extern Quaternion /* via::Quaternion */ WindRotation { get; set; }

        /// <summary>制御ノードの数</summary>
        public extern uint /* via::uint */ NodeCount { get; }
    }
}
