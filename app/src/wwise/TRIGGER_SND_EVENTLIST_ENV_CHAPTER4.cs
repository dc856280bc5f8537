namespace app.wwise
{
    /// <summary>
    /// Holds the trigger IDs for chapter 4 environment sounds as uint constants. C# copies const
    /// values into every call site at compile time, so changing a value only takes effect in code
    /// that is rebuilt. The class has no access modifier, which makes it internal and limits
    /// callers to this assembly. The number is what identifies a sound; the name is only a label
    /// for it. Keep each value exactly as the sound side expects it, and never give two constants
    /// the same number. Most play IDs are followed by a STOP ID with the same name plus STOP.
    /// Entries without one, such as the IRON_SAND, METAL_PIPE_CREAK and MACHINE_SOUND groups, have
    /// no stop constant in this table. System.Obsolete without the error flag only raises a
    /// compiler warning, so members marked that way still build and still work until they are
    /// deleted.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_ENV_CHAPTER4 : TRIGGER_BASE
    {
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 外の世界で微かに聞こえる環境音が鳴る。
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_OUTDOOR_BASE_B_LP = 1167221755U;
        /// <summary>
        /// 【STOP】    【要素】  【Chapter4】 外の世界で微かに聞こえる環境音が止まる
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_C4_OUTDOOR_BASE_B_LP = 721119951U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 がさ、がさっ
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_CREAK_A = 2567817983U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 がさ、がさっ
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SHIP_CREAK_A = 4079063508U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 ペタ、ペタ
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_CREAK_B = 3028915232U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 ペタ、ペタ
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SHIP_CREAK_B = 3091372533U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 ミシ・・・　ミシ
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_CREAK_C = 3001685147U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 ミシ・・・　ミシ
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SHIP_CREAK_C = 1441470363U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 ギシギシと鳴る
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_CREAK_D = 604890918U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 ギシギシと鳴る
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SHIP_CREAK_D = 1024796384U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 外の世界で微かに聞こえる環境音が鳴る。
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_OUTDOOR_LAKE_LP = 2618052148U;
        /// <summary>
        /// 【STOP】    【要素】  【Chapter4】 外の世界で微かに聞こえる環境音が止まる
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_C4_OUTDOOR_LAKE_LP = 3113247387U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 不気味な関数が鳴る。
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_EERIE = 1383255880U;
        /// <summary>
        /// 【STOP】    【要素】  【Chapter4】 不気味な関数が止まる。
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_C4_EERIE = 664086106U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 微かな隙間風が鳴る
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_DRAFT_WIND_A = 163225140U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 微かな隙間風が鳴る
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_DRAFT_WIND_A = 3006156445U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 微かな隙間風が鳴る
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_DRAFT_WIND_B = 324880211U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 微かな隙間風が鳴る
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_DRAFT_WIND_B = 2979858347U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 金属の軋む音がループする
        /// </summary>
        public const uint SND_COL_ENV_LAY_C4_METAL_CREAKS_A_LP = 3211663071U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 金属の軋む音がループする
        /// </summary>
        public const uint SND_COL_STOP_ENV_LAY_C4_METAL_CREAKS_A_LP = 807826635U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 金属の軋む音がループする
        /// </summary>
        public const uint SND_COL_ENV_LAY_C4_METAL_CREAKS_B_LP = 4055820774U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 金属の軋む音がループする
        /// </summary>
        public const uint SND_COL_STOP_ENV_LAY_C4_METAL_CREAKS_B_LP = 2924504535U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 金属の軋む音がループする
        /// </summary>
        public const uint SND_COL_ENV_LAY_C4_METAL_CREAKS_C_LP = 3937977329U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 金属の軋む音がループする
        /// </summary>
        public const uint SND_COL_STOP_ENV_LAY_C4_METAL_CREAKS_C_LP = 3251050537U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 金属の軋む音がループする
        /// </summary>
        public const uint SND_COL_ENV_LAY_C4_METAL_CREAKS_D_LP = 378242394U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 金属の軋む音がループする
        /// </summary>
        public const uint SND_COL_STOP_ENV_LAY_C4_METAL_CREAKS_D_LP = 1906964699U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 葉のこすれるような音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_FOREST_LEAF_A = 681176138U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 葉のこすれるような音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_FOREST_LEAF_A = 2760618597U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 枯れ葉が小さくこすれ合うような音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_FOREST_LEAF_B = 4192317629U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 枯れ葉が小さくこすれ合うような音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_FOREST_LEAF_B = 604405507U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 葉擦れ
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_FOREST_LEAF_C = 192702180U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 葉擦れ
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_FOREST_LEAF_C = 4193234710U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 葉擦れ
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_FOREST_LEAF_D = 1831306255U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 葉擦れ
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_FOREST_LEAF_D = 3801465810U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 葉擦れ
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_FOREST_LEAF_E = 1201998335U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 葉擦れ
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_FOREST_LEAF_E = 421820920U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 短い葉擦れ
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_FOREST_LEAF_A_SHORT = 2373717547U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 短い葉擦れ
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_FOREST_LEAF_A_SHORT = 3337357454U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 葉擦れ
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_FOREST_LEAF_B_SHORT = 2271751481U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 葉擦れ
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_FOREST_LEAF_B_SHORT = 2513607117U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 湖の横の小水音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_LAKE_NEAR_C = 932273868U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 湖の横の小水音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_LAKE_NEAR_C = 1419416252U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 エアコンの音が微かに鳴る。（空間が位置を持つ）
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_LARGE_ROOM_BASE = 3095465580U;
        /// <summary>
        /// 【STOP】    【要素】  【Chapter4】 エアコンの音が微かに鳴る。
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_C4_LARGE_ROOM_BASE = 3153866744U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 波の音が微かに鳴る。
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_SEA_A = 70576398U;
        /// <summary>
        /// 【STOP】    【要素】  【Chapter4】 波の音が微かに鳴る。
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_C4_SEA_A = 439107299U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 文字通り風切り音が鳴りまくる船の外の環境音
        /// </summary>
        public const uint SND_COL_ENV_AMB_LAY_CH4_WIND_NEAR_EAR = 81437684U;
        /// <summary>
        /// 【STOP】    【要素】  【Chapter4】 文字通り風切り音が鳴りまくる船の外の環境音
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_LAY_CH4_WIND_NEAR_EAR = 1677629465U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 壊れるような音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_BREAK_A = 658364658U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 壊れるような音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SHIP_BREAK_A = 876578039U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 壊れるような音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_BREAK_B = 2348792757U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 壊れるような音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SHIP_BREAK_B = 1821840184U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 壊れるような音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_BREAK_C = 3575696019U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 壊れるような音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SHIP_BREAK_C = 1402926263U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 壊れるような音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_BREAK_D = 3867888500U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 壊れるような音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SHIP_BREAK_D = 945796921U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 ずりずり
        /// </summary>
        public const uint SND_COL_ENV_LAY_C4_SHIP_MOVE = 1363777985U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 ずりずり
        /// </summary>
        public const uint SND_COL_STOP_ENV_LAY_C4_SHIP_MOVE = 3006635170U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 ゆれ
        /// </summary>
        public const uint SND_COL_ENV_LAY_C4_SHIP_STORM = 1344193988U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 ゆれ
        /// </summary>
        public const uint SND_COL_STOP_ENV_LAY_C4_SHIP_STORM = 3558900532U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 風の音が吹き込んでくる。
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_STAIRWELL_WIND = 3197891505U;
        /// <summary>
        /// 【STOP】    【要素】  【Chapter4】 風の音が吹き込んでくる。
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_C4_STAIRWELL_WIND = 3789933814U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 棚の金属が揺れるようなカタカタという音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_GARAGE_SWAY_A = 2802530647U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 棚の金属が揺れるようなカタカタという音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_GARAGE_SWAY_A = 577963214U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 ドリッる 要するに雨だれが落ちる音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_GARAGE_SWAY_B = 3166949722U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 ドリッる 要するに雨だれが落ちる音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_GARAGE_SWAY_B = 394410969U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 隙間風のような轟音
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_CLOSURE_WIND = 987293593U;
        /// <summary>
        /// 【STOP】    【要素】  【Chapter4】 隙間風のような轟音
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_C4_CLOSURE_WIND = 3732059426U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 ブレーカー室隙間風
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_WIND_A = 1148177070U;
        /// <summary>
        /// 【STOP】    【要素】  【Chapter4】 ブレーカー室隙間風
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_C4_WIND_A = 1223003463U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 高速移動時の風切り音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_WHOOSH_A = 2228933744U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 高速移動時の風切り音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_WHOOSH_A = 3995955830U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 金属を引きずるような音（既存のアセットかも）
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_METAL_DRAG_A = 608238392U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 金属を引きずるような音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_METAL_DRAG_A = 3681430830U;
        /// <summary>
        /// [OCL] 【要素】 【Chapter4】 バキバキ移動エフェクト
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_FUN_MOVE = 2091265743U;
        /// <summary>
        /// [OCL-STOP] 【要素】 【Chapter4】 バキバキ移動エフェクト
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_FUN_MOVE = 3961342924U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 ゴーッという隙間風音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_DRAFT_WIND_A = 2282430232U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 ゴーッという隙間風音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SHIP_DRAFT_WIND_A = 3205861025U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 ヒューヒューという細い隙間から吹く風
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_DRAFT_WIND_B = 3413860120U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 ヒューヒューという細い隙間から吹く風
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SHIP_DRAFT_WIND_B = 2321614536U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 鋭いヒュウゥ―ッという突き刺すような吹き抜け風
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_DRAFT_WIND_C = 3072729610U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 鋭いヒュウゥ―ッという突き刺すような吹き抜け風
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SHIP_DRAFT_WIND_C = 2809253589U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 通風ダクト: 風と、ダクトらしい金属がこすれる音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_DUCT_HIT_A = 3112029566U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 通風ダクト: 風と、ダクトらしい金属がこすれる音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_DUCT_HIT_A = 2355322758U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 通風ダクト: シュ―シュ―という高めの風音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_DUCT_HIT_B = 1994899191U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 通風ダクト: シュ―シュ―という高めの風音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_DUCT_HIT_B = 3744898149U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 通風ダクト: ギイ、ギイッという金属の微かな軋み
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_DUCT_SWAY_A = 3160274594U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 通風ダクト: ギイ、ギイッという金属の微かな軋み
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_DUCT_SWAY_A = 3803094790U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 通風ダクト:ゴー・・・というこもった風音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_DUCT_SWAY_B = 285742942U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 通風ダクト:ゴー・・・というこもった風音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_DUCT_SWAY_B = 421430769U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 通風ダクト: 金属のきしむような音と、風のプレッシャー
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_DUCT_SWAY_C = 2362656358U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 通風ダクト: 金属のきしむような音と、風のプレッシャー
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_DUCT_SWAY_C = 397991761U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 フェンスが激しく揺れる音（1回鳴ったらStopするまで繰り返し）
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_FENCE_SWAY_01 = 3836259636U;
        /// <summary>
        /// 【STOP】     【要素】  【Chapter4】 フェンスが激しく揺れる音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_FENCE_SWAY_01 = 2505356015U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 フェンスの鉄の棒にの揺れ音（周囲のジェネラル環境音と鉄棒のポジションに合わせて再生）
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_FENCE_SWAY_B_LP_01 = 1903317818U;
        /// <summary>
        /// 【STOP】     【要素】  【Chapter4】 フェンスの鉄の棒にの揺れ音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_FENCE_SWAY_B_LP_01 = 3330747750U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 フェンスに吊るしてある鉄の棒が当たる音とか揺れる音、風切り音（周囲のジェネラル環境音と鉄棒のポジションに合わせて再生）
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_FENCE_SWAY_C_LP_01 = 2929522057U;
        /// <summary>
        /// 【STOP】     【要素】  【Chapter4】 フェンスに吊るしてある鉄の棒が当たる音とか揺れる音、風切り音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_FENCE_SWAY_C_LP_01 = 1208921813U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 床下が軋む音（足場板が揺れていると鳴るような）
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_UNDER_METAL_CREAK_A = 3925733490U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 床下が軋む音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_UNDER_METAL_CREAK_A = 4076077799U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 床下の金属の軋み
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_UNDER_METAL_CREAK_B = 2231677708U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 床下の金属の軋み
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_UNDER_METAL_CREAK_B = 2257202962U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 海面激しく波立つ音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_UNDER_METAL_CREAK_C = 1518916215U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 海面激しく波立つ音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_UNDER_METAL_CREAK_C = 2743673121U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 甲板を叩くような波音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_UNDER_METAL_CREAK_D = 1865272458U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 甲板を叩くような波音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_UNDER_METAL_CREAK_D = 577939780U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 屋内の静かなるLowパスの環境音
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_INDOOR_ROOM_SILENT_LP = 509336422U;
        /// <summary>
        /// 【STOP】    【要素】  【Chapter4】 屋内の静かなるLowパスの環境音
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_C4_INDOOR_ROOM_SILENT_LP = 834681715U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 静かに寄せてはかえす処理がかかっている波の音
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_LAY_LAKE_WAVE = 1230953130U;
        /// <summary>
        /// 【STOP】    【要素】  【Chapter4】 静かに寄せてはかえす処理がかかっている波の音
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_C4_LAY_LAKE_WAVE = 107858866U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 風のややはっきり聞こえる波音重複させない感じ
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_OUTSIDE_WIND = 3199433461U;
        /// <summary>
        /// 【STOP】    【要素】  【Chapter4】 風のややはっきり聞こえる波音重複させない感じ
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_C4_OUTSIDE_WIND = 1299319998U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 湖の水をかいている時の水が後ろにつたわっていくような音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_LAKE_BUBBLE_A = 94276844U;
        /// <summary>
        /// 【STOP】   【要素】  【Chapter4】 湖の水をかいている時の水が後ろにつたわっていくような音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_LAKE_BUBBLE_A = 232523119U;
        /// <summary>
        /// [COL]【要素】 【Chapter4】 枯れ枝を踏むような砕けるような音と石を踏む音（誰かが近づいてくるような、クエストのエネミーが反応したりするような）Loop
        /// </summary>
        public const uint SND_COL_ENV_LAY_C4_FOREST_WOOD_BREAK_LP = 2469747657U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 枯れ枝を踏むような砕けるような音
        /// </summary>
        public const uint SND_COL_STOP_ENV_LAY_C4_FOREST_WOOD_BREAK_LP = 1919056355U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 配管パイプから下っていく水の音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_TANK_DRAIN_PIPE_GURGLE = 1569439932U;
        /// <summary>
        /// [COL-STOP] 【要素】 【Chapter4】 配管パイプから下っていく水の音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_TANK_DRAIN_PIPE_GURGLE = 2798492162U;
        /// <summary>
        /// [COL]【要素】 【Chapter4】 湖の向こう側から微かに聞こえる音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_LAKE_ONESHOT_A = 1891161850U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 湖の向こう側から微かに聞こえる音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_LAKE_ONESHOT_A = 1077090990U;
        /// <summary>
        /// [COL_LP]【要素】 【Chapter4】 湖の向こう側から微かに聞こえる音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_LAKE_ONESHOT_B = 4234930671U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 湖の向こう側から微かに聞こえる音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_LAKE_ONESHOT_B = 2013128186U;
        /// <summary>
        /// [COL]【要素】 【Chapter4】 湖の向こう側から微かに聞こえる音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_LAKE_ONESHOT_C = 2630661786U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 湖の向こう側から微かに聞こえる音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_LAKE_ONESHOT_C = 619035384U;
        /// <summary>
        /// [COL]【要素】 【Chapter4】 湖の向こう側から微かに聞こえる音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_LAKE_ONESHOT_D = 4043774560U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 湖の向こう側から微かに聞こえる音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_LAKE_ONESHOT_D = 80408589U;
        /// <summary>
        /// [COL]【要素】 【Chapter4】 湖の向こう側から微かに聞こえる音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_LAKE_ONESHOT_E = 3705171519U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 湖の向こう側から微かに聞こえる音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_LAKE_ONESHOT_E = 4074884330U;
        /// <summary>
        /// [COL]【要素】 【Chapter4】 湖の向こう側から微かに聞こえる音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_LAKE_ONESHOT_F = 775979552U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 湖の向こう側から微かに聞こえる音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_LAKE_ONESHOT_F = 2475208478U;
        /// <summary>
        /// [COL_LP]【要素】 【Chapter4】 【xxxxxxxxx用】
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_WHOOSH_A_LONG = 3944578511U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 【xxxxxxxxx用】
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_WHOOSH_A_LONG = 1097647227U;
        /// <summary>
        /// [AUTO_IN] 【要素】 【Chapter4】 洗濯機・乾燥機
        /// </summary>
        public const uint SND_AUTO_ENV_POS_C4_WASHER_DRYER_HUM = 1749985902U;
        /// <summary>
        /// 【AUTO_OUT】 【要素】 【Chapter4】洗濯機・乾燥機
        /// </summary>
        public const uint SND_AUTO_STOP_ENV_POS_C4_WASHER_DRYER_HUM = 908050164U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 緊急速度上昇時に鳴るアラーム音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_EMERGENCY_ALARM = 156527968U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 緊急速度上昇時に鳴るアラーム音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_EMERGENCY_ALARM = 3522718727U;
        /// <summary>
        /// [COL]【要素】 【Chapter4】 焚き火の小枝が時々鳴りはぜる音。ゴミ缶A
        /// </summary>
        public const uint SND_COL_ENV_C4_SE_FIRE_A = 1609094576U;
        /// <summary>
        /// [COL-STOP]【要素】 【Chapter4】 小枝が時々鳴りはぜる音。ゴミ缶A
        /// </summary>
        public const uint SND_COL_STOP_ENV_C4_SE_FIRE_A = 3010173245U;
        /// <summary>
        /// [COL]【要素】 【Chapter4】 焚き火の小枝が時々鳴りはぜる音。ゴミ缶B
        /// </summary>
        public const uint SND_COL_ENV_C4_SE_FIRE_B = 1981609592U;
        /// <summary>
        /// [COL-STOP]【要素】 【Chapter4】 小枝が時々鳴りはぜる音。ゴミ缶B
        /// </summary>
        public const uint SND_COL_STOP_ENV_C4_SE_FIRE_B = 2310239559U;
        /// <summary>
        /// [COL]【要素】 【Chapter4】 焚き火の小枝が時々鳴りはぜる音。ゴミ缶C
        /// </summary>
        public const uint SND_COL_ENV_C4_SE_FIRE_C = 3459862344U;
        /// <summary>
        /// [COL-STOP]【要素】 【Chapter4】 小枝が時々鳴りはぜる音。ゴミ缶C
        /// </summary>
        public const uint SND_COL_STOP_ENV_C4_SE_FIRE_C = 2883248408U;
        /// <summary>
        /// [COL]【要素】 【Chapter4】 焚き火の小枝が時々鳴りはぜる音。ゴミ缶D
        /// </summary>
        public const uint SND_COL_ENV_C4_SE_FIRE_D = 2814289195U;
        /// <summary>
        /// [COL-STOP]【要素】 【Chapter4】 小枝が時々鳴りはぜる音。ゴミ缶D
        /// </summary>
        public const uint SND_COL_STOP_ENV_C4_SE_FIRE_D = 3339455183U;
        /// <summary>
        /// [COL]【要素】 【Chapter4】 焚き火の小枝が時々鳴りはぜる音。トンネル
        /// </summary>
        public const uint SND_COL_ENV_C4_SE_FIRE_FAR = 2310672081U;
        /// <summary>
        /// [COL-STOP]【要素】 【Chapter4】 小枝が時々鳴りはぜる音。トンネル
        /// </summary>
        public const uint SND_COL_STOP_ENV_C4_SE_FIRE_FAR = 1513088325U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 窓に当たる雨風が強まる音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_WINDOW_STORM = 1727159643U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 窓に当たる雨風が強まる音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SHIP_WINDOW_STORM = 1620628673U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 機械室
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_MACHINE_ROOM = 2920489163U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 機械室
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_C4_MACHINE_ROOM = 2499916085U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 空調からの吹き出し音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_AIR_FLOW_A = 2794562481U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 空調からの吹き出し音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_AIR_FLOW_A = 2467585818U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 空調からの吹き出し音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_AIR_FLOW_B = 1540350677U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 空調からの吹き出し音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_AIR_FLOW_B = 768297703U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 空調からの吹き出し音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_AIR_FLOW_C = 2646653738U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 空調からの吹き出し音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_AIR_FLOW_C = 3961893529U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 船のエンジン音。基本的に空間定義店で鳴らす。
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_ENGIN_A = 444727079U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 船のエンジン音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SHIP_ENGIN_A = 4013836753U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 船のエンジン音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_ENGIN_B = 4025816765U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 船のエンジン音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SHIP_ENGIN_B = 400444630U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 ポンプ: 故障してるっぽい音（タグ：s04_06動作）
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SM0304_PUMP_BROKEN = 2182270486U;
        /// <summary>
        /// [OCL-STOP] 【要素】 【Chapter4】 ポンプ: 故障してるっぽい音（タグ：s04_06動作）
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SM0304_PUMP_BROKEN = 2909734066U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 ポンプ: モールド・まきまきしながら流れる水音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SM0304_PUMP_MOLD_FLOW = 303218699U;
        /// <summary>
        /// [OCL-STOP] 【要素】 【Chapter4】 ポンプ: モールド・まきまきしながら流れる水音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SM0304_PUMP_MOLD_FLOW = 2303231748U;
        /// <summary>
        /// [LP-START] 【要素】 【Chapter4】 ポンプ: 動作音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SM0304_PUMP_MOVE = 822079053U;
        /// <summary>
        /// [LP-END] 【要素】 【Chapter4】 ポンプ: 動作音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_SM0304_PUMP_MOVE = 3016924438U;
        /// <summary>
        /// [COL_LOOP] 【要素】 【Chapter4】 船内が壊れていく音: 低い音のポップ。ポップ音がしたらstopさせる。
        /// </summary>
        public const uint SND_COL_ENV_LAY_C4_SHIP_BREAK_CREAK_A = 1768002338U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 船内が壊れていく音
        /// </summary>
        public const uint SND_COL_STOP_ENV_LAY_C4_SHIP_BREAK_CREAK_A = 784122263U;
        /// <summary>
        /// [COL_LOOP] 【要素】 【Chapter4】 船内が壊れていく音: ビビった音
        /// </summary>
        public const uint SND_COL_ENV_LAY_C4_SHIP_BREAK_CREAK_B = 580692987U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 船内が壊れていく音
        /// </summary>
        public const uint SND_COL_STOP_ENV_LAY_C4_SHIP_BREAK_CREAK_B = 2868994286U;
        /// <summary>
        /// [COL_LOOP] 【要素】 【Chapter4】 船内が壊れていく音: ビビった音
        /// </summary>
        public const uint SND_COL_ENV_LAY_C4_SHIP_BREAK_CREAK_C = 1525490972U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 船内が壊れていく音
        /// </summary>
        public const uint SND_COL_STOP_ENV_LAY_C4_SHIP_BREAK_CREAK_C = 2099670540U;
        /// <summary>
        /// [COL]【要素】 【Chapter4】 枯れ枝を踏むような砕けるような音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_FOREST_WOOD_BREAK_LP = 206094194U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 枯れ枝を踏むような音
        /// </summary>
        public const uint SND_COL_STOP_ENV_POS_C4_FOREST_WOOD_BREAK_LP = 1093869892U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 砂場で遊ぶ音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_IRON_SAND_A = 2222475518U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 砂場で遊ぶ音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_IRON_SAND_B = 2829838632U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 金属パイプの軋み
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_METAL_PIPE_CREAK_A = 1870610745U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 金属パイプの軋み
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_METAL_PIPE_CREAK_B = 800158072U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 金属パイプの軋み
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_METAL_PIPE_CREAK_C = 3940323820U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 金属パイプの軋み
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_METAL_PIPE_CREAK_D = 462063059U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 金属パイプの軋み
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_METAL_PIPE_CREAK_E = 718412372U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 金属パイプの軋み
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_METAL_PIPE_CREAK_F = 2189745254U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 客室・ベランダ等 リバーブと着弾が弱め
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_OUTDOOR_BASE_SHORT = 930607309U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 【分類】エアコンの室外機と木が揺れる音
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_SHIP_SILENT_A = 1487478096U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 老朽化しきったビルの地下
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_UNDERGROUND = 438746069U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 老朽化しきったビルの地下
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_UNDERGROUND_BASE_B = 2071530313U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 夜の虫の声
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_INSECT_NIGHT_B = 1614690385U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 夜の虫の声 環境に定義しています。
        /// </summary>
        public const uint SND_COL_ENV_LAY_C4_INSECT_NIGHT_B = 2306167207U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 シリアルを踏んで主人公にゲシ、っと蹴られている男の音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_HIT_A = 1867979104U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 屋根がはためく音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_ROOF_SWAY_A = 3675010375U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 金属の軋む音 そりそり・・・ひっく・・・ひっく
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_ROOF_SWAY_B = 78638066U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 金属の軋む音²　ゴゴゴ・・・・ミシミシミシメキメキ 遠い
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_ROOF_SWAY_C = 281432519U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 モールドが流れている表現_川の流れの音_a
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_MOLD_FLOWING_A = 2901469810U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】モールドが流れている表現_川の流れの音_b
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_MOLD_FLOWING_B = 3005612432U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】屋内の廊下を歩くと響く風の音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_UNDERGROUND_WIND = 2554455503U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 機械室の水溜をけとばしたときになる水のはじける音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_PUDDLE_A = 2402888505U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 廊下の荒廃した場所に入ってから、instaplayで鳴らす環境音
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_SHIP_CORRIDOR_A = 1701275352U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 木の建物が風や振動で軋むような音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_OLD_WOOD_CREAK_F = 491256796U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 木の建物が風や振動で軋むような音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_OLD_WOOD_CREAK_G = 2822685526U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 木の建物が風や振動で軋むような音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_OLD_WOOD_CREAK_H = 3842230823U;
        /// <summary>
        /// [COL_LP]【要素】 【Chapter4】 木の建物が風や振動で軋むような音
        /// </summary>
        public const uint SND_COL_ENV_LAY_C4_WOOD_CREAK_RAP_LP = 169179374U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 船内環境音
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_ENGINE_GUEST_ROOM = 4139258215U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 船内へ水が入ってくる音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_WAVE_HIT_LP = 3237223845U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 機械音のヴォリュームが大きいのがA、まとめて環境化に記述。（個別にラベリング）
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_MACHINE_SOUND_A_A = 2071524077U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 機械音のヴォリュームが大きいのがA、まとめて環境化に記述。（個別にラベリング）
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_MACHINE_SOUND_A_B = 3472193655U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 機械音のヴォリュームが大きいのがA、まとめて環境化に記述。（個別にラベリング）
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_MACHINE_SOUND_A_C = 256942267U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 機械音のヴォリュームが低めがB
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_MACHINE_SOUND_B_A = 2141024628U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 機械音のヴォリュームが低めがB
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_MACHINE_SOUND_B_B = 2373342529U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 機械音のヴォリュームが低めがB
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_MACHINE_SOUND_C = 1553689097U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 低いうめき声
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_CREAK_A_FAST = 188374892U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 ぎしぎし。小さい揺れや、第三章だと低いうめき声（タグS03_06C動作で）
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_SHIP_CREAK_B_FAST = 1497507616U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 夜の虫達の鳴き声。最初はC。夜が長いのでCとLのみ使用。
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_INSECT_NIGHT_A_LONG = 1831299021U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 夜の虫達の鳴き声。違う音B ランダム要素A
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_INSECT_NIGHT_B_LONG = 1025564892U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 夜の虫達の鳴き声。違う音B ランダム要素A
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_INSECT_NIGHT_C_LONG = 3408222103U;
        /// <summary>
        /// [COL] Chapter4 夜虫一個とアウトドアbase
        /// </summary>
        public const uint SND_COL_ENV_AMB_LAY_CH4_NEAR_EAR_AND_OUTSIDE_BASE_B = 3517700301U;
        /// <summary>
        /// [COL] Chapter4 エアコンの音が微かに鳴る。（空間が位置を持つ）
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_SHIP_UNDER_LARGE_ROOM = 1640010967U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 床下
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_INDOOR_KITCHEN = 2792233717U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 窓のカタカタ鳴る音。（右耳）
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_WINDOW_RATTLE_A = 2374329867U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 窓のカタカタ鳴る音。（右耳）
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_WINDOW_RATTLE_B = 3616136840U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 窓に微かなスキマ風
        /// </summary>
        public const uint SND_COL_ENV_SE_C4_DRAFT_WIND_WINDOW_A = 2525575365U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 窓に微かなスキマ風
        /// </summary>
        public const uint SND_COL_ENV_SE_C4_DRAFT_WIND_WINDOW_B = 994835976U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 屋外環境音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_OUTDOOR_BASE_LONG = 871955484U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 風と金属の軋み
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_BRIDGE_CREAK = 3034707834U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 車の下 足場が降りている時に風と一緒に鳴る金属
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_BRIDGE_CREAK_B = 2255145711U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 足場板を歩くと軋むような音（こちらに向かって左上が掲示板がついているほう）
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_TOTAN_SWAY_A = 1146915900U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 足場板を歩くと軋むような音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_TOTAN_SWAY_B = 2431365743U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 足場板を歩くと軋むような音（向かって右下ベンチがあるほう）
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_TOTAN_SWAY_C = 2304159775U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】湿っぽい木が軋む音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_WOOD_CREAK_WET = 3348682644U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】湿っぽい木が軋む音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_WOOD_CREAK_WET_B = 633324796U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】湿っぽい木が軋む音²
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_WOOD_CREAK_WET_C = 3480663034U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 ルーカスの横から出る下りる階段からする風の音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_LUCAS_STAIRS_WIND = 338633758U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 【洞窟】でっかい洞窟　空間部分の洞窟の長い環境音
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_CAVE_LARGE_LP = 4017554339U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 【洞窟】でっかい洞窟　空間部分の洞窟の中ぐらいの環境音
        /// </summary>
        public const uint SND_COL_ENV_AMB_C4_CAVE_MID_LP = 583905014U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 洞窟の中で石が落ちるような音
        /// </summary>
        public const uint SND_COL_ENV_LAY_C4_CAVE_ROCK_FALL = 3134052498U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 【洞窟に奥】石が転がるような音。奥に雪が落ちる音。
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_CAVE_ROCK_FALL_A = 4053083268U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 【洞窟に奥】雪が落ちる音。
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_CAVE_ROCK_FALL_B = 3122288100U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 【洞窟に奥】石が転がるような音。奥。
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_CAVE_ROCK_FALL_C = 254864510U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter4】 【洞窟/ハイダが落ちる部屋】 しずくの落ちる音。
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_UNDER_WATER_DROP_SINGLE_LP = 709051138U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 【洞窟内で通路を進んで、右折したところ】　微かに風が流れているっぽさがある環境音
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_UNDERGROUND_DRAFT_WIND = 1004374023U;
        /// <summary>
        /// This entry has no summary and no STOP partner, so nothing in this table stops it. The
        /// summary just above it belongs to the previous constant, not to this one.
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_CAVE_SAND_FALL_A = 557861313U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 クモの大きい道具の部屋に入ると、スタッタタッと音に対して明らかに響いている反響の音がする。
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_CAVE_SAND_FALL_B = 2421277186U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 Drips Loop は Qダッシュ高速を利用してsingle loopをたくさん流しています。
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_UNDER_WATER_DROP_WATER_A_LP = 3750389300U;
        /// <summary>
        /// Like the entry at CAVE_SAND_FALL_A, this has no summary and no STOP partner. The Drips
        /// Loop summary above it describes UNDER_WATER_DROP_WATER_A_LP only.
        /// </summary>
        public const uint SND_COL_ENV_POS_C4_CAVE_WIND_A = 2302012798U;
        /// <summary>
        /// [COL] Chapter4 洞窟
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_C4_CAVE_LP = 2040534103U;
        /// <summary>
        /// 【STOP】  【要素】 【Chapter4】 洞窟
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_C4_CAVE_LP = 1789784350U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 カルラが消えて船に侵入してきた初期の音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_ENV_POS_C4_SHIP_HIT_A = 2828249291U;
        /// <summary>
        /// [COL] 【分類】エアコンの室外機と木が揺れる音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_ENV_AMB_C4_SHIP_SILENT_A = 381824007U;
        /// <summary>
        /// [COL] Chapter4 老朽化しきったビルの地下
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_ENV_AMB_C4_UNDERGROUND = 2785144261U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 老朽化しきったビルの地下
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_ENV_AMB_C4_UNDERGROUND_BASE_B = 2513334890U;
        /// <summary>
        /// [COL] 【要素】 【Chapter4】 夜の虫の声
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_ENV_POS_C4_INSECT_NIGHT_B = 169509907U;
        /// <summary>
        /// [AUTO_IN] 【要素】 【Chapter4】 ポンプ: 故障してるっぽい音（タグ：s04_06動作）
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_SM0304_PUMP_BROKEN = 3118174971U;
        /// <summary>
        /// This is the stop for the obsolete SND_COL_ENV_POS_SM0304_PUMP_BROKEN just above it.
        /// Delete the two together, or callers still using the start ID lose the only constant here
        /// that stops it. The C4-named pair near the chapter 4 pump entries uses different numbers,
        /// so swapping one pair for the other means changing the value as well as the name.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_SM0304_PUMP_BROKEN = 4246547583U;
        /// <summary>
        /// [AUTO_IN] 【要素】 【Chapter4】 ポンプ: モールド・まきまきしながら流れる水音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_SM0304_PUMP_MOLD_FLOW = 455054736U;
        /// <summary>
        /// This is the stop for the obsolete SM0304_PUMP_MOLD_FLOW start above it. It is marked
        /// Obsolete with the same warning-only attribute, so existing callers keep compiling until
        /// both are removed.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_SM0304_PUMP_MOLD_FLOW = 79317847U;
        /// <summary>
        /// [LP-START] 【要素】 【Chapter4】 ポンプ: 動作音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_SM0304_PUMP_MOVE = 3760629897U;
        /// <summary>
        /// This is the stop for the obsolete SM0304_PUMP_MOVE start above it. The live C4 pump pair
        /// marks its start and end as LP-START and LP-END. Remove this together with its start.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_SM0304_PUMP_MOVE = 2985019797U;
        /// <summary>
        /// [COL] Chapter4 洞窟
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_ENV_AMB_C4_CAVE_LP = 3496765616U;
        /// <summary>
        /// [COL_LOOP] Chapter4 洞窟
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_STOP_ENV_AMB_C4_CAVE_LP = 591684558U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 家の周囲の屋外環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_BASE_GARDEN_AREA1_LP = 3066841044U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】　ゲームスタート時の屋外環境音(燃えていないとき)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_BASE_DAY_FINE_LP = 95142948U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】　淀み場の様な場を、積層でかける環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_BASE_LOW_LP = 1182978272U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】　昼の木の虫の音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_BASE_INSECT_OLDHOUSE1FWALLINSIDE01_LP = 1201968102U;
        /// <summary>
        /// This group of obsolete IDs has no summaries. The names alone pair starts with stops, and
        /// the stops sit further down rather than next to their starts.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_OUTDOOR_BASE = 3341788355U;
        /// <summary>
        /// The stop for this INDOOR_BASE start is SND_COL_STOP_ENV_AMB_INDOOR_BASE, a few entries
        /// below.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_INDOOR_BASE = 3672481133U;
        /// <summary>
        /// Its stop follows directly. Both are obsolete and should go together.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_SE_DRAFT_WIND_A = 3516327144U;
        /// <summary>
        /// This is the stop for SND_COL_ENV_SE_DRAFT_WIND_A just above.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_SE_DRAFT_WIND_A = 3391775103U;
        /// <summary>
        /// The start name ends in _LP, but the stop below does not. The pair is matched only by the
        /// rest of the name, so a search on the full start name will not find the stop.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_INDOOR_KITCHEN_LP = 506709738U;
        /// <summary>
        /// This is the stop for INDOOR_KITCHEN_LP above, despite the missing _LP suffix.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_INDOOR_KITCHEN = 3323383638U;
        /// <summary>
        /// This is the stop for SND_COL_ENV_AMB_INDOOR_BASE, declared four entries earlier.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_INDOOR_BASE = 4090226538U;
        /// <summary>
        /// This is the stop for SND_COL_ENV_AMB_OUTDOOR_BASE, which opens this group without a
        /// summary.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_OUTDOOR_BASE = 784250734U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】　淀み場の様な場を、積層でかける環境音(軽量版)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_INDOOR_ROOM_SILENT_LP = 1065030407U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】　淀み場の様な場を、積層でかける環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_INDOOR_ROOM_SILENT_LP = 1685685820U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 シャワーから水が下に一定の間隔で落ちる音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_SHOWER_DRIP = 3259252537U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 配水管から水が流れている音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_TOILET_PIPE = 1169906198U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 室内の風呂場の環境音ダウンサンプリング-
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_INDOOR_BATHROOM_LP = 144426120U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 室内の風呂場の環境音ダウンサンプリング
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_INDOOR_BATHROOM_LP = 1849756792U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 シャワーから水が下に一定の間隔で落ちる音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_SHOWER_DRIP = 1899532523U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 配水管から水が流れている音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_TOILET_PIPE = 2821997543U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 【小】窓が鳴っている音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_WINDOW_SWAY = 199809923U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 〇夜に6Fでブレーカー3階を触った後に、窓に3Fの明かりに反応して、夜行性の虫が鳴いている。（配置、窓に反応）
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_SE_WINDOW_SOUD_NIGHT = 209659307U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 【小】窓が鳴っているのを止める音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_WINDOW_SWAY = 2722674659U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 〇夜に6Fでブレーカー3階を触った後に、窓に3Fの明かりに反応して、夜行性の虫が鳴いている。（配置、窓に反応）
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_SE_WINDOW_SOUD_NIGHT = 3468923095U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】　大きい道具の部屋を解放する
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_OUTDOOR_BASE = 3754478750U;
        /// <summary>
        /// This is the stop for the obsolete SND_COL_ENV_POS_OUTDOOR_BASE above. The summary on
        /// that start does not describe this one.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_OUTDOOR_BASE = 2066100844U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 窓が小さい音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_WINDOW_SWAY_LOW = 3160988783U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 微かなスキマ風
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_SE_DRAFT_WIND_B = 2838876960U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 窓が小さい音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_WINDOW_SWAY_LOW = 1966657356U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 微かなスキマ風
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_SE_DRAFT_WIND_B = 1123846458U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 窓の音が小さいCollision 
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_WINDOW_SWAY_SMALL = 3914219657U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 窓の音が小さいCollision
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_WINDOW_SWAY_SMALL = 2502830185U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 不気味な関数の環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_CH3_EERIE = 3352567781U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 老朽化しきったビルの地下に鳴る環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_CH3_UNDERGROUND = 3162632359U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 車庫の空間に鳴る環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_GARAGE = 951390968U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 常闇が鳴り出す砂嵐の音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_SE_CH3_TV_NOISE = 3690394850U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 不気味な関数の環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_CH3_EERIE = 3428829786U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 老朽化しきったビルの地下に鳴る環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_CH3_UNDERGROUND = 3308404214U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 車庫の空間に鳴る環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_GARAGE = 2073041146U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 外の世界で微かに聞こえる環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_OUTDOOR_LAKE_LP = 1365176391U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 外の世界で微かに聞こえる環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_OUTDOOR_LAKE_LP = 3913536082U;
        /// <summary>
        /// [COL]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_C3_5_SE_FIRE_A = 658083756U;
        /// <summary>
        /// [COL]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_C3_5_SE_FIRE_B = 3515415512U;
        /// <summary>
        /// [COL]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_C3_5_SE_FIRE_C = 3369351427U;
        /// <summary>
        /// [COL]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_C3_5_SE_FIRE_D = 3165189780U;
        /// <summary>
        /// [COL]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_C3_5_SE_FIRE_E = 2049334107U;
        /// <summary>
        /// [COL]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_C3_5_SE_FIRE_F = 3301014231U;
        /// <summary>
        /// [COL]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_C3_5_SE_FIRE_G = 3774323681U;
        /// <summary>
        /// [COL]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_C3_5_SE_FIRE_H = 4081348522U;
        /// <summary>
        /// [COL-STOP]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_A = 2195883570U;
        /// <summary>
        /// [COL-STOP]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_B = 3826382962U;
        /// <summary>
        /// [COL-STOP]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_C = 642591092U;
        /// <summary>
        /// [COL-STOP]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_D = 180847845U;
        /// <summary>
        /// [COL-STOP]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_E = 1570282887U;
        /// <summary>
        /// [COL-STOP]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_F = 1839699478U;
        /// <summary>
        /// [COL-STOP]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_G = 1172967239U;
        /// <summary>
        /// [COL-STOP]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_H = 3659764720U;
        /// <summary>
        /// [COL_LP]【要素】 【Chapter3】 コソコソ会話しているような声(lvl_07B・lvl_07B2)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_INDOOR_FIRE = 221267543U;
        /// <summary>
        /// [COL_LP]【要素】 【Chapter3】 コソコソ会話しているような声(lvl_07B・lvl_07B2)
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_INDOOR_FIRE = 369547030U;
        /// <summary>
        /// These obsolete pairs have no summaries. Each start is followed directly by its STOP.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_BOATHOUSE_BOSS = 3674385089U;
        /// <summary>
        /// This is the stop for BOATHOUSE_BOSS above.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_BOATHOUSE_BOSS = 3445100159U;
        /// <summary>
        /// This start's stop follows directly. Keep the two together when removing.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_OUTDOOR_BASE_NO_INSECT = 1075606752U;
        /// <summary>
        /// This is the stop for OUTDOOR_BASE_NO_INSECT above.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_OUTDOOR_BASE_NO_INSECT = 1962474551U;
        /// <summary>
        /// This start's stop follows directly.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_INDOOR_TRAILER_HOUSE = 154158989U;
        /// <summary>
        /// This is the stop for INDOOR_TRAILER_HOUSE above.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_INDOOR_TRAILER_HOUSE = 1172870824U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 家の周囲の屋外環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_BASE_GARDEN_AREA1_LP = 1334331286U;
        /// <summary>
        /// [COL]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_C3_5_SE_FIRE_FAR = 1364897499U;
        /// <summary>
        /// [COL-STOP]【要素】 【Chapter3】 ＜あかり＞場所は進めば分かります。
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_FAR = 1021079091U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 灯台の横
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_LAKE_NEAR_A = 176663613U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 灯台の横
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_LAKE_NEAR_B = 1820313923U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 外の世界で微かに聞こえる環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_INDOOR_LAKE = 3914702433U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 外の世界で微かに聞こえる環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_INDOOR_LAKE = 469604076U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 外の世界で微かに聞こえる環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_OUTDOOR_LAKE_FROG = 945033042U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 外の世界で微かに聞こえる環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_OUTDOOR_LAKE_FROG = 3261735497U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 湖周辺に聞こえる環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_LAKE_FROG = 2338672759U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 湖周辺に聞こえる環境音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_LAKE_FROG = 4025037208U;
        /// <summary>
        /// [ZONE] 【要素】 【Chapter3】 mb0500から上がってくる廃墟EV前に入るとなる橋の廊下（50）
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_ZONE_ENV_POS_BRIDGE_CREAK = 1866598969U;
        /// <summary>
        /// [ZONE-STOP] 【要素】 【Chapter3】 mb0500から上がってくる廃墟EV前に入るとなる橋の廊下（50）
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_ZONE_STOP_ENV_POS_BRIDGE_CREAK = 3138547036U;
        /// <summary>
        /// [COL_LP]【要素】 【Chapter3】 窓が鳴っている音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_WINDOW_RATTLE_A = 800626890U;
        /// <summary>
        /// [COL_LP-STOP] 【要素】 【Chapter3】 窓が鳴っているのをとめる音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_WINDOW_RATTLE_A = 3978745469U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 どこかの木がキシキシ鳴っている音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_WOOD_CREAK = 3438410300U;
        /// <summary>
        /// [COL] 【要素】 【Chapter3】 どこかの木がキシキシ鳴っている音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_WOOD_CREAK = 4219214747U;
        /// <summary>
        /// [COL_LP] 【要素】 【Chapter3】 窓が鳴っている音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_WINDOW_RATTLE_B = 3331197114U;
        /// <summary>
        /// [COL_LP-STOP] 【要素】 【Chapter3】 窓が鳴っているのをとめる音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_WINDOW_RATTLE_B = 3734282144U;
    }
}
