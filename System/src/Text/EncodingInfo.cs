/*
 * Holds a fixed description of one text encoding: a code page number, a name and a display name,
 * all set once by an internal constructor. It can produce the matching Encoding by looking it up
 * by code page.
 */
namespace System.Text {
    using System;

        [Serializable]
        public sealed class EncodingInfo {
            
            private int mCodePage;
            private string mEncodingName;
            private string mDisplayName;
            
            public int CodePage {
                get {
                    return mCodePage;
                }
            }
            
            public string Name {
                get {
                    return mEncodingName;
                }
            }
        
            public string DisplayName {
                get {
                    return mDisplayName;
                }
            }

        internal EncodingInfo(int codePage, String name, string displayName)
        {
            mCodePage = codePage;
            mEncodingName = name;
            mDisplayName = displayName;
        }
                
                public Encoding GetEncoding() {
            return Encoding.GetEncoding(mCodePage);
        }

        // implement value based equality
        public override bool Equals(Object value)
        {
            // Equality looks only at CodePage, so two infos with different names but the same code
            // page are equal. Null or non-EncodingInfo values give false.
            EncodingInfo that = value as EncodingInfo;
            return (that != null) && (this.CodePage == that.CodePage);
        }
        
        public override int GetHashCode()
        {
            // Returns the code page itself, which keeps hashing consistent with Equals.
            return this.CodePage;
        }
    }
}
