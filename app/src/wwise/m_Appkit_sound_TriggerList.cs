/*
 * Collects fixed numeric trigger IDs as named uint constants, one class per event list, and each
 * class derives from TRIGGER_BASE. No member here does any work: callers read a value by class and
 * constant name, such as TRIGGER_SND_EVENTLIST_EM3100_DMG.SND_DF_EM_DMG, and pass that number on.
 * Each list ends with a block of constants marked Obsolete, which still compile but raise a
 * warning where they are used. Because every value is a const, the compiler copies it into each
 * place that reads it, so a changed value only takes effect in code that is rebuilt. The using
 * directive is needed only so that the Obsolete attribute resolves.
 */
using System;

namespace app.wwise
{
    /// <summary>
    /// Every member is a const, so each is implicitly static and is read through the class name,
    /// never through an instance. The class has no access modifier, so it is internal and its
    /// public constants are visible only inside this assembly. Nothing in this body uses
    /// TRIGGER_BASE. Source order has no effect on any value, so a new ID can go anywhere in the
    /// list, and lookups must go by name, not position.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_EM3050_V_DIALOGUE : TRIGGER_BASE
    {
        /// <summary>
        /// This is the only C01 entry outside the obsolete block; C01_2700 and C01_2800 further
        /// down both raise warnings.
        /// </summary>
        public const uint SND_MSG_C01_EM3050_2500 = 0x90F06975u;
        /// <summary>
        /// The hex value cannot be worked out from the numeric suffix: 0010, 0210 and 0220 map to
        /// unrelated values. Copy each value exactly as given rather than adjusting it to fit a
        /// pattern.
        /// </summary>
        public const uint SND_MSG_C31_EM3050_0010 = 0x47C931CCu;
        public const uint SND_MSG_C31_EM3050_0210 = 0x4C6BFF1Du;
        public const uint SND_MSG_C31_EM3050_0220 = 0xCF8378B2u;
        public const uint SND_MSG_C31_EM3050_0225 = 0x56A50430u;
        public const uint SND_MSG_C31_EM3050_0226 = 0x9080D32Au;
        public const uint SND_MSG_C31_EM3050_0227 = 0xF1CFDEBEu;
        public const uint SND_MSG_C31_EM3050_0228 = 0x19A0924Au;
        public const uint SND_MSG_C31_EM3050_0229 = 0x3E3E86E3u;
        public const uint SND_MSG_C31_EM3050_0230 = 0xD88E4CD6u;
        public const uint SND_MSG_C31_EM3050_0231 = 0xB02F4EA3u;
        public const uint SND_MSG_C31_EM3050_0232 = 0x5957DD12u;
        public const uint SND_MSG_C31_EM3050_0233 = 0x082F0A98u;
        public const uint SND_MSG_C31_EM3050_0234 = 0x6BEB4FAAu;
        public const uint SND_MSG_C31_EM3050_0235 = 0xFC40BB09u;
        public const uint SND_MSG_C31_EM3050_0236 = 0x327552C3u;
        public const uint SND_MSG_C31_EM3050_0237 = 0x8E7B490Fu;
        public const uint SND_MSG_C31_EM3050_0238 = 0x57503C33u;
        public const uint SND_MSG_C31_EM3050_0239 = 0x5D2A618Cu;
        public const uint SND_MSG_C31_EM3050_0240 = 0x1EC5877Au;
        public const uint SND_MSG_C31_EM3050_0241 = 0xBC69D9DCu;
        /// <summary>
        /// Sixteen consecutive C31 IDs, one per step of 1 from 0540 to 0555, with no gap.
        /// </summary>
        public const uint SND_MSG_C31_EM3050_0540 = 0x837D42B6u;
        public const uint SND_MSG_C31_EM3050_0541 = 0x38AEEF9Cu;
        public const uint SND_MSG_C31_EM3050_0542 = 0x12CD9A6Fu;
        public const uint SND_MSG_C31_EM3050_0543 = 0xBBD21DAAu;
        public const uint SND_MSG_C31_EM3050_0544 = 0xA236FF34u;
        public const uint SND_MSG_C31_EM3050_0545 = 0xACAF37FBu;
        public const uint SND_MSG_C31_EM3050_0546 = 0x54D1B928u;
        public const uint SND_MSG_C31_EM3050_0547 = 0x14722DAAu;
        public const uint SND_MSG_C31_EM3050_0548 = 0xA35E140Bu;
        public const uint SND_MSG_C31_EM3050_0549 = 0x8282BF1Eu;
        public const uint SND_MSG_C31_EM3050_0550 = 0xF58A3529u;
        public const uint SND_MSG_C31_EM3050_0551 = 0x83091F32u;
        public const uint SND_MSG_C31_EM3050_0552 = 0xEC4B0FEAu;
        public const uint SND_MSG_C31_EM3050_0553 = 0x3B788376u;
        public const uint SND_MSG_C31_EM3050_0554 = 0x7147BEBCu;
        public const uint SND_MSG_C31_EM3050_0555 = 0xCBD2E93Du;
        /// <summary>
        /// C31 does not continue straight after this entry; its next IDs are at 0670, 0690, 0710
        /// and 0760, after the C32 block.
        /// </summary>
        public const uint SND_MSG_C31_EM3050_0600 = 0x46D0D7FBu;
        /// <summary>
        /// The C32 block starts here. C32 and C31 entries alternate in several runs through the
        /// class, so a search by suffix has to cover the whole class.
        /// </summary>
        public const uint SND_MSG_C32_EM3050_0100 = 0xBE6DC7F6u;
        public const uint SND_MSG_C32_EM3050_0203 = 0x6442A12Fu;
        public const uint SND_MSG_C32_EM3050_0204 = 0x7EB563FEu;
        public const uint SND_MSG_C32_EM3050_0205 = 0xEC87DA28u;
        public const uint SND_MSG_C32_EM3050_0206 = 0x71FED7D6u;
        public const uint SND_MSG_C32_EM3050_0207 = 0xD324AD58u;
        public const uint SND_MSG_C32_EM3050_0208 = 0x9C5FBDBAu;
        public const uint SND_MSG_C32_EM3050_0209 = 0xAB877801u;
        public const uint SND_MSG_C32_EM3050_0210 = 0xF3B61A7Cu;
        public const uint SND_MSG_C32_EM3050_0211 = 0x369A7F04u;
        /// <summary>
        /// The suffix skips from 0211 to 0213. C32_0212 exists only in the obsolete block, where
        /// any use of it raises a warning.
        /// </summary>
        public const uint SND_MSG_C32_EM3050_0213 = 0x8187070Au;
        public const uint SND_MSG_C32_EM3050_0214 = 0x39F1D7AFu;
        public const uint SND_MSG_C32_EM3050_0220 = 0xC76CC87Au;
        public const uint SND_MSG_C32_EM3050_0221 = 0xC8CAF1D3u;
        public const uint SND_MSG_C32_EM3050_0222 = 0xCC80FD26u;
        public const uint SND_MSG_C32_EM3050_0223 = 0xFE230BF2u;
        public const uint SND_MSG_C32_EM3050_0224 = 0x83A8C062u;
        public const uint SND_MSG_C32_EM3050_0225 = 0x012A36BDu;
        public const uint SND_MSG_C32_EM3050_0226 = 0xF6B554B3u;
        public const uint SND_MSG_C32_EM3050_0227 = 0xAE3F0D8Fu;
        /// <summary>
        /// The 1000-series C32 IDs step by 5 from 1300 to 1330 and then resume at 1365. The 1335 to
        /// 1360 suffixes sit in the obsolete block.
        /// </summary>
        public const uint SND_MSG_C32_EM3050_1000 = 0x72C8F218u;
        public const uint SND_MSG_C32_EM3050_1210 = 0x511F2ECBu;
        public const uint SND_MSG_C32_EM3050_1220 = 0xFAD04822u;
        public const uint SND_MSG_C32_EM3050_1300 = 0x95B521DFu;
        public const uint SND_MSG_C32_EM3050_1305 = 0x0A9772E5u;
        public const uint SND_MSG_C32_EM3050_1310 = 0x5EDDD4A7u;
        public const uint SND_MSG_C32_EM3050_1315 = 0x611C9FCAu;
        public const uint SND_MSG_C32_EM3050_1320 = 0xC499D44Du;
        public const uint SND_MSG_C32_EM3050_1325 = 0xAA60A480u;
        public const uint SND_MSG_C32_EM3050_1330 = 0x84B2A59Cu;
        public const uint SND_MSG_C32_EM3050_1365 = 0x3210DDABu;
        public const uint SND_MSG_C32_EM3050_1370 = 0x660F35B0u;
        public const uint SND_MSG_C32_EM3050_1375 = 0x177D4CCFu;
        public const uint SND_MSG_C32_EM3050_1380 = 0xF97059ECu;
        public const uint SND_MSG_C32_EM3050_1385 = 0x07C98343u;
        public const uint SND_MSG_C32_EM3050_1390 = 0xD020F19Fu;
        public const uint SND_MSG_C32_EM3050_1395 = 0x0C47CB94u;
        /// <summary>
        /// More C31 IDs placed after the C32 block. Const values do not depend on declaration
        /// order, so this placement changes nothing at run time.
        /// </summary>
        public const uint SND_MSG_C31_EM3050_0670 = 0x4DF56B1Au;
        public const uint SND_MSG_C31_EM3050_0690 = 0xFE08A9DAu;
        public const uint SND_MSG_C31_EM3050_0710 = 0x76353A69u;
        public const uint SND_MSG_C31_EM3050_0760 = 0x8160E1D9u;
        public const uint SND_MSG_C32_EM3050_0260 = 0xD5C11366u;
        public const uint SND_MSG_C32_EM3050_0280 = 0xADAC6684u;
        /// <summary>
        /// This is the only C42 ID in this class. The single C41 ID is in the obsolete block.
        /// </summary>
        public const uint SND_MSG_C42_EM3050_0100 = 0x2A87F006u;
        public const uint SND_MSG_C31_EM3050_0400 = 0x11EBA509u;
        /// <summary>
        /// Suffix 0001 sorts before 0010 at the top of the class but is declared here. Order in
        /// this file carries no meaning.
        /// </summary>
        public const uint SND_MSG_C31_EM3050_0001 = 0xD6042149u;
        public const uint SND_MSG_C31_EM3050_0200 = 0x2433E119u;
        public const uint SND_MSG_C31_EM3050_0201 = 0x587958E9u;
        public const uint SND_MSG_C31_EM3050_0202 = 0x7AA9D2BCu;
        /// <summary>
        /// The 5000-series C31 IDs start at 5010. C31_5000 is marked obsolete below.
        /// </summary>
        public const uint SND_MSG_C31_EM3050_5010 = 0x0A95D8DAu;
        public const uint SND_MSG_C31_EM3050_5020 = 0x2D3D1A9Fu;
        public const uint SND_MSG_C31_EM3050_5040 = 0x5100DB9Fu;
        public const uint SND_MSG_C31_EM3050_5050 = 0x7BF7E69Cu;
        public const uint SND_MSG_C31_EM3050_5060 = 0x0777C346u;
        public const uint SND_MSG_C31_EM3050_5065 = 0x86E21074u;
        public const uint SND_MSG_C31_EM3050_5070 = 0x45A12E17u;
        public const uint SND_MSG_C31_EM3050_5080 = 0xC66FD35Eu;
        public const uint SND_MSG_C31_EM3050_5090 = 0x20FA51E2u;
        public const uint SND_MSG_C31_EM3050_5100 = 0xB06AB7BAu;
        public const uint SND_MSG_C31_EM3050_5110 = 0x9373DEE4u;
        public const uint SND_MSG_C31_EM3050_5120 = 0xF2E69621u;
        public const uint SND_MSG_C31_EM3050_5130 = 0x0B9B1FC1u;
        public const uint SND_MSG_C31_EM3050_5140 = 0x35A70064u;
        public const uint SND_MSG_C31_EM3050_5150 = 0x19DD2B9Cu;
        public const uint SND_MSG_C31_EM3050_5160 = 0x7443C8A6u;
        public const uint SND_MSG_C31_EM3050_5170 = 0x8C3AE91Eu;
        public const uint SND_MSG_C31_EM3050_5180 = 0xE32FA952u;
        /// <summary>
        /// The 6000-series C31 IDs mostly step by 10. At 6090, 6110, 6120 and 6250 the active list
        /// skips a step, and those suffixes appear only as obsolete entries.
        /// </summary>
        public const uint SND_MSG_C31_EM3050_6000 = 0x6641F634u;
        public const uint SND_MSG_C31_EM3050_6005 = 0xD5313393u;
        public const uint SND_MSG_C31_EM3050_6010 = 0x0BB31594u;
        public const uint SND_MSG_C31_EM3050_6020 = 0x5A35297Du;
        public const uint SND_MSG_C31_EM3050_6030 = 0x0C73ED16u;
        public const uint SND_MSG_C31_EM3050_6040 = 0x159056E5u;
        public const uint SND_MSG_C31_EM3050_6050 = 0x04974CB2u;
        public const uint SND_MSG_C31_EM3050_6060 = 0xFE7A6273u;
        public const uint SND_MSG_C31_EM3050_6070 = 0x47D46344u;
        public const uint SND_MSG_C31_EM3050_6080 = 0x55B20D08u;
        public const uint SND_MSG_C31_EM3050_6100 = 0x8A676425u;
        public const uint SND_MSG_C31_EM3050_6130 = 0x3332D385u;
        public const uint SND_MSG_C31_EM3050_6140 = 0xAF6BFC30u;
        public const uint SND_MSG_C31_EM3050_6150 = 0x33E1829Du;
        public const uint SND_MSG_C31_EM3050_6160 = 0xF0266E90u;
        public const uint SND_MSG_C31_EM3050_6170 = 0xCAEA77C8u;
        public const uint SND_MSG_C31_EM3050_6180 = 0xDF7F4CB5u;
        public const uint SND_MSG_C31_EM3050_6190 = 0x89C11EABu;
        public const uint SND_MSG_C31_EM3050_6200 = 0x8A5E7482u;
        public const uint SND_MSG_C31_EM3050_6210 = 0x23AC2073u;
        public const uint SND_MSG_C31_EM3050_6220 = 0xFDEE55B7u;
        public const uint SND_MSG_C31_EM3050_6230 = 0xEA887448u;
        public const uint SND_MSG_C31_EM3050_6240 = 0x0EFFB521u;
        public const uint SND_MSG_C31_EM3050_6260 = 0xED003B99u;
        public const uint SND_MSG_C31_EM3050_6270 = 0x3B5B8EABu;
        public const uint SND_MSG_C31_EM3050_6280 = 0x62B25F64u;
        public const uint SND_MSG_C31_EM3050_6290 = 0x1059E04Du;
        public const uint SND_MSG_C31_EM3050_6300 = 0x25F0A1E0u;
        public const uint SND_MSG_C31_EM3050_6310 = 0x8874D91Fu;
        public const uint SND_MSG_C31_EM3050_6320 = 0x57B68CA1u;
        public const uint SND_MSG_C31_EM3050_6330 = 0xFB243E12u;
        public const uint SND_MSG_C31_EM3050_6340 = 0x7F1496BEu;
        public const uint SND_MSG_C31_EM3050_6350 = 0x8258F8B3u;
        /// <summary>
        /// The 5000-series C32 IDs run from 5000 to 5150 in steps of 10, sixteen entries with no
        /// gap.
        /// </summary>
        public const uint SND_MSG_C32_EM3050_5000 = 0x15033CCBu;
        public const uint SND_MSG_C32_EM3050_5010 = 0xDA4BF98Du;
        public const uint SND_MSG_C32_EM3050_5020 = 0xCAE098CBu;
        public const uint SND_MSG_C32_EM3050_5030 = 0xA539F67Au;
        public const uint SND_MSG_C32_EM3050_5040 = 0xBD99B98Bu;
        public const uint SND_MSG_C32_EM3050_5050 = 0x6BDC8B72u;
        public const uint SND_MSG_C32_EM3050_5060 = 0xFBF300AAu;
        public const uint SND_MSG_C32_EM3050_5070 = 0x5B4FB2E3u;
        public const uint SND_MSG_C32_EM3050_5080 = 0x6B7771AFu;
        public const uint SND_MSG_C32_EM3050_5090 = 0xB93ED467u;
        public const uint SND_MSG_C32_EM3050_5100 = 0x06B85256u;
        public const uint SND_MSG_C32_EM3050_5110 = 0x66A1C24Eu;
        public const uint SND_MSG_C32_EM3050_5120 = 0x478A4E99u;
        public const uint SND_MSG_C32_EM3050_5130 = 0xC1AF5A65u;
        public const uint SND_MSG_C32_EM3050_5140 = 0x2FC09CB7u;
        public const uint SND_MSG_C32_EM3050_5150 = 0x5712BB16u;
        /// <summary>
        /// These step by 10 from 6100 to 6240 and resume at 6270. C32_6250 and C32_6260 are
        /// obsolete, and C32_6300 is declared later, after the C99 group.
        /// </summary>
        public const uint SND_MSG_C32_EM3050_6100 = 0x080BBEE9u;
        public const uint SND_MSG_C32_EM3050_6110 = 0x19864687u;
        public const uint SND_MSG_C32_EM3050_6120 = 0x9AFEFDF4u;
        public const uint SND_MSG_C32_EM3050_6130 = 0x32ED4C47u;
        public const uint SND_MSG_C32_EM3050_6140 = 0x80FCD29Cu;
        public const uint SND_MSG_C32_EM3050_6150 = 0xE86C79D5u;
        public const uint SND_MSG_C32_EM3050_6160 = 0xE9307976u;
        public const uint SND_MSG_C32_EM3050_6170 = 0xA09E6BECu;
        public const uint SND_MSG_C32_EM3050_6180 = 0x99D32564u;
        public const uint SND_MSG_C32_EM3050_6190 = 0x4E42E0E5u;
        public const uint SND_MSG_C32_EM3050_6200 = 0x70EE39DFu;
        public const uint SND_MSG_C32_EM3050_6210 = 0xD4B825E0u;
        public const uint SND_MSG_C32_EM3050_6220 = 0xF785B402u;
        public const uint SND_MSG_C32_EM3050_6230 = 0x341FB822u;
        public const uint SND_MSG_C32_EM3050_6240 = 0x56C007CBu;
        public const uint SND_MSG_C32_EM3050_6270 = 0xAEDA39CEu;
        public const uint SND_MSG_C32_EM3050_6280 = 0x54A88005u;
        public const uint SND_MSG_C32_EM3050_6290 = 0x9F060D52u;
        /// <summary>
        /// Eight C99 IDs, 5100 to 5170 in steps of 10. These are the only C99 entries in the class.
        /// </summary>
        public const uint SND_MSG_C99_EM3050_5100 = 0x2ECF67B1u;
        public const uint SND_MSG_C99_EM3050_5110 = 0xD7D1A49Bu;
        public const uint SND_MSG_C99_EM3050_5120 = 0x56F22728u;
        public const uint SND_MSG_C99_EM3050_5130 = 0x40DAAAD6u;
        public const uint SND_MSG_C99_EM3050_5140 = 0xE73D910Au;
        public const uint SND_MSG_C99_EM3050_5150 = 0xAB56B5B7u;
        public const uint SND_MSG_C99_EM3050_5160 = 0xB0FD8094u;
        public const uint SND_MSG_C99_EM3050_5170 = 0x559988BAu;
        /// <summary>
        /// This belongs to the C32 6000-series above but sits after C99. Keep the name and value
        /// together if the entry is moved.
        /// </summary>
        public const uint SND_MSG_C32_EM3050_6300 = 0x37C33462u;
        /// <summary>
        /// The EXTRA IDs start here with 0100 to 0170. The series continues with 0180 to 0270 near
        /// the end of the active list.
        /// </summary>
        public const uint SND_MSG_EXTRA_EM3050_0100 = 0x452FC552u;
        public const uint SND_MSG_EXTRA_EM3050_0110 = 0xA8543C65u;
        public const uint SND_MSG_EXTRA_EM3050_0120 = 0x0E49ADF7u;
        public const uint SND_MSG_EXTRA_EM3050_0130 = 0x3FC27586u;
        public const uint SND_MSG_EXTRA_EM3050_0140 = 0x0E42EC17u;
        public const uint SND_MSG_EXTRA_EM3050_0150 = 0x5E38A62Bu;
        public const uint SND_MSG_EXTRA_EM3050_0160 = 0x55BBBA55u;
        public const uint SND_MSG_EXTRA_EM3050_0170 = 0xE126E2C8u;
        /// <summary>
        /// These continue the C31 6000-series from 6350 up to 6400 in steps of 10.
        /// </summary>
        public const uint SND_MSG_C31_EM3050_6360 = 0x518BB0F9u;
        public const uint SND_MSG_C31_EM3050_6370 = 0x237488CCu;
        public const uint SND_MSG_C31_EM3050_6380 = 0x5AB9B43Eu;
        public const uint SND_MSG_C31_EM3050_6390 = 0x19D5C2FAu;
        public const uint SND_MSG_C31_EM3050_6400 = 0x90C0A077u;
        /// <summary>
        /// Two early-numbered C31 IDs, 0120 and 0195, declared among the later series.
        /// </summary>
        public const uint SND_MSG_C31_EM3050_0120 = 0xDBA5873Cu;
        public const uint SND_MSG_C31_EM3050_0195 = 0xBB9F23CCu;
        /// <summary>
        /// The 7000-series C31 IDs start at 7120 and step by 10, with 7160 not declared in this
        /// class.
        /// </summary>
        public const uint SND_MSG_C31_EM3050_7120 = 0x161860C1u;
        public const uint SND_MSG_C31_EM3050_7130 = 0x2909A04Cu;
        public const uint SND_MSG_C31_EM3050_7140 = 0x32D2A263u;
        public const uint SND_MSG_C31_EM3050_7150 = 0x5883D31Au;
        public const uint SND_MSG_C31_EM3050_7170 = 0xB0B8D7AAu;
        public const uint SND_MSG_C31_EM3050_7180 = 0x7B33A1A2u;
        public const uint SND_MSG_C31_EM3050_7190 = 0x54B6CB3Du;
        public const uint SND_MSG_C31_EM3050_7200 = 0x4DF487E7u;
        public const uint SND_MSG_C31_EM3050_7210 = 0x10722D75u;
        /// <summary>
        /// Forty-seven C32 IDs, one for each step of 10 from 9100 to 9560, declared in order with
        /// no gap.
        /// </summary>
        public const uint SND_MSG_C32_EM3050_9100 = 0x6EDB09E8u;
        public const uint SND_MSG_C32_EM3050_9110 = 0x2ED31610u;
        public const uint SND_MSG_C32_EM3050_9120 = 0x20668C54u;
        public const uint SND_MSG_C32_EM3050_9130 = 0x3918BE0Eu;
        public const uint SND_MSG_C32_EM3050_9140 = 0xA2273FE1u;
        public const uint SND_MSG_C32_EM3050_9150 = 0x96152559u;
        public const uint SND_MSG_C32_EM3050_9160 = 0x3AAFAEF6u;
        public const uint SND_MSG_C32_EM3050_9170 = 0xE6BDC272u;
        public const uint SND_MSG_C32_EM3050_9180 = 0x6507EA91u;
        public const uint SND_MSG_C32_EM3050_9190 = 0xEE332280u;
        public const uint SND_MSG_C32_EM3050_9200 = 0xCC528651u;
        public const uint SND_MSG_C32_EM3050_9210 = 0xAA4860D8u;
        public const uint SND_MSG_C32_EM3050_9220 = 0x5B715B16u;
        public const uint SND_MSG_C32_EM3050_9230 = 0x9FA00D3Eu;
        public const uint SND_MSG_C32_EM3050_9240 = 0x9239CF04u;
        public const uint SND_MSG_C32_EM3050_9250 = 0xA2F21542u;
        public const uint SND_MSG_C32_EM3050_9260 = 0x90750ADDu;
        public const uint SND_MSG_C32_EM3050_9270 = 0xB31B9D1Fu;
        public const uint SND_MSG_C32_EM3050_9280 = 0x682CC94Fu;
        public const uint SND_MSG_C32_EM3050_9290 = 0x41878A88u;
        public const uint SND_MSG_C32_EM3050_9300 = 0x2DBE6340u;
        public const uint SND_MSG_C32_EM3050_9310 = 0xDFF03FE2u;
        public const uint SND_MSG_C32_EM3050_9320 = 0x2FB488EBu;
        public const uint SND_MSG_C32_EM3050_9330 = 0xE591DDFDu;
        public const uint SND_MSG_C32_EM3050_9340 = 0x401A8CF1u;
        public const uint SND_MSG_C32_EM3050_9350 = 0x7F354C82u;
        public const uint SND_MSG_C32_EM3050_9360 = 0x019C9BF6u;
        public const uint SND_MSG_C32_EM3050_9370 = 0xEE69D0D2u;
        public const uint SND_MSG_C32_EM3050_9380 = 0x6933844Fu;
        public const uint SND_MSG_C32_EM3050_9390 = 0x2BEBE0C8u;
        public const uint SND_MSG_C32_EM3050_9400 = 0x6A3DBC71u;
        public const uint SND_MSG_C32_EM3050_9410 = 0x6143F35Bu;
        public const uint SND_MSG_C32_EM3050_9420 = 0x2E3E3C28u;
        public const uint SND_MSG_C32_EM3050_9430 = 0xD0DBD724u;
        public const uint SND_MSG_C32_EM3050_9440 = 0x849F2667u;
        public const uint SND_MSG_C32_EM3050_9450 = 0x2D400E0Au;
        public const uint SND_MSG_C32_EM3050_9460 = 0xF8F40D95u;
        public const uint SND_MSG_C32_EM3050_9470 = 0xEF1BCE55u;
        public const uint SND_MSG_C32_EM3050_9480 = 0x929A241Fu;
        public const uint SND_MSG_C32_EM3050_9490 = 0xB526D910u;
        public const uint SND_MSG_C32_EM3050_9500 = 0x4A53CDF0u;
        public const uint SND_MSG_C32_EM3050_9510 = 0x65423387u;
        public const uint SND_MSG_C32_EM3050_9520 = 0x837359A1u;
        public const uint SND_MSG_C32_EM3050_9530 = 0xA8C41040u;
        public const uint SND_MSG_C32_EM3050_9540 = 0x589601DBu;
        public const uint SND_MSG_C32_EM3050_9550 = 0x5CE648DEu;
        public const uint SND_MSG_C32_EM3050_9560 = 0xE5C9612Du;
        /// <summary>
        /// The 7000-series C32 IDs go from 7100 straight to 7130. No 7110 or 7120 is declared in
        /// this class, active or obsolete.
        /// </summary>
        public const uint SND_MSG_C32_EM3050_7100 = 0xB55677F6u;
        public const uint SND_MSG_C32_EM3050_7130 = 0x14B02D44u;
        public const uint SND_MSG_C32_EM3050_7140 = 0x29935A02u;
        public const uint SND_MSG_C32_EM3050_7150 = 0xE78CED0Cu;
        public const uint SND_MSG_C32_EM3050_7160 = 0x9B04156Du;
        public const uint SND_MSG_C32_EM3050_7170 = 0xA492A0D1u;
        public const uint SND_MSG_C32_EM3050_7180 = 0xD152F8CBu;
        public const uint SND_MSG_C32_EM3050_7190 = 0x59C2D9F1u;
        public const uint SND_MSG_C32_EM3050_7200 = 0x6CDE58EAu;
        public const uint SND_MSG_C32_EM3050_7210 = 0xDAEC74FCu;
        public const uint SND_MSG_C32_EM3050_7220 = 0xE61FADEAu;
        public const uint SND_MSG_C32_EM3050_7230 = 0xF67BC1CCu;
        /// <summary>
        /// These continue the EXTRA series from 0170 above, stepping by 10 up to 0270.
        /// </summary>
        public const uint SND_MSG_EXTRA_EM3050_0180 = 0xF727BDECu;
        public const uint SND_MSG_EXTRA_EM3050_0190 = 0xE7A3F700u;
        public const uint SND_MSG_EXTRA_EM3050_0200 = 0xF2A58605u;
        public const uint SND_MSG_EXTRA_EM3050_0210 = 0x423265B7u;
        public const uint SND_MSG_EXTRA_EM3050_0220 = 0xD53C3464u;
        public const uint SND_MSG_EXTRA_EM3050_0230 = 0x4BD0CBB5u;
        public const uint SND_MSG_EXTRA_EM3050_0240 = 0x94A17372u;
        public const uint SND_MSG_EXTRA_EM3050_0250 = 0x46C66B6Au;
        public const uint SND_MSG_EXTRA_EM3050_0260 = 0x087773DFu;
        public const uint SND_MSG_EXTRA_EM3050_0270 = 0x16F9D5DBu;

        // 以下削除予定
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C01_EM3050_2800 = 0xF97CDD14u;
        /// <summary>
        /// Obsolete is given only a message, so any reference compiles with warning CS0618 rather
        /// than an error. The message reads that this Trigger ID is due to be deleted. Removing a
        /// constant from this block turns each remaining reference into a compile error, so clear
        /// the callers first.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C31_EM3050_0150 = 0x72AA7E33u;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C31_EM3050_0160 = 0x865B89C6u;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C31_EM3050_0170 = 0x0556D0BBu;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C31_EM3050_0180 = 0x305296EDu;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C32_EM3050_0212 = 0xBE6D035Du;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C01_EM3050_2700 = 0x1A3C68F1u;
        /// <summary>
        /// This is the only C41 ID in the class, and it exists only as a deprecated entry.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C41_EM3050_1300 = 0xECAE255Du;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C31_EM3050_0247 = 0x2DC13424u;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C31_EM3050_5000 = 0x4B5BB6EEu;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C31_EM3050_6250 = 0xB6FA683Cu;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C32_EM3050_1335 = 0x6C8A8E1Au;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C32_EM3050_1340 = 0x95E114A8u;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C32_EM3050_1345 = 0x397B39EEu;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C32_EM3050_1350 = 0xE4999367u;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C32_EM3050_1355 = 0xAAC74750u;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C32_EM3050_1360 = 0xD216B038u;
        /// <summary>
        /// This C31 0700-range entry is deprecated, while 0670 to 0760 above stay active.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C31_EM3050_0780 = 0x0961D386u;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C32_EM3050_1410 = 0xC68642DEu;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C31_EM3050_6090 = 0xBD16BD7Bu;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C31_EM3050_6110 = 0x6A9B83C0u;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C31_EM3050_6120 = 0x1E56877Eu;
        /// <summary>
        /// The last two deprecated C32 IDs fill the 6250 and 6260 gap in the active 6000-series.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C32_EM3050_6250 = 0x8A02DD60u;
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MSG_C32_EM3050_6260 = 0x4221F22Fu;
    } // TRIGGER_SND_EVENTLIST_EM3050_V_DIALOGUE

