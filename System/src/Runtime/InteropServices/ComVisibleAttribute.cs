using System;

namespace System.Runtime.InteropServices {
    /// <summary>
    /// Describes the visbility of a public language element of a class library to COM clients.
    /// </summary>
    public sealed class ComVisibleAttribute : Attribute {

        internal bool _Val;

        public bool Value {
            get {
                return _Val;
            }
        }

        /// <summary>
        /// The flag is stored as given and exposed through Value.
        /// </summary>
        public ComVisibleAttribute(bool visibility) {
            _Val = visibility;
        }
    }
}
