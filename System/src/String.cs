/*
 * Declares the core string type as a sealed partial class whose construction, length, character
 * access, comparison, searching, editing, casing, trimming, hashing and equality are runtime calls
 * marked InternalCall. The managed bodies here are thin layers over those entry points. The object
 * and array Concat overloads turn each argument into text with ToString and then feed the results
 * into the string-typed Concat. The fixed-arity Format overloads pack their arguments into an
 * array and forward it. The IConvertible members hand this string to the matching Convert method.
 * Provider arguments taken by ToString and Format are not passed on, so their output does not vary
 * by provider.
 */
namespace System {
    public sealed partial class String : IComparable, ICloneable, IConvertible {
        /// <summary>
        /// Static readonly rather than const, so each use reads the stored reference at run time
        /// instead of having a literal embedded at compile time.
        /// </summary>
        public static readonly string Empty = "";
        
        /// <summary>
        /// Like every InternalCall member in this class, this constructor has no managed body; the
        /// runtime builds the string from the whole char array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern String(char[] value);
        
        /// <summary>
        /// Runtime constructor taking a character and a count; its signature differs from the array
        /// forms, so overload resolution never confuses them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern String(char c, int count);
        
        /// <summary>
        /// Runtime constructor that builds the string from only the range of value given by
        /// startIndex and length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern String(char[] value, int startIndex, int length);

        /// <summary>
        /// The property is extern, and InternalCall sits on its getter because the accessor is the
        /// method the runtime binds. With no setter, the length cannot be changed through this
        /// surface.
        /// </summary>
        public extern int Length {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only indexer that forwards to get_Chars, so both index checking and the character
        /// fetch happen inside the runtime call. Without a set accessor, s[i] = c does not compile.
        /// </summary>
        public char this[int index] {
            get {
                return get_Chars(index);
            }
        }
        
        /// <summary>
        /// Public method behind the indexer above; callers may use either form and reach the same
        /// runtime call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern char get_Chars(int index);

        /// <summary>
        /// Returns object, as ICloneable requires; whether the result is this instance or a new one
        /// is decided by the runtime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern object Clone();

        /// <summary>
        /// Compare overloads differ in two ways: whole strings versus a range, and how case is
        /// chosen. Case is chosen by no flag, a bool, or a StringComparison value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern int Compare(string strA, string strB);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern int Compare(string strA, string strB, bool ignoreCase);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern int Compare(string strA, string strB, StringComparison ignoreCase);

        /// <summary>
        /// Range form: length characters starting at indexA in strA are compared against length
        /// characters starting at indexB in strB.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern int Compare(string strA, int indexA, string strB, int indexB, int length);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern int Compare(string strA, int indexA, string strB, int indexB, int length,
            bool ignoreCase);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern int Compare(string strA, int indexA, string strB, int indexB, int length,
            StringComparison ignoreCase);

        /// <summary>
        /// Ordinal comparison as a separate static entry point, in whole-string and range forms,
        /// with no case or comparison-type option.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern int CompareOrdinal(string strA, string strB);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern int CompareOrdinal(string strA, int indexA, string strB, int indexB, int length);

        /// <summary>
        /// The object overload satisfies IComparable; the string overload lets typed callers avoid
        /// boxing or casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int CompareTo(object value);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int CompareTo(string value);

        /// <summary>
        /// Returns a.ToString() directly. Because ToString is called on a without a check, a null
        /// argument throws NullReferenceException.
        /// </summary>
        public static string Concat(Object a) {
            return a.ToString();
        }
        
        /// <summary>
        /// Folds the array left to right through the two-string Concat. For {"a","b","c"}, result
        /// starts as "a", becomes Concat("a","b") = "ab", then "abc". A one-element array returns
        /// that element itself. An empty array throws IndexOutOfRangeException at a[0], and a null
        /// array throws NullReferenceException.
        /// </summary>
        public static string Concat(string[] a) {
            string result = a[0];
            // Starts at 1 because element 0 already seeded result; starting at 0 would duplicate
            // the first element.
            for(int i = 1; i < a.Length; i++) {
                result = Concat(result, a[i]);
            }
            return result;
        }
        /// <summary>
        /// Uses the same fold as the string[] overload, but each element goes through ToString
        /// first, so a null element throws NullReferenceException. With objects whose ToString
        /// gives "x", "y" and "z", result runs "x", "xy", "xyz". An empty array throws at a[0].
        /// </summary>
        public static string Concat(object[] a) {
            // The first element is converted here because the loop only handles elements from
            // index 1 onward.
            string result = a[0].ToString();
            for(int i = 1; i < a.Length; i++) {
                // The arguments are both strings, so this binds to the two-string runtime Concat
                // and not back to an object overload.
                result = Concat(result, a[i].ToString());
            }
            return result;
        }

        /// <summary>
        /// Converts each argument with ToString, left to right, and passes the texts to the
        /// two-string overload. String arguments are a better match than Object, so this does not
        /// recurse. A null argument throws before any concatenation.
        /// </summary>
        public static string Concat(Object a, Object b) {
            return Concat(a.ToString(), b.ToString());
        }
        
