/*
 * Exposes the runtime's share features (screenshots, video recording, game live streaming and
 * SharePlay) through one static class. Every member is extern or an InternalCall, so each getter,
 * setter and method body lives outside managed code. A caller checks hasInstance first, then asks
 * whether a feature is available with isCapsEnable or Caps, switches it with the matching Enable
 * property and reads its state properties. A recording runs from startVideoRecording or
 * startVideoRecordingDetails until one of the stopVideoRecording overloads ends it. The
 * delegate-typed Changed, Started and Stopped properties hold the handlers for state changes.
 */
#pragma warning disable 0109 
using System; 
using System.Reflection; 

namespace via
{
    /// <summary>
    ///     共有サービス
    /// </summary>
    [via.attribute.NativeType]
    public static class ShareService
    {
        /// <summary>
        /// Getter-only extern property with no backing field, so it cannot be assigned and each
        /// read is a call into the runtime-supplied getter.
        /// </summary>
        public extern static System.Type TypeInfo
        {
            get;   
        }

        /// <summary>
        ///     機能フラグを取得する。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool isCapsEnable(via.ShareServiceCaps caps);

        /// <summary>
        ///     serviceが有効か調べる
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool hasInstance();


        /// <summary>
        /// Returns every supported feature as one ShareServiceCaps bit set. For example, (Caps
        /// &amp; ShareServiceCaps.VideoRecording) != 0 is true for a value of 33, which is
        /// ScreenShot 1 plus VideoRecording 32. isCapsEnable takes a single flag instead of
        /// returning the whole set.
        /// </summary>
        public extern static via.ShareServiceCaps Caps 
        { 
            get; 
            
        }
        /// <summary>
        ///     スクリーンショット機能の有効状態を取得する。
        /// </summary>
        public extern static bool ScreenShotEnable 
        { 
            get; 
            // Unlike the read-only state properties, the Enable switches have setters. Each one
            // has a Changed property further down that holds the handler for that switch.
            set; 
        }
        /// <summary>
        ///     動画記録機能の有効状態を取得する。
        /// </summary>
        public extern static bool VideoRecordingEnable 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     動画記録の状態を取得する。
        /// </summary>
        public extern static via.VideoRecordingStatus VideoRecordingStatus 
        { 
            // Read-only enum that can also report Paused, Ready and the negative Disable and
            // NotSupported states, which the bool VideoRecordingRunning below cannot tell apart.
            get; 
            
        }
        /// <summary>
        ///     動画記録が実行中であるかどうかを調べる。
        /// </summary>
        public extern static bool VideoRecordingRunning 
        { 
            get; 
            
        }
        /// <summary>
        ///     記録時間の最大を取得する。
        /// </summary>
        public extern static int VideoRecordingMaxTime 
        { 
            // The recording time limits have getters only, so a caller can read both before
            // passing a time to a start method but cannot change them here.
            get; 
            
        }
        /// <summary>
        ///     確保する記録時間の最小を取得する。
        /// </summary>
        public extern static int VideoRecordingMinTime 
        { 
            get; 
            
        }
        /// <summary>
        ///     動画記録機能が録画開始時に内部処理として使用するメモリの確保先のタイプ
        ///     録画処理実行中の変更はできません。
        /// </summary>
        public extern static via.memory.AllocatorType VideoRecordingAllocatorType 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     動画記録スレッドの優先度を取得する。
        /// </summary>
        public extern static via.os.ThreadPriority VideoRecordingThreadPriority 
        { 
            get; 
            // Settable like the allocator type, and no managed code checks the value, so any
            // via.os.ThreadPriority goes straight to the runtime setter.
            set; 
        }
        /// <summary>
        ///     ユーザーインデックスを取得する。
        /// </summary>
        public extern static via.UserIndex VideoRecordingUserIndex 
        { 
            get; 
            // Any via.UserIndex member, including special values such as Invalid or System, passes
            // to the runtime setter unchecked.
            set; 
        }
        /// <summary>
        ///     ゲームライブストリーミング機能の状態を取得する。
        /// </summary>
        public extern static bool GameLiveStreamingEnable 
        { 
            // Streaming has two independent switches, this one and
            // GameLiveStreamingStatusWatchingEnable, and each has its own Changed property.
            // SharePlay follows the same pattern with SharePlayStatusWatchingEnable.
            get; 
            set; 
        }
        /// <summary>
        ///     ゲームライブストリーミング状態監視機能の状態を取得する。
        /// </summary>
        public extern static bool GameLiveStreamingStatusWatchingEnable 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     ゲームライブストリーミングの状態を取得する。
        /// </summary>
        public extern static via.GameLiveStreamingStatus GameLiveStreamingStatus 
        { 
            get; 
            
        }
        /// <summary>
        ///     SharePlayレベルを取得する。
        /// </summary>
        public extern static via.SharePlayLevel SharePlayLevel 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     SharePlay状態監視機能の状態を取得する。
        /// </summary>
        public extern static bool SharePlayStatusWatchingEnable 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     SharePlayの接続状態を取得する。
        /// </summary>
        public extern static via.SharePlayConnectionStatus SharePlayConnectionStatus 
        { 
            get; 
            
        }
        /// <summary>
        ///     SharePlayのコントローラーモードを取得する。
        /// </summary>
        public extern static via.SharePlayControllerMode SharePlayControllerMode 
        { 
            get; 
            
        }
        /// <summary>
        ///     通話相手のユーザーインデックスを取得する。
        /// </summary>
        public extern static via.UserIndex SharePlayHostUserIndex 
        { 
            // Host and visitor indexes are separate read-only via.UserIndex values with no Changed
            // property of their own.
            get; 
            
        }
        /// <summary>
        ///     自分（VISITOR）のユーザーインデックスを取得する。
        /// </summary>
        public extern static via.UserIndex SharePlayVisitorUserIndex 
        { 
            get; 
            
        }
        
