using System;

namespace System.Runtime.InteropServices {
    /// <summary>
    /// Supplies an explicit GUID for a type.
    /// </summary>
    public sealed class GuidAttribute : Attribute {

        internal string _Val;

        public string Value {
            get {
                return _Val;
            }
        }

        /// <summary>
        /// The text is stored without any check of its format.
        /// </summary>
        public GuidAttribute(string guid) {
            _Val = guid;
        }
    }
}
