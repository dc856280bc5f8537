/*
 * Holds forty-one uint trigger IDs for one environment sound event list as internal constants,
 * none obsolete. The values are independent numbers: names that look like sets, such as the A to D
 * suffixes or the door open and close entries, share nothing in their values, so each must be
 * referenced by its own constant.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_ENV_E3_KITCHEN : TRIGGER_BASE
    {
        
        public const uint SND_AUTO_E3_AMB_BASE_OPEN_SPEACE_LP = 3489900654U;
        
        public const uint SND_AUTO_E3_AMB_INNER_SPEACE_LP = 2914777307U;
        
        public const uint SND_AUTO_E3_AMB_KITCHEN_LP = 720245196U;
        
        public const uint SND_AUTO_E3_GLASS_WIND_A_LP = 3529996556U;
        
        public const uint SND_AUTO_E3_HOWLING_WIND_A_LP = 3430344811U;
        
        public const uint SND_AUTO_E3_HOWLING_WIND_B_LP = 323380617U;
        
        /// <summary>
        /// Only this first insect entry lacks _LP; B, C and D carry it, so these names cannot be
        /// built from one pattern.
        /// </summary>
        public const uint SND_AUTO_E3_INSECT_CLICKS_A = 473421397U;
        
        public const uint SND_AUTO_E3_INSECT_CLICKS_B_LP = 2241760932U;
        
        public const uint SND_AUTO_E3_INSECT_CLICKS_C_LP = 36204352U;
        
        public const uint SND_AUTO_E3_INSECT_CLICKS_D_LP = 3948918496U;
        
        public const uint SND_AUTO_E3_MED_WIND_BLOWING = 4010383112U;
        
        public const uint SND_AUTO_E3_RAIN_INDOOR_A_LP = 2063963323U;
        
        public const uint SND_AUTO_E3_RAIN_INDOOR_B_LP = 317489693U;
        
        public const uint SND_AUTO_E3_RAIN_INDOOR_C_LP = 4142087944U;
        
        public const uint SND_AUTO_E3_SHACK_WIND_A_LP = 84358067U;
        
        public const uint SND_AUTO_E3_SHACK_WIND_B_LP = 3553116732U;
        
        /// <summary>
        /// Lower and upper door constants come in open and close pairs whose values are unrelated,
        /// for example 4039097423 for lower close and 25900506 for lower open.
        /// </summary>
        public const uint SND_AUTO_E3_SM0097_REFRIGERATOR_LOWER_DOOR_CLOSE = 4039097423U;
        
        public const uint SND_AUTO_E3_SM0097_REFRIGERATOR_LOWER_DOOR_OPEN = 25900506U;
        
        public const uint SND_AUTO_E3_SM0097_REFRIGERATOR_RUNNING_LP = 1871675459U;
        
        public const uint SND_AUTO_E3_SM0097_REFRIGERATOR_UPPER_DOOR_CLOSE = 3499269035U;
        
        public const uint SND_AUTO_E3_SM0097_REFRIGERATOR_UPPER_DOOR_OPEN = 1559773934U;
        
        public const uint SND_AUTO_E3_SM0110_CLOCK_TICK_LP = 2682499666U;
        
        public const uint SND_AUTO_E3_SM0114_FLAPPING_CURTAIN_L = 145902390U;
        
        public const uint SND_AUTO_E3_SM0114_FLAPPING_CURTAIN_S = 3866143629U;
        
        public const uint SND_AUTO_E3_SNAKE_HISSES_LP = 784743419U;
        
        public const uint SND_AUTO_E3_THUNDER_STRIKING = 2873965757U;
        
        public const uint SND_AUTO_E3_TOTAN_RATTLE_A_LP = 1674912913U;
        
        public const uint SND_AUTO_E3_TOTAN_RATTLE_B_LP = 1875169079U;
        
        public const uint SND_AUTO_E3_WIND_AGAINST_LP = 2250610536U;
        
        public const uint SND_AUTO_E3_WIND_BARN_LP = 1181356002U;
        
        public const uint SND_AUTO_E3_WIND_INTERIOR_WHISTLES_AND_HEAVY_RATTLES_LP = 1468217961U;
        
        public const uint SND_AUTO_E3_WINDMILL_WIND_LP = 2655240619U;
        
        /// <summary>
        /// The wood creak series has A, B, D and E but no C, so its letters cannot be generated in
        /// sequence.
        /// </summary>
        public const uint SND_AUTO_E3_WOOD_CREAK_A_LP = 778787291U;
        
        public const uint SND_AUTO_E3_WOOD_CREAK_B_LP = 2348738431U;
        
        public const uint SND_AUTO_E3_WOOD_CREAK_D_LP = 387757412U;
        
        public const uint SND_AUTO_E3_WOOD_CREAK_E_LP = 3596508666U;
        
        public const uint SND_AUTO_E3_CORNFIELD_LIGHT_WIND_LP = 1077225798U;
        
        /// <summary>
        /// 4252644424 is above int.MaxValue; cast unchecked to int it becomes -42322872, so pass it
        /// as uint.
        /// </summary>
        public const uint SND_AUTO_E3_KITCHEN_AMB_LP = 4252644424U;
        
        public const uint SND_AUTO_E3_WIND_HEAVY_CORN_FIELDS_A_LP = 2905272742U;
        
        public const uint SND_AUTO_E3_WINDMILL_RUSTY_LP = 3686014727U;
        
        public const uint SND_AUTO_E3_WIND_INTERIOR_WITH_HEAVY_RATTLE_LP = 946162047U;
    }
}
