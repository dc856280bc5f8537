/*
 * Internal attribute holding a framework name fixed at construction and a display name that stays
 * null until its setter is called.
 */
using System;

namespace System.Runtime.Versioning {
    class TargetFrameworkAttribute : Attribute {
        string mFrameworkName;
        string mFrameworkDisplayName;
        public string FrameworkName { get { return mFrameworkName; } }
        public string FrameworkDisplayName { get { return mFrameworkDisplayName; } set { mFrameworkDisplayName = value; } }
        public TargetFrameworkAttribute(string frameworkName) { mFrameworkName = frameworkName; }
    }
}