        /// <summary>
        /// Notifications are get/set properties of a delegate type rather than C# events, so
        /// outside code can read and replace the stored delegate. Writing ScreenShotEnableChanged
        /// += handler compiles to a get, a delegate combine and a set through the extern accessors,
        /// while plain = hands the setter a single delegate.
        /// </summary>
        public extern static void__bool_ ScreenShotEnableChanged 
        { 
            get; 
            set; 
        }
        public extern static void__bool_ VideoRecordingEnableChanged 
        { 
            get; 
            set; 
        }
        public extern static void__via_VideoRecordingStatus_ VideoRecordingStatusChanged 
        { 
            get; 
            set; 
        }
        /// <summary>
        /// Recording start and stop have handlers of their own, separate from
        /// VideoRecordingStatusChanged, and both use the void___ delegate type.
        /// </summary>
        public extern static void___ VideoRecordingStarted 
        { 
            get; 
            set; 
        }
        public extern static void___ VideoRecordingStopped 
        { 
            get; 
            set; 
        }
        public extern static void__bool_ GameLiveStreamingEnableChanged 
        { 
            get; 
            set; 
        }
        public extern static void__bool_ GameLiveStreamingStatusWatchingEnableChanged 
        { 
            get; 
            set; 
        }
        public extern static void__via_GameLiveStreamingStatus_ GameLiveStreamingStatusChanged 
        { 
            get; 
            set; 
        }
        public extern static void__via_SharePlayLevel_ SharePlayLevelChanged 
        { 
            get; 
            set; 
        }
        public extern static void__bool_ SharePlayStatusWatchingEnableChanged 
        { 
            get; 
            set; 
        }
        public extern static void__via_SharePlayConnectionStatus_ SharePlayConnectionStatusChanged 
        { 
            get; 
            set; 
        }
        public extern static void__via_SharePlayControllerMode_ SharePlayControllerModeChanged 
        { 
            get; 
            set; 
        }
        
        /// <summary>
        ///     スクリーンショットオーバーレイ画像に設定できる画像を変更する。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool setScreenShotOverlayImage( via.ScreenShotOverlayImageIndex imageIndex, via.ScreenShotOverlayImageOrigin origin, int marginX, int marginY);

        /// <summary>
        ///     スクリーンショットオーバーレイ画像に設定できる画像を変更する。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool setScreenShotOverlayImage( via.ScreenShotOverlayImageIndex imageIndex);

        /// <summary>
        ///     動画記録を開始する。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool startVideoRecording( System.String path, int time);

        /// <summary>
        ///     動画記録を開始する。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool startVideoRecordingDetails( System.String path, System.String comment, int time, bool useRingBuffer, bool recPast);

        /// <summary>
        ///     動画記録を終了する。便利ショットの動画ならシェアに出す。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool stopVideoRecording();

        /// <summary>
        ///     動画記録を終了する。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool stopVideoRecording( via.VideoRecordingStopOption option);
 
    } // class ShareService
} // namespace via
