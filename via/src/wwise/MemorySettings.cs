/*
 * Holds memory, queue and thread-stack settings for the Wwise sound engine as properties backed
 * outside managed code, each read and written through an InternalCall accessor with no managed
 * validation. Sizes, counts and stack sizes are UInt32, so negative values cannot be expressed.
 * The stream buffer length and the two pool ratio thresholds are Single. Nothing in this class
 * clamps those thresholds to their 0.0 to 1.0 range or checks that the pool sizes fit together.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise {
    /// <summary>
    /// メモリ設定
    /// </summary>
    [NativeType]
    public class MemorySettings {
        /// <summary>
        /// メモリ粒度サイズ(アライメント)
        /// </summary>
        public extern UInt32 Granularity {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// ストリームバッファの推奨サイズ
        /// </summary>
        public extern Single TargetStreamBufferLength {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// ストリームキャッシュ使用
        /// </summary>
        public extern Boolean UseStreamCache {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// プレイリスト確保する領域の数(1要素10bytes, ストリームIO用のメモリ量に含まれる
        /// </summary>
        public extern UInt32 MaxNumPaths {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// A UInt32 count set beside MaxNumPaths; any upper bound on it is applied, if at all, on
        /// the native side.
        /// </summary>
        public extern UInt32 MaxNumTransitions {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// デフォルトメモリプールで確保済みのメモリの割合が指定値を超えるとアドボタメッセージを発行する
        /// (0.0f->なし, 1.0f->メモリ枯渇時）
        /// </summary>
        public extern Single DefaultPoolRatioThreshold {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// (エンジンデフォルトのメモリプールで確保済みのメモリの割合がこの値を超えるとアドボタメッセージを発行する
        /// (0.0f->なし, 1.0f->メモリ枯渇時）
        /// </summary>
        public extern Single LowerEnginePoolRatioThreshold {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The IO memory budget that the path table draws from. With MaxNumPaths at 100 and 10
        /// bytes per entry, 1000 bytes of this size go to paths, so raising MaxNumPaths leaves less
        /// for other stream IO.
        /// </summary>
        public extern UInt32 MemorySizeStreamManagerIO {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// デフォルトメモリプールサイズ
        /// </summary>
        public extern UInt32 MemorySizeDefaultPool {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// エンジンデフォルトメモリプールサイズ
        /// </summary>
        public extern UInt32 MemorySizeLowerEnginePool {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// モニタープールサイズ
        /// </summary>
        public extern UInt32 MemorySizeMonitorPool {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// モニターキューのプールサイズ
        /// </summary>
        public extern UInt32 MemorySizeMonitorQueuePool {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// コマンドキューサイズ
        /// </summary>
        public extern UInt32 CommandQueueSize {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// ストリームマネージャの処理用スレッドに割り当てるスタックサイズ
        /// </summary>
        public extern UInt32 StackSizeStreamManager {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// エンジンの処理用スレッドに割り当てるスタックサイズ
        /// </summary>
        public extern UInt32 StackSizeLowerEngine {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// バンクの処理用スレッドに割り当てるスタックサイズ
        /// </summary>
        public extern UInt32 StackSizeBankManager {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// モニターの処理用スレッドに割り当てるスタックサイズ
        /// </summary>
        public extern UInt32 StackSizeMonitor {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// 有効なデフォルト以外のメモリプールの最大数
        /// </summary>
        public extern UInt32 MaxNumMemoryPool {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
