/*
 * Holds state for a joint-based sound material. Each name property is paired with a UInt32 hash
 * property: IdName with IdHash, JointAName with JointAHash, JointBName with JointBHash, and
 * JointName with JointHash. Every member is an InternalCall extern. setGameObject passes a
 * GameObject in, trigger and update act on native state, and Material and MaterialId are
 * read-only.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise {
    /// <summary>
    /// 物理フレームワーク用コンポーネント
    /// </summary>
    [NativeType]
    public class WwiseJointMaterialParam {
        /// <summary>
        /// There is no matching getter, so the GameObject passed in cannot be read back through
        /// this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setGameObject(GameObject ptr);
        /// <summary>
        /// 衝突が接触した際に呼ばれる関数
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void trigger();
        /// <summary>
        /// 最新の接触情報を取得する
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void update();
        public extern String IdName {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Each name has a separately settable hash, and nothing in this class recomputes one from
        /// the other, so setting a name leaves its hash property untouched on the managed side.
        /// </summary>
        public extern UInt32 IdHash {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern String JointAName {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern UInt32 JointAHash {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern String JointBName {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern UInt32 JointBHash {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Length and Down are plain read/write values with no managed checks.
        /// </summary>
        public extern Single Length {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean Down {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern String JointName {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern UInt32 JointHash {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Material and MaterialId are getter-only, as in WwiseBodyMaterialParam.
        /// </summary>
        public extern String Material { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern UInt32 MaterialId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
