/*
 * Gives script code static extern access to platform system state: locale and clock settings,
 * display safe area, overlay, background and screen saver status, SKU flag and application
 * parameters. A few InternalCall methods carry out actions such as hideSplashScreen. Callers check
 * hasInstance and can test Caps for a feature before reading its property. Many polled properties
 * have a delegate-typed property of a matching name that holds a handler for changes. The video
 * recorder and remote play members are marked Obsolete.
 */
#pragma warning disable 0109 
using System; 
using System.Reflection; 

namespace via
{
    /// <summary>
    /// システムサービス
    /// </summary>
    [via.attribute.NativeType]
    public static class SystemService
    {
        /// <summary>
        /// Extern getter-only property, so each read is a runtime call and nothing can be assigned.
        /// </summary>
        public extern static System.Type TypeInfo
        {
            get;   
        }

        /// <summary>
        ///     Service が存在するか調べる
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool hasInstance();

        /// <summary>
        ///     アプリケーションパラメータを取得する
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern int getApplicationParameter( via.SystemServiceAppParamIndex index);

        /// <summary>
        /// スプラッシュ画面を画面から消す
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void hideSplashScreen();

        /// <summary>
        ///     動画記録を開始する
        /// </summary>
        [System.Obsolete("削除予定です。via.hid.ShareServiceを使用してください。"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool startVideoRecording( System.String name, int rec_time, bool rec_past);

        /// <summary>
        ///     動画記録を開始する
        /// </summary>
        [System.Obsolete("削除予定です。via.hid.ShareServiceを使用してください。"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool startVideoRecording( System.String name, int rec_time);

        /// <summary>
        ///     動画記録を終了する
        ///     便利ショットの動画ならシェアに出す
        /// </summary>
        [System.Obsolete("削除予定です。via.hid.ShareServiceを使用してください。"), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool stopVideoRecording();

        /// <summary>
        ///     スレッドチェック
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void threadExecutionRequired();


        /// <summary>
        /// Returns all supported features as one SystemServiceCaps bit set. For example, a value of
        /// 524289 is Country 524288 plus Language 1, so (Caps &amp; SystemServiceCaps.Country) != 0
        /// and the Language test both pass, while the DateFormat (2) test fails.
        /// </summary>
        public extern static via.SystemServiceCaps Caps 
        { 
            get; 
            
        }
        /// <summary>
        ///     システム設定の言語を取得する
        /// </summary>
        public extern static via.Language Language 
        { 
            get; 
            
        }
        /// <summary>
        ///     システム設定の国を取得する
        /// </summary>
        public extern static via.Country Country 
        { 
            get; 
            
        }
        /// <summary>
        ///     システム設定の日付形式を取得する
        /// </summary>
        public extern static via.DateFormat DateFormat 
        { 
            get; 
            
        }
        /// <summary>
        ///     システム設定の時刻形式を取得する
        /// </summary>
        public extern static via.TimeFormat TimeFormat 
        { 
            get; 
            
        }
        /// <summary>
        ///     システム設定のタイムゾーンを取得する
        /// </summary>
        public extern static int TimeZoneOffset 
        { 
            get; 
            
        }
        /// <summary>
        ///     システム設定の夏時間状態を取得する
        /// </summary>
        public extern static bool SummerTime 
        { 
            // A bool, not the three-state SystemServiceSummerTimeStatus enum, so an unknown summer
            // time state cannot be told apart from false here.
            get; 
            
        }
        /// <summary>
        ///     表示画面の安全領域の比率を取得する
        /// </summary>
        public extern static float DisplaySafeAreaRatio 
        { 
            get; 
            
        }
        /// <summary>
        ///     ネイティブUIオーバーレイ状態を取得する
        /// </summary>
        public extern static via.SystemServiceNativeUiOverlaidStatus SystemUiOverlaidStatus 
        { 
            // Polled form of the overlay state. SystemUiOverlaid and SystemUiReleased further down
            // hold handlers for the same two transitions.
            get; 
            
        }
        /// <summary>
        ///     バックグラウンド状態かどうかを調べます。
        /// </summary>
        public extern static bool BackgroundExecution 
        { 
            // Polled form of background state. BackgroundExecutionEntered and
            // BackgroundExecutionReturned hold the matching handlers.
            get; 
            
        }
        /// <summary>
        ///     スクリーンセーバーを無効化する
        /// </summary>
        public extern static bool ScreenSaverActive 
        { 
            get; 
            // Has both get and set. ScreenSaverRunning below is the read-only companion, and
            // ScreenSaverStarted and ScreenSaverCanceled hold the handlers.
            set; 
        }
        /// <summary>
        ///     スクリーンセーバが動作しているかを返す
        /// </summary>
        public extern static bool ScreenSaverRunning 
        { 
            get; 
            
        }
        /// <summary>
        ///     ディスプレイの自動電源オフを不許可にするかを返す
        ///     ゲーム中はtrueです
        /// </summary>
        public extern static bool MonitorPowerAutoOffActive 
        { 
            get; 
            set; 
        }
        /// <summary>
        /// SKUのフラグを取得し返す
        ///これは、現在よりN-1のデータが返される場合があり、
        ///今現在試用版かどうかを正しい値として期待はできない
        /// via::SystemServiceSkuFlag に記載されている値が返る
        /// </summary>
        public extern static via.SystemServiceSkuFlag SkuFlag 
        { 
            // Compare against SystemServiceSkuFlag with ==. Unknown is 65535, so a zero or default
            // value reads as Default, not Unknown.
            get; 
            
        }
        /// <summary>
        ///     ビデオレコーダーのステータスを取得する
        /// </summary>
        [System.Obsolete("削除予定です。via.hid.ShareServiceを使用してください。")]
        public extern static via.SystemServiceVideoRecorderStatus VideoRecorderStatus 
        { 
            // The members marked Obsolete still compile, but each use raises a compiler warning
            // because the attribute carries a message and no error flag. The message names the
            // class to use instead.
            get; 
            
        }
        /// <summary>
        ///     ユーザーインデックスを取得する
        /// </summary>
        [System.Obsolete("削除予定です。via.hid.ShareServiceを使用してください。")]
        public extern static via.UserIndex VideoRecorderUserIndex 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     ビデオレコーダースタジオが有効かどうか
        /// </summary>
        [System.Obsolete("削除予定です。via.hid.ShareServiceを使用してください。")]
        public extern static bool VideoRecorderEnable 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     リモートプレイ利用可能設定
        /// </summary>
        [System.Obsolete("削除予定です。via.hid.RemotePlayを使用してください。")]
        public extern static bool RemotePlayAvailability 
        { 
            get; 
            set; 
        }
        
        /// <summary>
        ///     ネイティブUIがオーバーレイされた。
        /// </summary>
        public extern static void___ SystemUiOverlaid 
        { 
            // Like the notifications in ShareService, these are get/set properties of a delegate
            // type, so ApplicationSuspended += handler is a read, a combine and a write through
            // the extern accessors, while = passes one delegate to the setter.
            get; 
            set; 
        }
        /// <summary>
        ///     ネイティブUIのオーバーレイが解除された。
        /// </summary>
        public extern static void___ SystemUiReleased 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     バックグラウンド状態に入った
        /// </summary>
        public extern static void___ BackgroundExecutionEntered 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     バックグラウンド状態から復帰した
        /// </summary>
        public extern static void___ BackgroundExecutionReturned 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     アプリケーションが中断した
        /// </summary>
        public extern static void___ ApplicationSuspended 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     アプリケーションが再開した
        /// </summary>
        public extern static void___ ApplicationResumed 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     スクリーンセーバーが動作した
        /// </summary>
        public extern static void___ ScreenSaverStarted 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     スクリーンセーバーが解除された
        /// </summary>
        public extern static void___ ScreenSaverCanceled 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     システム設定の言語が変更された
        /// </summary>
        public extern static void___ LanguageChanged 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     システム設定の国が変更された
        /// </summary>
        public extern static void___ CountryChanged 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     システム設定の日付形式が変更された
        /// </summary>
        public extern static void___ DateFormatChanged 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     システム設定の時刻形式が変更された
        /// </summary>
        public extern static void___ TimeFormatChanged 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     システム設定のタイムゾーンが変更された
        /// </summary>
        public extern static void___ TimeZoneOffsetChanged 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     システム設定の夏時間状態が変更された
        /// </summary>
        public extern static void___ SummerTimeChanged 
        { 
            get; 
            set; 
        }
        /// <summary>
        ///     アプリケーションパラメータが変更された
        /// </summary>
        public extern static void__via_SystemServiceAppParamIndex_ AppParamChanged 
        { 
            // Its delegate type name carries SystemServiceAppParamIndex, the same index type that
            // getApplicationParameter takes.
            get; 
            set; 
        }
        /// <summary>
        ///     今現在のフラグを取得する。
        ///体験版かどうか検知できる
        /// </summary>
        public extern static void___ SkuFlagChanged 
        { 
            get; 
            set; 
        }
        /// <summary> VRの位置リセットの部分でなにかしたい場合に使用する </summary>
        public extern static void___ VrPositionReset 
        { 
            get; 
            set; 
        }
        /// <summary> Developer Tool の Sharing オペレーションをトリガーに HMD を外した場合にイベントが発火します。v1.54 では未対応 </summary>
        public extern static void___ ShareMenuOpened 
        { 
            get; 
            set; 
        }
        /// <summary> ゲームがアクティブに変化したときのイベント </summary>
        public extern static void___ ApplicationActivated 
        { 
            // SystemServiceCaps has matching ApplicationActivate and ApplicationDeactivate flags
            // that can be tested on Caps.
            get; 
            set; 
        }
        /// <summary> ゲームが非アクティブに変化したときのイベント </summary>
        public extern static void___ ApplicationDeactivated 
        { 
            get; 
            set; 
        }
 
    } // class SystemService
} // namespace via