        /// <summary>
        /// Three-argument form of the same pattern; it binds to the three-string runtime Concat.
        /// </summary>
        public static string Concat(Object a, Object b, Object c) {
            return Concat(a.ToString(), b.ToString(), c.ToString());
        }
        
        /// <summary>
        /// Four-argument form; the four converted texts go to the four-string runtime Concat in
        /// argument order.
        /// </summary>
        public static string Concat(Object a, Object b, Object c, Object d) {
            return Concat(a.ToString(), b.ToString(), c.ToString(), d.ToString());
        }

        /// <summary>
        /// Runtime primitive that every fold and object overload above ends in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern string Concat(string a, string b);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern string Concat(string a, string b, string c);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern string Concat(string a, string b, string c, string d);

        /// <summary>
        /// Substring test done by the runtime; it has an instance form only, so it must be called
        /// on a non-null string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool Contains(string value);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern string Copy(string str);

        /// <summary>
        /// Copies characters out into a caller-supplied array. The arguments give the source start,
        /// the destination array and its start, and the count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void CopyTo(int sourceIndex, char[] destination, int destinationIndex, int count);

        /// <summary>
        /// Suffix tests: a default form and one taking a StringComparison.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool EndsWith(string value);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool EndsWith(string value, StringComparison type);

        /// <summary>
        /// There are five Equals forms: the object override, an instance string form, a static
        /// two-string form, and instance and static forms taking a StringComparison. The override
        /// is what callers typed as Object reach.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern bool Equals(object obj);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool Equals(string value);

        /// <summary>
        /// The static forms take both strings as arguments, so neither side has to be non-null for
        /// the call itself to be made.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool Equals(string a, string b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool Equals(string value, StringComparison comparisonType);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool Equals(string a, string b, StringComparison comparisonType);

        /// <summary>
        /// There are nine IndexOf overloads. They vary by char or string target, an optional
        /// startIndex, and an optional count that limits how far the search runs. Only the
        /// string-target forms accept a StringComparison.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int IndexOf(char value);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int IndexOf(string value);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int IndexOf(string value, StringComparison type);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int IndexOf(char value, int startIndex);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int IndexOf(string value, int startIndex);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int IndexOf(string value, int startIndex, StringComparison type);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int IndexOf(char value, int startIndex, int count);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int IndexOf(string value, int startIndex, int count);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int IndexOf(string value, int startIndex, int count, StringComparison type);
        /// <summary>
        /// Three IndexOfAny forms search for any character in anyOf: over the whole string, from
        /// startIndex, or over count characters from startIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int IndexOfAny(char[] anyOf);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int IndexOfAny(char[] anyOf, int startIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int IndexOfAny(char[] anyOf, int startIndex, int count);
        /// <summary>
        /// Returns a string with value placed at startIndex; the position check is done by the
        /// runtime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string Insert(int startIndex, string value);
        
        /// <summary>
        /// Intern and IsIntern are static runtime calls that take the string to look up as their
        /// argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern string Intern(string str);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern string IsIntern(string str);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool IsNormalized();
        
        /// <summary>
        /// Declared static so it can be called with a null reference, which an instance method
        /// could not be.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool IsNullOrEmpty(string value);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool IsNullOrWhiteSpace(string value);
        /// <summary>
        /// Joins value with separator, either over the whole array or over count elements starting
        /// at startIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern string Join(string separator, string[] value);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern string Join(string separator, string[] value, int startIndex, int count);
        
        /// <summary>
        /// There are nine LastIndexOf overloads, mirroring the IndexOf set: char or string target,
        /// optional startIndex and count, and StringComparison for string targets only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int LastIndexOf(char value);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int LastIndexOf(string value);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int LastIndexOf(string value, StringComparison type);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int LastIndexOf(char value, int startIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int LastIndexOf(string value, int startIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int LastIndexOf(string value, int startIndex, StringComparison type);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int LastIndexOf(char value, int startIndex, int count);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int LastIndexOf(string value, int startIndex, int count);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int LastIndexOf(string value, int startIndex, int count, StringComparison type);
        /// <summary>
        /// Three LastIndexOfAny forms, mirroring IndexOfAny.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int LastIndexOfAny(char[] anyOf);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int LastIndexOfAny(char[] anyOf, int startIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern int LastIndexOfAny(char[] anyOf, int startIndex, int count);
        /// <summary>
        /// Padding to totalWidth: each side has a form without a pad character and one taking it
        /// explicitly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string PadLeft(int totalWidth);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string PadLeft(int totalWidth, char value);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string PadRight(int totalWidth);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string PadRight(int totalWidth, char value);
        /// <summary>
        /// One Remove form drops from startIndex onward; the other drops count characters from
        /// startIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string Remove(int startIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string Remove(int startIndex, int count);
        /// <summary>
        /// Replace forms for single characters and for whole substrings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string Replace(char oldChar, char newChar);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string Replace(string oldStr, string newStr);

