/*
 * Lists languages numbered from Japanese at 0 to Arabic at 21, followed by aliases that reuse
 * earlier values.
 */
namespace via {
    /// <summary>
    /// Language list
    /// </summary>
    [via.attribute.NativeType()]
    public enum Language {
        Japanese = 0,
        English = 1,
        French = 2,
        Italian = 3,
        German = 4,
        Spanish = 5,
        Russian = 6,
        Polish = 7,
        Dutch = 8,
        Portuguese = 9,
        PortugueseBr = 10,
        Korean = 11,
        TransitionalChinese = 12,
        SimplelifiedChinese = 13,
        Finnish = 14,
        Swedish = 15,
        Danish = 16,
        Norwegian = 17,
        Czech = 18,
        Hungarian = 19,
        Slovak = 20,
        Arabic = 21,
        /// <summary>
        /// Max and Unknown both equal 22, one past Arabic, so values below Max are the 22 real
        /// languages.
        /// </summary>
        Max = 22,
        Unknown = 22,
        Arabia = Arabic,
        CHINESE_TRADITIONAL = TransitionalChinese,
        Chinese_Cn = SimplelifiedChinese,
        Chinese_Tw = TransitionalChinese,
        ENGLISH = English,
        FRENCH = French,
        GERMAN = German,
        ITALIAN = Italian,
        JAPANESE = Japanese,
        JPN = Japanese,
        KOREAN = Korean,
        /// <summary>
        /// MISC and MTR take 23 and 24, above Max, so a check against Max treats them as out of
        /// range.
        /// </summary>
        MISC = 23,
        MTR = 24,
        POLISH = Polish,
        PORTUGUESE = Portuguese,
        Poland = Polish,
        RUSSIAN = Russian,
        SPANISH = Spanish,
    }
}
