/*
 * Exposes a capsule character collider whose state lives entirely outside managed code: every
 * method and property here is an InternalCall extern, so the class holds no fields and each get or
 * set is a call into the runtime. Commands such as warp, clearHistory and resetContactTypes act on
 * that state, while Ground, Wall and Ceiling are read-only contact flags. The nested ContactType
 * and State enums are fixed to Int32 so their values cross the boundary as plain 32-bit integers.
 * The Obsolete messages send callers of reset to warp, and users of UpdateFilterInfo to the
 * overwriteFilterInfo and restoreFilterInfo pair.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.physics {
    [NativeType]
    public class CharacterController : CollidableBase {
        /// <summary>
        /// None of these methods has a managed body; InternalCall means the runtime supplies the
        /// implementation, so results and any failure handling are decided there, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void clearHistory();
        /// <summary>
        /// overwriteFilterInfo takes the new FilterInfo while restoreFilterInfo takes no argument,
        /// so whatever restoreFilterInfo goes back to comes from state held on the other side of
        /// the call, not from the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void overwriteFilterInfo(FilterInfo value);
        /// <summary>
        /// Marked obsolete; its message points callers at warp, which takes the same empty argument
        /// list, so swapping the call needs no other change.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [Obsolete("CharacterController.reset()は廃止されました。CharacterController.warp()を使用してください。")] public extern void reset();
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void resetContactTypes();
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void restoreFilterInfo();
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void warp();
        /// <summary>
        /// 押し出し攻防をローカルで行う（デフォルトで有効）
        /// via.GameObjectを親に設定しておく必要がある
        /// </summary>
        public extern Boolean LocalMode {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// デバッグ表示
        /// </summary>
        public extern Boolean DrawCapsule {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// ループ回数
        /// </summary>
        public extern Int32 LoopCount {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// 位置を保証する（デフォルトで有効）
        /// </summary>
        public extern Boolean OverwritePosition {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The obsolete message names overwriteFilterInfo and restoreFilterInfo as the replacement
        /// for this flag; it also shares its name with State.UpdateFilterInfo, value 3.
        /// </summary>
        [Obsolete("overwriteFilterInfo(FilterInfo)とrestoreFilterInfo()を使用してください")] public extern Boolean UpdateFilterInfo {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// 現在の座標を取得する
        /// </summary>
        public extern vec3 Position {  [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// 親の座標を反映していない現在の座標を取得する
        /// </summary>
        public extern vec3 OriginalPosition {  [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// 座標オフセット
        /// </summary>
        public extern vec3 LocalOffsetPosition {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// カプセルの高さ
        /// </summary>
        public extern Single Height {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// カプセルの半径
        /// </summary>
        public extern Single Radius {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// 登る事ができるスロープの最大角度
        /// </summary>
        public extern Single SlopeLimit {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// 押し出し攻防で拡張するサイズ
        /// </summary>
        public extern Single VolumeGrowth {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// キャラが床に触れているとtrue
        /// </summary>
        public extern Boolean Ground {  [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// キャラが壁に触れているとtrue
        /// </summary>
        public extern Boolean Wall {  [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// キャラが天井に触れているとtrue
        /// </summary>
        public extern Boolean Ceiling {  [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Jump is read/write, unlike the read-only Ground, Wall and Ceiling contact flags, and its
        /// name matches State.Jump, value 2.
        /// </summary>
        public extern Boolean Jump {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// FilterInfo can also be assigned directly here, separately from the overwriteFilterInfo
        /// and restoreFilterInfo method pair.
        /// </summary>
        public extern FilterInfo FilterInfo {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// 接触状態
        /// </summary>
        [NativeType]
        public enum ContactType : Int32 {
            /// <summary>
            /// Values 0 to 2 follow the order of the Ground, Wall and Ceiling properties above.
            /// </summary>
            Ground = 0,
            Wall = 1,
            Ceiling = 2,
            /// <summary>
            /// Max, at 3, equals the number of real entries before it rather than naming a contact
            /// type.
            /// </summary>
            Max = 3,
        }
        /// <summary>
        /// ステータス
        /// </summary>
        [NativeType]
        public enum State : Int32 {
            /// <summary>
            /// FirstUpdate is 0; OverwritePosition, Jump and UpdateFilterInfo reuse the names of
            /// properties on this class.
            /// </summary>
            FirstUpdate = 0,
            OverwritePosition = 1,
            Jump = 2,
            UpdateFilterInfo = 3,
            /// <summary>
            /// Max, at 4, counts the four entries before it and is not itself a state.
            /// </summary>
            Max = 4,
        }
    }
}