    /// <summary>
    /// This list mixes three name prefixes: SND_FSM_, SND_MOT_ and SND_AUTO_EM_. Only the first two
    /// carry EM3090 in the name, so a search by that tag misses the cloth-movement entries.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_EM3090_SE : TRIGGER_BASE
    {
        /// <summary>
        /// The single SND_FSM_ entry in this class.
        /// </summary>
        public const uint SND_FSM_EM3090_SE_PLACE_DISH_INFRONT_OF_HIM = 0x2B45144Du;
        public const uint SND_MOT_EM3090_SE_EATING = 0x2EF5A747u;
        /// <summary>
        /// The active eat results are POOR, GOOD and SPLENDID. OKAY and FANTASTIC remain only as
        /// obsolete constants with warnings.
        /// </summary>
        public const uint SND_MOT_EM3090_SE_EAT_RESULT_POOR = 0x5EBCA596u;
        public const uint SND_MOT_EM3090_SE_EAT_RESULT_GOOD = 0x8530C002u;
        public const uint SND_MOT_EM3090_SE_EAT_RESULT_SPLENDID = 0xE6C7FADFu;
        /// <summary>
        /// Nine cloth-movement IDs share the SND_AUTO_EM_SE_MVMT_CLOTH_ prefix, with left and right
        /// variants as separate values for arm and shoulder.
        /// </summary>
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SILENCE = 0xD3265470u;
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_CROSS_LEG = 0x225CBF8Fu;
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_LIFTING_KNEE = 0x28AD564Au;
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_ARM = 0xEFBCE91Bu;
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_SHOULDER = 0x1BA2DBE3u;
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_ARM = 0x5A8782FEu;
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_SHOULDER = 0x70BAEA26u;
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_HARD = 0x4D1C8ACCu;
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_SMALL = 0x0C17A7CDu;

        // 以下削除予定
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MOT_EM3090_SE_EAT_RESULT_OKAY = 0x43526ED3u;
        /// <summary>
        /// As in the other lists, referencing this raises a warning, not an error, and the constant
        /// keeps its value until it is deleted.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_MOT_EM3090_SE_EAT_RESULT_FANTASTIC = 0x05B84F3Du;
    } // TRIGGER_SND_EVENTLIST_EM3090_SE

