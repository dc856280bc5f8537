/*
 * Prefixes every trace, info, warning and error line with a bracketed group name and forwards it
 * to the engine debug output. Each level has four overloads: plain text, text tied to a
 * GameObject, and format-with-arguments versions of both. Only the message or format string gets
 * the prefix; the arguments pass through unchanged.
 */
using via.attribute;

namespace via.dev.vr.utility
{
    public class DebuggerOutput
    {
        /// <summary>
        /// Public field behind Group, so code outside the class can change the prefix even though
        /// the property setter is private.
        /// </summary>
        public string _Group = "";
        public string Group {
            get{ return _Group; }
            private set { _Group = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DebuggerOutput(string gorup)
        {
            // The group is set here and used by every later call through makeMessage.
            Group = gorup;
        }

        // **********************************
        // Trace
        // **********************************
        /// <summary>
        /// 文字列のみ
        /// </summary>
        public void traceLine(string message)
        {
            debug.traceLine(makeMessage(message));
        }
        /// <summary>
        /// GameObject次第
        /// </summary>
        public void traceLine(GameObject obj, string message)
        {
            // Passes obj along with the text, which gets the same prefix as in the plain overload.
            debug.traceLine(obj, makeMessage(message));
        }
        /// <summary>
        /// 可変引数・文字列のみ
        /// </summary>
        public void traceLine(string format, params object[] arg)
        {
            // The prefix is added to the format string before formatting, so the group text
            // becomes part of the format that is passed on with arg.
            debug.traceLine(makeMessage(format), arg);
        }
        /// <summary>
        /// 可変引数・GameObject次第
        /// </summary>
        public void traceLine(GameObject obj, string format, params object[] arg)
        {
            debug.traceLine(obj, makeMessage(format), arg);
        }
        // **********************************
        // Info
        // **********************************
        /// <summary>
        /// 文字列のみ
        /// </summary>
        public void infoLine(string message)
        {
            // Info lines follow the same four-overload pattern as trace, with the same prefix.
            debug.infoLine(makeMessage(message));
        }
        /// <summary>
        /// GameObject次第
        /// </summary>
        public void infoLine(GameObject obj, string message)
        {
            debug.infoLine(obj, makeMessage(message));
        }
        /// <summary>
        /// 可変引数・文字列のみ
        /// </summary>
        public void infoLine(string format, params object[] arg)
        {
            debug.infoLine(makeMessage(format), arg);
        }
        /// <summary>
        /// 可変引数・GameObject次第
        /// </summary>
        public void infoLine(GameObject obj, string format, params object[] arg)
        {
            debug.infoLine(obj, makeMessage(format), arg);
        }

        // **********************************
        // Warning
        // **********************************

        /// <summary>
        /// 文字列のみ
        /// </summary>
        public void warningLine(string message)
        {
            debug.warningLine(makeMessage(message));
        }
        /// <summary>
        /// GameObject次第
        /// </summary>
        public void warningLine(GameObject obj, string message)
        {
            debug.warningLine(obj, makeMessage(message));
        }
        /// <summary>
        /// 可変引数・文字列のみ
        /// </summary>
        public void warningLine(string format, params object[] arg)
        {
            debug.warningLine(makeMessage(format), arg);
        }
        /// <summary>
        /// 可変引数・GameObject次第
        /// </summary>
        public void warningLine(GameObject obj, string format, params object[] arg)
        {
            debug.warningLine(obj, makeMessage(format), arg);
        }

        // **********************************
        // Error
        // **********************************

        /// <summary>
        /// 文字列のみ
        /// </summary>
        public void errorLine(string message)
        {
            // Error lines use the same prefix as the other levels, so one group name labels all
            // four.
            debug.errorLine(makeMessage(message));
        }
        /// <summary>
        /// GameObject次第
        /// </summary>
        public void errorLine(GameObject obj, string message)
        {
            debug.errorLine(obj, makeMessage(message));
        }
        /// <summary>
        /// 可変引数・文字列のみ
        /// </summary>
        public void errorLine(string format, params object[] arg)
        {
            debug.errorLine(makeMessage(format), arg);
        }
        /// <summary>
        /// 可変引数・GameObject次第
        /// </summary>
        public void errorLine(GameObject obj, string format, params object[] arg)
        {
            debug.errorLine(obj, makeMessage(format), arg);
        }

        /// <summary>
        /// フォーマットを作る
        /// </summary>
        private string makeMessage(string message)
        {
            // Example: with group "Eye" and message "ready", this returns "[Eye] ready"; a null
            // message yields "[Eye] ".
            return string.Format("[{0}] {1}", Group, message);
        }
    }
}
