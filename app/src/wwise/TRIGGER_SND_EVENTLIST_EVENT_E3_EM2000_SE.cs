/*
 * Holds forty-two uint trigger IDs as internal constants, none obsolete: numbered ATTACK and FS
 * series plus a few single entries. Each value stands alone, so nothing about one ID can be worked
 * out from another.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_EVENT_E3_EM2000_SE : TRIGGER_BASE
    {
        
        public const uint SND_MOT_EVENT_E3_EM2000_ATTACK_01 = 773270420U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_ATTACK_02 = 416552706U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_ATTACK_03 = 3095621159U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_ATTACK_04 = 2358127775U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_ATTACK_05 = 3424731142U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_ATTACK_06 = 3480313335U;
        
        /// <summary>
        /// Suffix order is not value order: FS_01 is 2221554583 and FS_02 is 501801804, so code
        /// that picks an entry by index has to map each index to its constant; 2221554583 read as
        /// an int would also be -2073412713.
        /// </summary>
        public const uint SND_MOT_EVENT_E3_EM2000_FS_01 = 2221554583U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_02 = 501801804U;
        
        /// <summary>
        /// 6916858 is the smallest value here and fits in an int, unlike many others, so a cast
        /// that works for it proves nothing for the rest.
        /// </summary>
        public const uint SND_MOT_EVENT_E3_EM2000_FS_03 = 6916858U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_04 = 4198602043U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_05 = 500664742U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_06 = 485525164U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_07 = 1677869335U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_08 = 1499248182U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_09 = 3600274406U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_10 = 1606114511U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_11 = 1639133246U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_12 = 2579382865U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_13 = 602202157U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_14 = 3259381156U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_15 = 2304456062U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_16 = 1522316600U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_17 = 2568868048U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_18 = 664505514U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_19 = 200229836U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_20 = 3155674041U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_21 = 2661916747U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_22 = 11659987U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_23 = 2353633966U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_24 = 2935685565U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_25 = 4013795699U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_FS_26 = 1518092425U;
        
        /// <summary>
        /// The only FS_MIX entry; there is no FS_MIX_01 in this class, so _02 is part of the name,
        /// not a position.
        /// </summary>
        public const uint SND_MOT_EVENT_E3_EM2000_FS_MIX_02 = 2094751200U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_SE_NECK_BREAK = 578113845U;
        
        /// <summary>
        /// The four-digit tails of the ATK and MVT names are text only; 1476 has no relation to the
        /// value 369866298.
        /// </summary>
        public const uint SND_MOT_EVENT_E3_EM2000_000_ATK_1476 = 369866298U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_000_ATK_2060 = 1304296687U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_000_ATK_2875 = 23067837U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_000_ATK_3243 = 2961317432U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_000_MVT_1037 = 2771621671U;
        
        /// <summary>
        /// Declared apart from ATTACK_01 to _06, so a search for that series should not stop at the
        /// first block.
        /// </summary>
        public const uint SND_MOT_EVENT_E3_EM2000_ATTACK_07 = 895928345U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_ATTACK_08 = 1824644692U;
        
        public const uint SND_MOT_EVENT_E3_EM2000_MVT_LAST = 3681816003U;
    }
}
