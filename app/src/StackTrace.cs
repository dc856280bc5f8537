/*
 * Exposes the current call stack as raw text, as a list of lines, or as a substring test. Each is
 * read fresh from Environment.StackTrace on every access.
 */
using System.Collections.Generic;

namespace app
{
    public static class StackTrace
    {
        public static string RawFormat  { get { return getStackTraceRaw(); } }
        /// <summary>
        /// Splitting on both '\r' and '\n' leaves an empty entry between each CRLF pair.
        /// </summary>
        public static List<string> ListFormat { get { return new List<string>(getStackTraceRaw().Split(_ListFormatSplitter)); } }

        public static bool checkSymbolContains(string symbol, bool ignoreCase)
        {
            if (ignoreCase)
            {
                // For the case-insensitive match, both sides are upper-cased before the search.
                return RawFormat.ToUpper().Contains(symbol.ToUpper());
            }
            else
            {
                return checkSymbolContains(symbol);
            }
        }

        public static bool checkSymbolContains(string symbol)
        {
            return RawFormat.Contains(symbol);
        }

        private static string getStackTraceRaw()
        {
            return System.Environment.StackTrace;
        }

        static char[] _ListFormatSplitter = new char[] { '\r', '\n' };
    }
}
