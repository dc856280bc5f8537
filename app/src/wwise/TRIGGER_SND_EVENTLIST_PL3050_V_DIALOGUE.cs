/*
 * Holds uint trigger IDs named SND_MSG_F40_EM9350 with four-digit suffixes, in one internal class.
 * Despite the PL3050 class name, every entry carries the EM9350 tag, and none is marked obsolete.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_PL3050_V_DIALOGUE : TRIGGER_BASE
    {
        public const uint SND_MSG_F40_EM9350_0301 = 2299155845;
        public const uint SND_MSG_F40_EM9350_0302 = 2131616962;
        public const uint SND_MSG_F40_EM9350_0303 = 151900887;
        public const uint SND_MSG_F40_EM9350_0304 = 3221831835;
        public const uint SND_MSG_F40_EM9350_0305 = 527872096;
        /// <summary>
        /// 0330 sits between 0305 and 0306, and the suffixes jump from 0319 to 0322. Declaration
        /// order has no effect on any value, since each const stands alone.
        /// </summary>
        public const uint SND_MSG_F40_EM9350_0330 = 2421519620;
        public const uint SND_MSG_F40_EM9350_0306 = 1340855823;
        public const uint SND_MSG_F40_EM9350_0307 = 2074865154;
        public const uint SND_MSG_F40_EM9350_0308 = 3904540315;
        public const uint SND_MSG_F40_EM9350_0309 = 2083949885;
        public const uint SND_MSG_F40_EM9350_0310 = 863902799;
        public const uint SND_MSG_F40_EM9350_0311 = 2401888007;
        public const uint SND_MSG_F40_EM9350_0312 = 2413951052;
        public const uint SND_MSG_F40_EM9350_0313 = 1059527557;
        public const uint SND_MSG_F40_EM9350_0314 = 3472037614;
        public const uint SND_MSG_F40_EM9350_0315 = 2525071666;
        public const uint SND_MSG_F40_EM9350_0316 = 580575028;
        public const uint SND_MSG_F40_EM9350_0317 = 629632097;
        public const uint SND_MSG_F40_EM9350_0318 = 2990332618;
        public const uint SND_MSG_F40_EM9350_0319 = 2666326571;
        public const uint SND_MSG_F40_EM9350_0322 = 1232048855;
    }
}