    /// <summary>
    /// Three active IDs, plus two deprecated ones that still compile with a warning.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_EM3100_DMG : TRIGGER_BASE
    {
        public const uint SND_DF_EM_DMG = 0xBA319F36u;
        /// <summary>
        /// The ATTRIBUTION ID and its STOP_ counterpart below are separate values. Neither can be
        /// computed from the other, so each must be kept in step with its own source.
        /// </summary>
        public const uint SND_DF_EM_DMG_ATTRIBUTION = 0xD1B181A2u;
        public const uint SND_DF_STOP_EM_DMG_ATTRIBUTION = 0xF739CE05u;

        // 以下削除予定
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_DF_EM3100_DMG_INSECT = 0x1C0C31C1u;
        /// <summary>
        /// The deprecated SND_DF_EM_DMG_THROWING shares the SND_DF_EM_DMG prefix with the active
        /// IDs, so check for CS0618 warnings after any prefix-based rename.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")] public const uint SND_DF_EM_DMG_THROWING = 0x4D41F819u;
    } // TRIGGER_SND_EVENTLIST_EM3100_DMG

    /// <summary>
    /// Its deprecated block holds only TEST_TRIG. That name and value also appear, without
    /// Obsolete, in TRIGGER_SND_EVENTLIST_EM3100_MTW.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_EM3100_MTF : TRIGGER_BASE
    {
        /// <summary>
        /// Left and right footstep IDs come in pairs, NORMAL, SLIDE and STEP, plus one shared
        /// LANDING ID. Each side has its own unrelated value.
        /// </summary>
        public const uint SND_AUTO_EM_MTF_FS_L_NORMAL = 0x1B80060Fu;
        public const uint SND_AUTO_EM_MTF_FS_R_NORMAL = 0x85D1DD40u;
        public const uint SND_AUTO_EM_MTF_FS_LANDING = 0xCC89DB22u;
        public const uint SND_AUTO_EM_MTF_FS_L_SLIDE = 0x299AC85Au;
        public const uint SND_AUTO_EM_MTF_FS_R_SLIDE = 0x9B39A1B6u;
        public const uint SND_AUTO_EM_MTF_FS_L_STEP = 0x16D2F3D4u;
        public const uint SND_AUTO_EM_MTF_FS_R_STEP = 0x19BF0476u;
        /// <summary>
        /// Run and walk soil footsteps for EM3100 come as L/R pairs, separate from the
        /// SND_AUTO_EM_MTF_FS_ set above.
        /// </summary>
        public const uint SND_MOT_EM3100_MTF_FS_NORMAL_RUN_MT_SOIL_L = 0xD7CB14D7u;
        public const uint SND_MOT_EM3100_MTF_FS_NORMAL_RUN_MT_SOIL_R = 0x76377DD2u;
        public const uint SND_MOT_EM3100_MTF_FS_NORMAL_WALK_MT_SOIL_L = 0x42929872u;
        public const uint SND_MOT_EM3100_MTF_FS_NORMAL_WALK_MT_SOIL_R = 0x5F40BF10u;
        public const uint SND_MOT_EM3100_MTF_CRAWL_HAND_L = 0x9EB47D93u;
        public const uint SND_MOT_EM3100_MTF_CRAWL_HAND_R = 0xB00D79D9u;
        /// <summary>
        /// This bodyfall ID names EM3100, while the knee bodyfall below uses the generic
        /// SND_MOT_EM_ prefix.
        /// </summary>
        public const uint SND_MOT_EM3100_MTF_BODYFALL_C03F21_00 = 0x1DADD755u;
        public const uint SND_MOT_EM_MTF_BODYFALL_KNEE = 0x0250AA21u;

        // 以下削除予定
        [Obsolete("この Trigger ID は削除予定です")] public const uint TEST_TRIG = 0xA0FEB11Bu;
    } // TRIGGER_SND_EVENTLIST_EM3100_MTF

    /// <summary>
    /// Its one constant has the same name and value as the obsolete TEST_TRIG in
    /// TRIGGER_SND_EVENTLIST_EM3100_MTF. Reading it through this class gives no warning, while
    /// reading it through MTF does.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_EM3100_MTW : TRIGGER_BASE
    {
        /// <summary>
        /// This value equals the MTF class's deprecated TEST_TRIG, so a switch that uses both as
        /// case labels fails to compile with a duplicate case. Changing one of the two does not
        /// change the other.
        /// </summary>
        public const uint TEST_TRIG = 0xA0FEB11Bu;
    } // TRIGGER_SND_EVENTLIST_EM3100_MTW
}
