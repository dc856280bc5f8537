using via.attribute;

namespace via.dev.vr
{
    /// <summary>
    /// VR共通ビヘイビア基底
    /// </summary>
    public abstract class VrBehaviorBase : Behavior, IVrObject
    {
        // ============================================================
        // 可変長デバッグ出力
        // ============================================================

        /// <summary>
        /// トレースライン
        /// </summary>
        protected void traceLine( string message ) { }    

        /// <summary>
        /// トレースライン
        /// </summary>
        protected void traceLine( string format, params object[] arg ) { }

        /// <summary>
        /// Infoライン
        /// </summary>
        protected void infoLine( string message ) { }        

        /// <summary>
        /// Infoライン
        /// </summary>
        protected void infoLine( string format, params object[] arg ) { }

        /// <summary>
        /// 警告ライン
        /// </summary>
        protected void warningLine( string message ) { }        

        /// <summary>
        /// 警告ライン
        /// </summary>
        protected void warningLine( string format, params object[] arg ) { }

        /// <summary>
        /// エラーライン
        /// </summary>
        protected void errorLine( string message ) { }        

        /// <summary>
        /// エラーライン
        /// </summary>
        protected void errorLine( string format, params object[] arg ) { }
    }
}
