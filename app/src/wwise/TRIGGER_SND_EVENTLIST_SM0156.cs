/*
 * Holds constant uint trigger IDs for door actions, repeating every name and value of
 * TRIGGER_SND_EVENTLIST_SM0129 and adding a group of SND_MOT door entries. Two of those additions
 * are marked Obsolete, which is the only reason for the System import; using either one still
 * builds, with a warning.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM0156 : TRIGGER_BASE
    {
        /// <summary>
        /// These values equal SM0129's under the same names. A single switch with cases taken from
        /// both classes for the same action would have duplicate labels and would fail to build.
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582;
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287;
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335;
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099;
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461;
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905;
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345;
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005;
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643;
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604;
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293;
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122;
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087;
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848;
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578;
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428;
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805;
        /// <summary>
        /// SND_MOT_SM_SE_DOOR_CREAK_SLOW (4208365338) is a separate ID from
        /// SND_DF_SM_DOOR_CREAK_SLOW (351620461). The name's prefix, not the action it describes,
        /// decides which number is sent.
        /// </summary>
        public const uint SND_MOT_SM_SE_DOOR_CREAK_SLOW = 4208365338;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789;
        public const uint SND_MOT_SM_DOOR_CREAK_STOP = 207175357;
        public const uint SND_MOT_SM_DOOR_OPEN_SLOW = 2969260551;
        public const uint SND_MOT_SM_DOOR_CREAK_FAST = 3735591898;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_DOOR_OPEN_QUICK = 1194682377;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_DOOR_CREAK_FAST = 3156390165;
    }
}
