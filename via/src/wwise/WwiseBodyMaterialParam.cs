/*
 * Wraps state for a physics body keyed by BodyId, with the calls update, trigger and finished and
 * the read-only values Material and MaterialId. Every member is an InternalCall extern, so no
 * state is kept in managed fields.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise {
    /// <summary>
    /// 物理フレームワーク用コンポーネント
    /// </summary>
    [NativeType]
    public class WwiseBodyMaterialParam {
        /// <summary>
        /// 終了判定
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern Boolean finished();
        /// <summary>
        /// 衝突が接触した際に呼ばれる関数
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void trigger(vec3 from, vec3 to);
        /// <summary>
        /// 最新の接触情報を取得する
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void update();
        /// <summary>
        /// A read/write UInt32 key with no managed check.
        /// </summary>
        public extern UInt32 BodyId {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// 更新
        /// </summary>
        public extern Boolean Update {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Material and MaterialId are getter-only, so their values come from native state and
        /// cannot be assigned from managed code.
        /// </summary>
        public extern String Material { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern UInt32 MaterialId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
