/*
 * Gives the VR code a family of exceptions whose message is kept in its own field instead of in
 * the base exception's. Message returns that field, and the protected AdditionalMessage setter
 * appends detail to it. Each subclass supplies a fixed base text through its parameterless
 * constructor, and its one-argument constructor chains to that and appends the caller's detail.
 */
using System;

namespace app.vr
{
    /// 
    /// <summary> VR例外 </summary>
    /// 
    public abstract class VrException : ApplicationException, IVrException
    {
        private string _Message = "";

        public sealed override string Message { get { return _Message; } }

        /// <summary>
        /// Write-only. An empty message takes the value as it is; otherwise ": value" is appended.
        /// For example, "A" followed by "B" yields "A: B", and a further "C" gives "A: B: C".
        /// </summary>
        protected string AdditionalMessage
        {
            set
            {
                if (string.IsNullOrEmpty(_Message))
                {
                    _Message = value;
                }
                else
                {
                    _Message += string.Format(": {0}", value);
                }
            }
        }
        public VrException()
        { }
        /// <summary>
        /// base() is parameterless, so the ApplicationException message stays at its default; the
        /// sealed Message override reports _Message instead.
        /// </summary>
        public VrException(string message)
            : base()
        {
            _Message = message;
        }
        public VrException(string baseMessage, string additionalMessage)
        {
            _Message = baseMessage;
            AdditionalMessage = additionalMessage;
        }
    }

    /// <summary> シングルトンサービスの2重作成例外</summary>
    public class VrSingletonServiceDuplicationException : VrException
    {
        public VrSingletonServiceDuplicationException()
            : base("SingletonService重複例外")
        { }
        /// <summary>
        /// Chaining to this() sets the fixed base text first, so the detail is appended after it
        /// with a colon separator.
        /// </summary>
        public VrSingletonServiceDuplicationException(string additionalMessage)
            : this()
        {
            AdditionalMessage = additionalMessage;
        }
    }

    /// <summary> シングルトンビヘイビアの2重作成例外</summary>
    public class VrSingletonBehaviorDuplicationException : VrException
    {
        public VrSingletonBehaviorDuplicationException()
            : base("SingletonBehavior重複例外")
        { }
        public VrSingletonBehaviorDuplicationException(string additionalMessage)
            : this()
        {
            AdditionalMessage = additionalMessage;
        }
    }

    /// <summary> 無効なGameObjectが指定された</summary>
    public class VrInvalidGameObjectException : VrException
    {
        public VrInvalidGameObjectException()
            : base("無効GameObject例外")
        { }
        public VrInvalidGameObjectException(string additionalMessage)
            : this()
        {
            AdditionalMessage = additionalMessage;
        }
    }


    /// <summary> カメラサービス例外</summary>
    public class VrCamreraServiceException : VrServiceException
    {
        public VrCamreraServiceException()
            : base("カメラサービス例外")
        { }
        public VrCamreraServiceException(string additionalMessage)
            : this()
        {
            AdditionalMessage = additionalMessage;
        }
    }

    /// <summary> カメラ設定例外</summary>
    public class VrCamreraSettingsException : VrBehaviorException
    {
        public VrCamreraSettingsException()
            : base("カメラ設定例外")
        { }
        public VrCamreraSettingsException(string additionalMessage)
            : this()
        {
            AdditionalMessage = additionalMessage;
        }
    }
}
