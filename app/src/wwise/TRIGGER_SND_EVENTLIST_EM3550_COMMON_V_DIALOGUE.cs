/*
 * Lists sixty-three active uint trigger IDs for shared EM3550 dialogue, numbered
 * COMMON_EM3550_0100 to 0210 in groups by tens. TRIGGER_SND_EVENTLIST_EM3550_V_DIALOGUE repeats
 * forty-eight of these names with the same values. A value edited here must also be edited there,
 * or the two same-named constants will carry different IDs.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_EM3550_COMMON_V_DIALOGUE : TRIGGER_BASE
    {
        /// <summary>
        /// 0100 opens the first group and, unlike 0101 to 0107, has no copy in the EM3550
        /// V_DIALOGUE class.
        /// </summary>
        public const uint SND_MSG_COMMON_EM3550_0100 = 940839836u ; 
        public const uint SND_MSG_COMMON_EM3550_0101 = 3976648756u ; 
        public const uint SND_MSG_COMMON_EM3550_0102 = 3745104331u ; 
        public const uint SND_MSG_COMMON_EM3550_0103 = 4122419030u ; 
        public const uint SND_MSG_COMMON_EM3550_0104 = 3059572871u ; 
        public const uint SND_MSG_COMMON_EM3550_0105 = 3887199656u ; 
        public const uint SND_MSG_COMMON_EM3550_0106 = 976473437u ; 
        public const uint SND_MSG_COMMON_EM3550_0107 = 3236353794u ; 
        /// <summary>
        /// This group runs from 0110 to 0122. Of these, 0110 and 0120 are the only entries with no
        /// copy in the V_DIALOGUE class.
        /// </summary>
        public const uint SND_MSG_COMMON_EM3550_0110 = 1424199807u ; 
        public const uint SND_MSG_COMMON_EM3550_0111 = 919796049u ; 
        public const uint SND_MSG_COMMON_EM3550_0112 = 372240497u ; 
        public const uint SND_MSG_COMMON_EM3550_0113 = 2190708199u ; 
        public const uint SND_MSG_COMMON_EM3550_0114 = 842271620u ; 
        public const uint SND_MSG_COMMON_EM3550_0115 = 1192748881u ; 
        public const uint SND_MSG_COMMON_EM3550_0116 = 236288876u ; 
        public const uint SND_MSG_COMMON_EM3550_0117 = 2189439449u ; 
        public const uint SND_MSG_COMMON_EM3550_0118 = 2093788942u ; 
        public const uint SND_MSG_COMMON_EM3550_0119 = 2383407070u ; 
        public const uint SND_MSG_COMMON_EM3550_0120 = 2996922123u ; 
        public const uint SND_MSG_COMMON_EM3550_0121 = 3372923928u ; 
        public const uint SND_MSG_COMMON_EM3550_0122 = 817438335u ; 
        /// <summary>
        /// In the 0130 and 0140 groups, 0130, 0140 and 0150 have no copy in V_DIALOGUE, while 0131
        /// to 0138 and 0141 to 0149 do.
        /// </summary>
        public const uint SND_MSG_COMMON_EM3550_0130 = 2112866165u ; 
        public const uint SND_MSG_COMMON_EM3550_0131 = 725306152u ; 
        public const uint SND_MSG_COMMON_EM3550_0132 = 409099100u ; 
        public const uint SND_MSG_COMMON_EM3550_0133 = 2215594906u ; 
        public const uint SND_MSG_COMMON_EM3550_0134 = 3287849420u ; 
        public const uint SND_MSG_COMMON_EM3550_0135 = 4172801551u ; 
        public const uint SND_MSG_COMMON_EM3550_0136 = 502638547u ; 
        public const uint SND_MSG_COMMON_EM3550_0137 = 642941139u ; 
        public const uint SND_MSG_COMMON_EM3550_0138 = 2042231880u ; 
        public const uint SND_MSG_COMMON_EM3550_0140 = 2548557957u ; 
        public const uint SND_MSG_COMMON_EM3550_0141 = 2154123687u ; 
        public const uint SND_MSG_COMMON_EM3550_0142 = 4273271214u ; 
        public const uint SND_MSG_COMMON_EM3550_0143 = 494743150u ; 
        public const uint SND_MSG_COMMON_EM3550_0144 = 1671390430u ; 
        public const uint SND_MSG_COMMON_EM3550_0145 = 1436406590u ; 
        public const uint SND_MSG_COMMON_EM3550_0146 = 2920444473u ; 
        public const uint SND_MSG_COMMON_EM3550_0147 = 1282096673u ; 
        public const uint SND_MSG_COMMON_EM3550_0148 = 2811425281u ; 
        public const uint SND_MSG_COMMON_EM3550_0149 = 1071992581u ; 
        /// <summary>
        /// 0150 follows 0149 directly inside the 0140 block instead of opening a group of its own.
        /// </summary>
        public const uint SND_MSG_COMMON_EM3550_0150 = 3690588970u ; 
        /// <summary>
        /// 0160 to 0168 appear only in this class and the V_DIALOGUE class has none of them, so
        /// code that needs them must use these names.
        /// </summary>
        public const uint SND_MSG_COMMON_EM3550_0160 = 3787520956u ; 
        public const uint SND_MSG_COMMON_EM3550_0161 = 1703114487u ; 
        public const uint SND_MSG_COMMON_EM3550_0162 = 371722500u ; 
        public const uint SND_MSG_COMMON_EM3550_0163 = 4118117590u ; 
        public const uint SND_MSG_COMMON_EM3550_0164 = 3211306239u ; 
        public const uint SND_MSG_COMMON_EM3550_0165 = 2187434888u ; 
        public const uint SND_MSG_COMMON_EM3550_0166 = 2578446940u ; 
        public const uint SND_MSG_COMMON_EM3550_0167 = 3387487281u ; 
        public const uint SND_MSG_COMMON_EM3550_0168 = 2373737207u ; 
        /// <summary>
        /// From 0170 on, every ID here also exists in the V_DIALOGUE class with the same value:
        /// 0170 to 0178, 0180, 0190, 0200 and 0210.
        /// </summary>
        public const uint SND_MSG_COMMON_EM3550_0170 = 3237048253u ; 
        public const uint SND_MSG_COMMON_EM3550_0171 = 1904523683u ; 
        public const uint SND_MSG_COMMON_EM3550_0172 = 680848022u ; 
        public const uint SND_MSG_COMMON_EM3550_0173 = 2498753308u ; 
        public const uint SND_MSG_COMMON_EM3550_0174 = 1819151208u ; 
        public const uint SND_MSG_COMMON_EM3550_0175 = 2271537968u ; 
        public const uint SND_MSG_COMMON_EM3550_0176 = 2171381105u ; 
        public const uint SND_MSG_COMMON_EM3550_0177 = 632927445u ; 
        public const uint SND_MSG_COMMON_EM3550_0178 = 1284890495u ; 
        /// <summary>
        /// 0180, 0190, 0200 and 0210 stand alone, one per ten, with no sub-numbered entries.
        /// </summary>
        public const uint SND_MSG_COMMON_EM3550_0180 = 1653871741u ; 
        public const uint SND_MSG_COMMON_EM3550_0190 = 2428504891u ; 
        public const uint SND_MSG_COMMON_EM3550_0200 = 1068066862u ; 
        public const uint SND_MSG_COMMON_EM3550_0210 = 996670079u ; 

    }

}