        /// <summary>
        /// Split on any of the separator characters, optionally capped by count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string[] Split(char[] separator);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string[] Split(char[] separator, int count);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool StartsWith(string value);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern bool StartsWith(string value, StringComparison type);
        /// <summary>
        /// Substring from startIndex to the end, or for length characters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string Substring(int startIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string Substring(int startIndex, int length);
        /// <summary>
        /// Whole-string and ranged char-array extraction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern char[] ToCharArray();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern char[] ToCharArray(int startIndex, int length);

        /// <summary>
        /// The casing pair without Invariant in its name and the pair with it are separate runtime
        /// calls, so their results need not match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string ToLower();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string ToLowerInvariant();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string ToUpper();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string ToUpperInvariant();

        /// <summary>
        /// Six trimming forms: both ends, end only or start only, each with default characters or
        /// an explicit trimChars set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string Trim();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string Trim(char[] trimChars);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string TrimEnd();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string TrimEnd(char[] trimChars);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string TrimStart();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern string TrimStart(char[] trimChars);

        /// <summary>
        /// Overridden together with Equals(object), so hashing-based collections depend on the
        /// runtime keeping the two consistent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern int GetHashCode();

        /// <summary>
        /// These methods carry the metadata names used for the equality and inequality operators
        /// and are static runtime calls on two strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool op_Equality(string a, string b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool op_Inequality(string a, string b);

        /// <summary>
        /// ToString on a string is a runtime call; the provider overload below returns its result
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern string ToString();

        /// <summary>
        /// provider is not consulted, so every provider, including null, gives the same text as
        /// ToString().
        /// </summary>
        public string ToString(IFormatProvider provider) {
            return ToString();
        }
        
        /// <summary>
        /// Wraps obj in a one-element array and forwards. A null obj becomes a null element, not a
        /// null array.
        /// </summary>
        public static string Format(string format, object obj) {
            return Format(format, new object[] { obj } );
        }
        
        /// <summary>
        /// Two-argument form; the array order matches the argument order, so obj1 is index 0 and
        /// obj2 is index 1.
        /// </summary>
        public static string Format(string format, object obj1, object obj2) {
            return Format(format, new object[] { obj1, obj2} );
        }
        
        /// <summary>
        /// Three-argument form; the objects take indexes 0, 1 and 2 in argument order.
        /// </summary>
        public static string Format(string format, object obj1, object obj2, object obj3) {
            return Format(format, new object[] { obj1, obj2, obj3 });
        }
        
        /// <summary>
        /// provider is dropped and args is forwarded as-is. A call with no trailing arguments
        /// passes an empty array.
        /// </summary>
        public static string Format(IFormatProvider provider, string format, params object[] args) {
            return Format(format, args);
        }
        
        private TypeCode getTypeCode() {
            return TypeCode.String;
        }

        /// <summary>
        /// Explicit IConvertible implementations are reachable only through an IConvertible
        /// reference. Each passes this string and the provider to the same-named Convert method, so
        /// parsing rules and failure behaviour are Convert's.
        /// </summary>
        bool IConvertible.ToBoolean(IFormatProvider provider) {
            return Convert.ToBoolean(this, provider);
        }

        char IConvertible.ToChar(IFormatProvider provider) {
            return Convert.ToChar(this, provider);
        }

        sbyte IConvertible.ToSByte(IFormatProvider provider) {
            return Convert.ToSByte(this, provider);
        }

        decimal IConvertible.ToDecimal(IFormatProvider provider) {
            return Convert.ToDecimal(this, provider);
        }

        DateTime IConvertible.ToDateTime(IFormatProvider provider) {
            return Convert.ToDateTime(this, provider);
        }

        float IConvertible.ToSingle(IFormatProvider provider) {
            return Convert.ToSingle(this, provider);
        }

        double IConvertible.ToDouble(IFormatProvider provider) {
            return Convert.ToDouble(this, provider);
        }

        ushort IConvertible.ToUInt16(IFormatProvider provider) {
            return Convert.ToUInt16(this, provider);
        }

        uint IConvertible.ToUInt32(IFormatProvider provider) {
            return Convert.ToUInt32(this, provider);
        }

        ulong IConvertible.ToUInt64(IFormatProvider provider) {
            return Convert.ToUInt64(this, provider);
        }

        short IConvertible.ToInt16(IFormatProvider provider) {
            return Convert.ToInt16(this, provider);
        }

        int IConvertible.ToInt32(IFormatProvider provider) {
            return Convert.ToInt32(this, provider);
        }

        long IConvertible.ToInt64(IFormatProvider provider) {
            return Convert.ToInt64(this, provider);
        }

        byte IConvertible.ToByte(IFormatProvider provider) {
            return Convert.ToByte(this, provider);
        }

        /// <summary>
        /// Unlike the fixed-type conversions, this form also passes the requested target type to
        /// Convert.ToType.
        /// </summary>
        object IConvertible.ToType(Type type, IFormatProvider provider) {
            return Convert.ToType(this, type, provider);
        }

        /// <summary>
        /// Public IConvertible member that returns TypeCode.String unconditionally.
        /// </summary>
        public TypeCode GetTypeCode() {
            return TypeCode.String;
        }
    }
}
