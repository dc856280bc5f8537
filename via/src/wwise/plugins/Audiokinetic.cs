/*
 * A plug-in set that mixes Boolean switches with two nested set objects, BuiltIn and SoundSeed,
 * plus its own create call. All storage is native and reached through InternalCall accessors.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise.plugins {
    /// <summary>
    /// Audiokineticプラグインのセット
    /// </summary>
    [NativeType]
    public class Audiokinetic {
        /// <summary>
        /// 指定されたPlug-Insを登録する
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void create();
        /// <summary>
        /// ビルトイン
        /// </summary>
        public extern BuiltIn BuiltIn {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// コンボリューションリバーブ
        /// </summary>
        public extern Boolean ConvolutionReverb {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// サウンドSEED
        /// </summary>
        public extern SoundSeed SoundSeed {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// A Boolean like ConvolutionReverb, whereas BuiltIn and SoundSeed are nested objects with
        /// flags of their own.
        /// </summary>
        public extern Boolean WwiseMotion {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
