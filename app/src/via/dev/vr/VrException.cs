/*
 * Base for the VR exceptions that keeps its own message text in place of the one held by
 * ApplicationException. Subclasses pass a fixed base text and then set AdditionalMessage, which
 * appends detail to it.
 */
using System;
using via.attribute;

namespace via.dev.vr
{
	/// <summary>
	/// VR共通例外基底
	/// </summary>
	public abstract class VrException : ApplicationException, IVrException
	{
		private string _Message = "";

		// ============================================================
		// コンストラクタ
		// ============================================================

		public VrException()
		{}

		public VrException( string message ) {
			_Message = message;
		}

		public VrException( string baseMessage, string additionalMessage ) {
			_Message = baseMessage;
			AdditionalMessage = additionalMessage;
		}

		// ============================================================
		// 公開メソッド(オーバーライド)
		// ============================================================

		public sealed override string Message
		{
			get
			{
				return _Message;
			}
		}

		// ============================================================
		// 保護メソッド
		// ============================================================

		protected string AdditionalMessage
		{
			set
			{
				// Example: base "Camera" plus "no output" gives "Camera: no output"; with an empty
				// base, the value is used alone.
				if( string.IsNullOrEmpty( _Message ) ) {
					_Message = value;
				}else{
					_Message += string.Format( ": {0}", value );
				}
			}
		}
	}
}
