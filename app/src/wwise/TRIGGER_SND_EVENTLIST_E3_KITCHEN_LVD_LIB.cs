/*
 * Groups the numeric trigger IDs for one sound event list as public uint constants in an internal
 * class, so only this assembly can reference them. Each value is a const, so only the number
 * reaches the code that uses it, and renaming a constant changes nothing at runtime. Three entries
 * are marked obsolete.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_E3_KITCHEN_LVD_LIB : TRIGGER_BASE
    {
        
        public const uint SND_CLIP_E3_CLOCK_BELL = 2158418464U;
        
        public const uint SND_CLIP_E3_SINK_WATER_DROP = 2723831351U;
        
        public const uint SND_CLIP_E3_SM0017_PARTS_ROLL_H_L = 2998734582U;
        
        public const uint SND_CLIP_E3_SM0017_PARTS_ROLL_H_S = 419705692U;
        
        public const uint SND_CLIP_E3_SM0045_BREAK = 3652741265U;
        
        public const uint SND_CLIP_E3_SM0070_RATTLE_MOVE = 644215111U;
        
        public const uint SND_CLIP_E3_SM0070_RATTLE_MOVE_02 = 590829032U;
        
        public const uint SND_CLIP_E3_SM0091 = 2290561068U;
        
        public const uint SND_CLIP_E3_SM0098_FALL_TO_STAND = 3521937366U;
        
        public const uint SND_CLIP_E3_SM0214_BREAK_MIX = 386611145U;
        
        public const uint SND_AUTO_E3_DROP_BLOOD_LP = 362659526U;
        
        public const uint SND_AUTO_E3_RATTLES_WOOD_WINDOW = 1667682840U;
        
        public const uint SND_AUTO_E3_WINDOW_SLAP_WITH_WIND = 2114003220U;
        
        public const uint SND_AUTO_E3_KITCHEN_FEAR_RUMBLE_LP = 629807287U;
        
        /// <summary>
        /// Values use the full uint range: 4269604405 exceeds int.MaxValue, so an unchecked cast to
        /// int gives -25362891; keep such IDs as uint when passing them on.
        /// </summary>
        public const uint SND_AUTO_E3_LFE_LONG_IMP_01 = 4269604405U;
        
        public const uint SND_AUTO_E3_LFE_LONG_IMP_02 = 94773187U;
        
        public const uint SND_AUTO_E3_LFE_LONG_IMP_03 = 4025854376U;
        
        public const uint SND_AUTO_E3_LFE_SHORT_IMP_01 = 967580692U;
        
        public const uint SND_AUTO_E3_WOODEN_WINDOW_RUTTLE = 44362106U;
        
        public const uint SND_DF_BGM_E3_TITLE = 2304995572U;
        
        /// <summary>
        /// The name pairs this with SND_AUTO_E3_DROP_BLOOD_LP, but the two values are unrelated
        /// numbers and nothing here links them, so callers must pass each one themselves.
        /// </summary>
        public const uint SND_AUTO_STOP_E3_DROP_BLOOD_LP = 1978433763U;
        
        public const uint SND_AUTO_STOP_E3_KITCHEN_FEAR_RUMBLE_LP = 2437209052U;
        
        public const uint SND_AUTO_RATTLE_LOW_DIFFUSE_01 = 601563120U;
        
        public const uint SND_AUTO_STOP_RATTLE_LOW_DIFFUSE_01 = 1976313591U;
        
        public const uint SND_AUTO_E3_KNIFE_SCRATCH_01 = 3642335257U;
        
        public const uint SND_AUTO_E3_KNIFE_SCRATCH_02 = 1598010199U;
        
        public const uint SND_AUTO_E3_MIA_FOOTSTEP_01 = 3671195735U;
        
        public const uint SND_AUTO_E3_MIA_FOOTSTEP_02 = 2997291840U;
        
        public const uint SND_AUTO_E3_MIA_APPEAR_01 = 304477292U;
        
        public const uint SND_AUTO_E3_MIA_APPEAR_02 = 832368726U;
        
        public const uint SND_AUTO_E3_RUMBLE_01 = 1362727691U;
        
        public const uint SND_AUTO_E3_EM2000_WALK_START_01 = 3950010544U;
        
        public const uint SND_AUTO_E3_EM2000_WALK_START_02 = 963276525U;

        /// <summary>
        /// System.Obsolete with only a message makes each use a build warning rather than an error,
        /// so existing callers still compile; the message says the ID is scheduled for removal.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_EM2000_WALK_START_01 = 4265805214U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_EM2000_WALK_START_02 = 416788335U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_E3_KNIFE_SCRATCH = 1994348132U;
    }
}
