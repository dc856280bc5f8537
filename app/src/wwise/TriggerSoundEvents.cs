
/*
 * Groups of public uint constants, each group a class that derives from TRIGGER_BASE, naming the
 * numeric trigger IDs for one scene object such as a door, a locker, a shutter or a helicopter. No
 * class has methods or state. Many IDs recur under the same name in several classes with the same
 * number, so the object-specific class a caller picks only decides which names are reachable and
 * which ones raise an Obsolete warning. Being const, each value is fixed at compile time, and
 * several exceed int.MaxValue, so they must stay uint.
 */
namespace app.wwise
{
    /// <summary>
    /// Engine trigger set. Engine 01 and engine 02 each have their own start ID and a separate STOP
    /// ID. The appear ID has no stop counterpart here.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9136 : TRIGGER_BASE
    {
        /// <summary>
        /// 3196210545 is above int.MaxValue (2147483647). Forcing it into an int wraps it to
        /// -1098756751, and as a constant expression that cast does not compile unless unchecked,
        /// so any API that takes these IDs has to take uint.
        /// </summary>
        public const uint SND_MOT_SM9136_SE_ENGINE1 = 3196210545; //!< M_SM9136 EBPヘリエンジン 01
        public const uint SND_MOT_STOP_SM9136_SE_ENGINE1 = 118547515; //!< M_SM9136 EBPヘリエンジン 01 停止
        public const uint SND_MOT_STOP_SM9136_SE_ENGINE2 = 1330854060; //!< M_SM9136 EBPヘリエンジン 02 停止
        public const uint SND_MOT_SM9136_SE_ENGINE2 = 1172767192; //!< M_SM9136 EBPヘリエンジン 02
        public const uint SND_MOT_SM9136_SE_APPEAR = 1226131721; //!< M_SM9136 飛来音
    }

    /// <summary>
    /// Rotor trigger set. Only the unlettered start and stop pair carries no Obsolete attribute.
    /// The A, B and C variants below still compile but warn wherever they are used.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9162 : TRIGGER_BASE
    {
        public const uint SND_AUTO_SM9162_POWERMACHINE_MOVE = 772130490; //!< 攻撃ヘリローター音
        public const uint SND_AUTO_STOP_SM9162_POWERMACHINE_MOVE = 1419181504; //!< 攻撃ヘリローター音停止
        /// <summary>
        /// Each Obsolete attribute here has only a message and no error flag, so use of the
        /// constant gives a compiler warning rather than an error. Removing a constant would break
        /// every caller that still names it.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM9162_POWERMACHINE_MOVE_A = 2175548213; //!< 攻撃ヘリローター音A
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_STOP_SM9162_POWERMACHINE_MOVE_A = 2940368615; //!< 攻撃ヘリローター音停止A
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM9162_POWERMACHINE_MOVE_B = 33109864; //!< 攻撃ヘリローター音B
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_STOP_SM9162_POWERMACHINE_MOVE_B = 37215157; //!< 攻撃ヘリローター音停止B
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM9162_POWERMACHINE_MOVE_C = 2141236522; //!< 攻撃ヘリローター音C
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_STOP_SM9162_POWERMACHINE_MOVE_C = 2391477628; //!< 攻撃ヘリローター音停止C
    }

    /// <summary>
    /// Door trigger set for this object. It shares most of its names and numbers with
    /// TRIGGER_SND_EVENTLIST_SM9222 and SM9253, but it has no OPEN_QUICK, CLOSE, key or knock IDs.
    /// It adds AUTO_CLOSE_SOFT, which no other class here declares.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9180 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582; //!< 施錠音
        /// <summary>
        /// CREAK_FAST and CREAK_SLOW are picked by which way the door is moving, as their own
        /// comments say. CREAK_STOP is a separate ID, so a caller that starts a creak needs this
        /// third ID to end it.
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099; //!< 軋み音（進行方向が、開いている時）
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461; //!< 軋み音（進行方向が、閉じている時）
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905; //!< 軋み音（停止）
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293; //!< ドアノブを握る音（current_motion start）
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848; //!< 【ゆっくり】ドアを開ける音（current_motion start）
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880; //!< 【勝手に】【繰り返し】自動閉まる時に出る軋み音（第4, 第5引数まで使う）
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466; //!< 【一気に】軋み音（第4引数参照）
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789; //!< 【勝手に】自動閉まる音（システムコールの引数が DOOR_STATE_CLOSING の時）
        /// <summary>
        /// 882662379 appears only in this class, so code that needs this soft auto-close sound has
        /// to go through TRIGGER_SND_EVENTLIST_SM9180.
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 882662379; //!< 【勝手に】軽い音（システムコールの引数が DOOR_STATE_CLOSING の時）
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122; //!< 開錠からドアが開く音（怪物化など）
    }

    /// <summary>
    /// Physics trigger set with three IDs for small parts colliding, rolling and sliding. The _S
    /// suffix is kept as it stands.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9182 : TRIGGER_BASE
    {
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S = 1933421599; //!< 小さい部品がぶつかる音
        public const uint SND_PHY_SM_SE_PARTS_ROLL_S = 847563860; //!< 小さい部品が転がる音
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S = 1223882069; //!< 小さい部品が滑る音
    }

    /// <summary>
    /// A single inspect ID. The same name and value, 4070231843, recurs unchanged in many classes
    /// below, so each such class reaches the same trigger.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9184 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843; //!< よく見用
    }

    /// <summary>
    /// Same single inspect ID, 4070231843, as TRIGGER_SND_EVENTLIST_SM9184.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9187 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843; //!< よく見用
    }

    /// <summary>
    /// Same single inspect ID as TRIGGER_SND_EVENTLIST_SM9184.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9188 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843; //!< よく見用
    }

    /// <summary>
    /// Locker trigger set. Open uses the shared 4111233390. Close has a shared ID marked Obsolete
    /// in this class and a class-specific replacement.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9190 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM_SE_CLOSET_OPEN = 4111233390; //!< ロッカーを開ける音
        /// <summary>
        /// Obsolete applies only to this declaration. The same value, 1384185013, is declared
        /// without the attribute in SM9192 and SM9193, so using it through those classes gives no
        /// warning.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_CLOSET_CLOSE = 1384185013; //!< ロッカーを閉じる音
        /// <summary>
        /// Class-specific close ID with its own value, 4201259001, which no other class here
        /// declares.
        /// </summary>
        public const uint SND_MOT_SM9190_SE_CLOSET_CLOSE = 4201259001; //!< ロッカーを閉じる音
    }

    /// <summary>
    /// Locker trigger set that still exposes the shared close ID, 1384185013, with no Obsolete
    /// attribute.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9192 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM_SE_CLOSET_OPEN = 4111233390; //!< ロッカーを開ける音
        public const uint SND_MOT_SM_SE_CLOSET_CLOSE = 1384185013; //!< ロッカーを閉じる音
    }

    /// <summary>
    /// Locker trigger set like SM9192, plus two EFF_START IDs whose names end in long hex-like
    /// strings. Both of these carry the Obsolete warning.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9193 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM_SE_CLOSET_OPEN = 4111233390; //!< ロッカーを開ける音
        public const uint SND_MOT_SM_SE_CLOSET_CLOSE = 1384185013; //!< ロッカーを閉じる音
        /// <summary>
        /// These constants start with EFF_ rather than SND_ but have the same uint type. Their
        /// names stand as written and must be copied exactly by any caller.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint EFF_START_234A4D13BBF04D758597AECB5AE3CF3A = 3722951088; //!< 扉に被る光エフェクト（開けるとき）
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint EFF_START_3F6B27F196D34DDC9B6084A03055E87B = 4109669979; //!< 扉に被る光エフェクト（閉じるとき）
    }

    /// <summary>
    /// Same single inspect ID, 4070231843, as the other detail-search classes.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9197 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843; //!< よく見用
    }

    /// <summary>
    /// Trigger set for the card-retrieval motion. The current IDs form groups of lettered variants
    /// (A, B, C) with one END ID per group. The obsolete block below holds an earlier set of hand,
    /// search and key IDs.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9198 : TRIGGER_BASE
    {
        /// <summary>
        /// MVMT_A has no B variant. MVMT_END, BLOOD_SPILL_END and STRETCHER_END are stop IDs, each
        /// closing the group whose name it shares.
        /// </summary>
        public const uint SND_MOT_SM9198_SE_PULL_CARD_FROM_BODY_MVMT_A = 2496785673; //!< メインの効果音(体を動かす音)（pm_ドア開被５_１）
        public const uint SND_MOT_SM9198_SE_PULL_CARD_FROM_BODY_MVMT_END = 2163767677; //!< メインの効果音(体を動かす音)（pm_ドア開被６） stop音
        public const uint SND_MOT_SM9198_SE_PULL_CARD_FROM_BODY_BLOOD_SPILL_A = 1689014857; //!< カードを手に入れる直前から効果音（血溜に手を沈める音）
        public const uint SND_MOT_SM9198_SE_PULL_CARD_FROM_BODY_BLOOD_SPILL_B = 3192619462; //!< カードを手に入れる直前から効果音（血溜に手を沈める音）
        public const uint SND_MOT_SM9198_SE_PULL_CARD_FROM_BODY_BLOOD_SPILL_END = 2325150934; //!< カードを手に入れる直前から効果音（血溜に手を沈める音） stop音
        public const uint SND_MOT_SM9198_SE_PULL_CARD_FROM_BODY_STRETCHER_A = 1201922617; //!< 担架のシーソー効果音
        public const uint SND_MOT_SM9198_SE_PULL_CARD_FROM_BODY_STRETCHER_B = 3161081308; //!< 担架のシーソー効果音
        public const uint SND_MOT_SM9198_SE_PULL_CARD_FROM_BODY_STRETCHER_END = 1100104364; //!< 担架のシーソー効果音 stop音
        public const uint SND_MOT_SM9198_SE_PULL_CARD_FROM_BODY_A = 2342209949; //!< メインの効果音（担架を触らずに手を揺らす音）
        public const uint SND_MOT_SM9198_SE_PULL_CARD_FROM_BODY_B = 3558443395; //!< メインの効果音（担架を触らずに手を揺らす音）
        public const uint SND_MOT_SM9198_SE_PULL_CARD_FROM_BODY_C = 3358008610; //!< メインの効果音（担架を触らずに手を揺らす音）
        /// <summary>
        /// Unlike the other END IDs, this one is described as the moment the card is obtained
        /// rather than as a stop sound.
        /// </summary>
        public const uint SND_MOT_SM9198_SE_PULL_CARD_FROM_BODY_END = 2856429113; //!< カードを手に入れたとき（pm_キー拾う）

        /// <summary>
        /// Obsolete IDs. Each search, grab and pull-out sound exists in a SND_MOT_ and a SND_AUTO_
        /// form with different values, so the two prefixes cannot be swapped.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9198_SE_INSERT_HAND = 3087472279; //!< 手を突っ込むときの効果音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9198_SE_SEARCHING_INSIDE_BODY = 2854773595; //!< 医者の体内を探している音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9198_SE_GRAB_KEY_INSIDE_BODY = 2754764799; //!< 医者の体内を探して手にキーが触れる音。ダシ
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9198_SE_PULL_OUT_KEY = 3628991031; //!< 鍵を引っ張り出す時の音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM9198_SE_SEARCHING_INSIDE_BODY = 3581534497; //!< 医者の体内を探している音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM9198_SE_GRAB_KEY_INSIDE_BODY = 1017827249; //!< 医者の体内を探して手にキーが触れる音。ダシ
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM9198_SE_PULL_OUT_KEY = 688402664; //!< 鍵を引っ張り出す時の音
        /// <summary>
        /// TEST_TRIG carries the same Obsolete warning as the other retired IDs. Its comment marks
        /// it as an addition for checking behaviour.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043; //!< 動作確認用の追加音
    }

    /// <summary>
    /// Impact trigger set. Several names use SM9119 inside this SM9199 class and are used as they
    /// stand. All of them except SND_MOT_SM9119_SE_CRACK are obsolete.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9199 : TRIGGER_BASE
    {
        /// <summary>
        /// 1ST_IMP and 2ND_IMP plus the three POS2 to POS4 variants are the current strike IDs. The
        /// matching SM9119-named set below has different values and is obsolete.
        /// </summary>
        public const uint SND_MOT_SM9199_SE_1ST_IMP = 2255905241; //!< 叩き
        public const uint SND_MOT_SM9199_SE_2ND_IMP = 2930700499; //!< 立ち戻り
        public const uint SND_MOT_SM9199_SE_2ND_IMP_POS2 = 1625556570; //!< 叩き直し左
        public const uint SND_MOT_SM9199_SE_2ND_IMP_POS3 = 354475901; //!< 叩き直し再び真っ直ぐ
        public const uint SND_MOT_SM9199_SE_2ND_IMP_POS4 = 505788602; //!< 叩き直し右
        /// <summary>
        /// This SM9119-named ID is the only one of that spelling without an Obsolete attribute, so
        /// callers must keep using this exact name.
        /// </summary>
        public const uint SND_MOT_SM9119_SE_CRACK = 1591352628; //!< 罅割れ直前ねじ回し
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9119_SE_1ST_IMP = 3713523936; //!< 叩き直1回目
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9119_SE_2ND_IMP = 1824582182; //!< 叩き直2回目
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9119_SE_2ND_IMP_POS2 = 1954100735; //!< 叩き直2回目 右
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9119_SE_2ND_IMP_POS3 = 1939423024; //!< 叩き直2回目 下
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9119_SE_2ND_IMP_POS4 = 3155753080; //!< 叩き直2回目 左
        /// <summary>
        /// Both PL_HIT IDs, one spelled SM9199 and one SM9119, are obsolete and have different
        /// values. 8207040 is the smallest value in this class.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9199_SE_PL_HIT = 1406390992; //!< プレイヤーが持ったら
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9119_SE_PL_HIT = 8207040; //!< プレイヤーが持ったら
    }

    /// <summary>
    /// Glass-break trigger set with four lettered variants, A to D, each a different value.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9202 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM9202_SE_GLASS_BREAKE_A = 360937786; //!< ガラス破壊
        public const uint SND_MOT_SM9202_SE_GLASS_BREAKE_B = 3710331367; //!< ガラス破壊
        public const uint SND_MOT_SM9202_SE_GLASS_BREAKE_C = 3108880555; //!< ガラス破壊
        public const uint SND_MOT_SM9202_SE_GLASS_BREAKE_D = 1837519509; //!< ガラス破壊
    }

    /// <summary>
    /// Curtain trigger set. SND_AUTO_SM_SE_CURTAIN_FLAP, 3502366191, is shared with SM9306 and
    /// SM9318. The two rail-loop IDs are obsolete.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9203 : TRIGGER_BASE
    {
        public const uint SND_AUTO_SM_SE_CURTAIN_FLAP = 3502366191; //!< カーテンがはためく音
        /// <summary>
        /// The _LP and _L_LP loop IDs differ in value. Only the _LP one is also declared in SM9306,
        /// where it is likewise obsolete.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_GN_SM_SE_CURTAIN_RAIL_FLAPPING_LP = 1920414043; //!< カーテンがはためいているときのレール音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_GN_SM_SE_CURTAIN_RAIL_FLAPPING_L_LP = 2712501236; //!< カーテンがはためいているときのレール音(大きい)
    }

    /// <summary>
    /// Shutter trigger set. The only current IDs are one FSM loop start and its END. Everything
    /// else is obsolete, including a full open and close set carrying SM9011 names.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9206 : TRIGGER_BASE
    {
        /// <summary>
        /// START_LP and END are a pair. The END ID is the separate one a caller uses to turn off
        /// what START_LP began.
        /// </summary>
        public const uint SND_FSM_SM9206_SE_SHUTTER_OPEN_START_LP = 608819420; //!< シャッターが開いた時に流れる環境音
        public const uint SND_FSM_SM9206_SE_SHUTTER_OPEN_END = 3404037651; //!< シャッターが開いた時に流れる環境音(OFF)

        /// <summary>
        /// Obsolete SND_MOT_ shutter IDs for this object. SND_MOT_SM9206_SE_SHUTTER_OPEN_END and
        /// the current SND_FSM_SM9206_SE_SHUTTER_OPEN_END share a suffix but have different values.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9206_SE_SHUTTER_OPEN_START = 3721214129; //!< シャッターを開ける音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9206_SE_SHUTTER_OPEN_END_STOP = 3555125646; //!< 開き終わったシャッターをとめる音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9206_SE_SHUTTER_OPEN_END = 3484558498; //!< 開き終わったシャッターを鳴らす音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9206_SE_SHUTTER_OPEN_START_LP = 339809892; //!< シャッターが開き中に流れる音

        /// <summary>
        /// Obsolete IDs with SM9011 names declared inside this class. Each differs in value from
        /// its SM9206 counterpart.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9011_SE_SHUTTER_OPEN_START = 969550068; //!< シャッターを開ける音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9011_SE_SHUTTER_OPEN_END = 2892978527; //!< 開き終わったシャッターを鳴らす音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM9011_SE_SHUTTER_OPEN_START_LP = 1889835749; //!< シャッターが開いた時に流れる環境音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM9011_SE_SHUTTER_OPEN_END = 3745856960; //!< シャッターが開いた時に流れる環境音(OFF)
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9011_SE_SHUTTER_CLOSE_START = 3075020985; //!< シャッターを閉める音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9011_SE_SHUTTER_CLOSE_END = 2800859687; //!< 閉じ終わったシャッターを鳴らす音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM9011_SE_SHUTTER_CLOSE_START_LP = 2635950224; //!< シャッターが閉まった時に流れる環境音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM9011_SE_SHUTTER_CLOSE_END = 3809449352; //!< シャッターが閉まった時に流れる環境音(OFF)
    }

    /// <summary>
    /// Single looping ID for the unsettling sound. Its _LP suffix follows the other loop IDs here.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9211 : TRIGGER_BASE
    {
        public const uint SND_GN_SM9211_SE_STRANGE_SOUND_LP = 362357988; //!< 不穏な音
    }

    /// <summary>
    /// Same single inspect ID, 4070231843, as the other detail-search classes.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9220 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843; //!< よく見用
    }

    /// <summary>
    /// Full door trigger set. Every name and value matches TRIGGER_SND_EVENTLIST_SM9253 one for
    /// one, and the set is repeated, all marked Obsolete, in SM9249_UNIQUE.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9222 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582; //!< 鍵掛けられてて開かないよ
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293; //!< ドアノブ開ける
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848; //!< ドア開き【ゆっくり】
        /// <summary>
        /// OPEN_QUICK, RELEASE_KNOB, the CLOSE IDs and the key IDs are absent from
        /// TRIGGER_SND_EVENTLIST_SM9180, so door code written against this class cannot switch to
        /// that one unchanged.
        /// </summary>
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087; //!< ドア開き【一気に】
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122; //!< 開錠したらドア開き
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428; //!< ドアノブ離す【勝手に】
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287; //!< ドア閉まり【一気に】
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335; //!< ドア閉まり【ゆっくり】
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805; //!< ドア閉まり、施錠する
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099; //!< ドア軋み:【進行方向が、開いている時】浅め
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461; //!< ドア軋み:【進行方向が、閉じている時】深め
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905; //!< ドア軋み停止
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880; //!< 自動でドア閉め軋み（短いの）
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466; //!< 自動でドア閉め軋み（長いの）
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789; //!< 自動でドア閉め
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345; //!< 鍵挿す
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578; //!< 鍵抜く
        /// <summary>
        /// Three knock sizes, S, M and L, each with its own value.
        /// </summary>
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604; // ドアノック
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643; // ドアノック
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005; // ドアノック
    }

    /// <summary>
    /// Cage trigger set for turning the dial and for the unlock.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9225 : TRIGGER_BASE
    {
        public const uint SND_FSM_SM9225_SE_CAGE_DIAL = 632911261; //!< 檻 ダイヤル回し音
        public const uint SND_FSM_SM9225_SE_CAGE_DIAL_UNLOCK = 4032128723; //!< 檻 ロック解除
    }

    /// <summary>
    /// Keyboard trigger set with two lettered sequence IDs and three lettered enter-key IDs, all
    /// distinct values.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9233 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM9233_SE_KEYBOARD_SEQUENCE_A = 4161369700; //!< キー入力（ボタンをぽちぽち）
        public const uint SND_MOT_SM9233_SE_KEYBOARD_SEQUENCE_B = 1058828197; //!< キー入力（ボタンをぽちぽち）
        public const uint SND_MOT_SM9233_SE_KEYBOARD_ENTER_KEY_A = 4173160871; //!< キー入力確定（ボタンを押す）
        public const uint SND_MOT_SM9233_SE_KEYBOARD_ENTER_KEY_B = 2974757253; //!< キー入力確定（ボタンを押す）
        public const uint SND_MOT_SM9233_SE_KEYBOARD_ENTER_KEY_C = 2081629772; //!< キー入力確定（ボタンを押す）
    }

    /// <summary>
    /// Single ID for the breaker, light and ambient sound.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9237 : TRIGGER_BASE
    {
        public const uint SND_FSM_SM9237_SE_ELEVATOR_LIGHT = 1346267394; //!< ブレーカー（電球、環境音付き）
    }

    /// <summary>
    /// Same single inspect ID, 4070231843, as the other detail-search classes.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9240 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843; //!< よく見用
    }

    /// <summary>
    /// Same single inspect ID, 4070231843, as the other detail-search classes.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9241 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843; //!< よく見用
    }

    /// <summary>
    /// Fuse-box trigger set. SND_FSM_SM_SE_FUSE_SET, with no object number in its name, replaces
    /// the obsolete SND_FSM_SM9247_SE_FUSE_SET, and the two values differ.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9247 : TRIGGER_BASE
    {
        public const uint SND_FSM_SM9247_SE_FUSE_BOX_LIT_GREEN = 3777211405; //!< フューズボックス グリーン点灯音
        public const uint SND_FSM_SM_SE_FUSE_SET = 3746931533; //!< ヒューズ装着音

        /// <summary>
        /// The old class-specific fuse-set ID, 1001119252. Using it warns.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM9247_SE_FUSE_SET = 1001119252; //!< フューズ セット音
    }

    /// <summary>
    /// Fuse-door trigger set. Only the lock-close and lock-open IDs are current. The door IDs below
    /// repeat SM9222's names and values but warn here.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9249_UNIQUE : TRIGGER_BASE
    {
        public const uint SND_FSM_SM9249_SE_FUSE_DOOR_LOCK_CLOSE = 2105747495; //!< ヒューズ扉 施錠
        public const uint SND_FSM_SM9249_SE_FUSE_DOOR_LOCK_OPEN = 551853832; //!< ヒューズ扉 開錠

        /// <summary>
        /// Obsolete in this class only. The same names and values stay usable without warning
        /// through TRIGGER_SND_EVENTLIST_SM9222 or SM9253.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582; //!< 鍵掛けられてて開かないよ
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293; //!< ドアノブ開ける
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848; //!< ドア開き【ゆっくり】
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087; //!< ドア開き【一気に】
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122; //!< 開錠したらドア開き
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428; //!< ドアノブ離す【勝手に】
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287; //!< ドア閉まり【一気に】
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335; //!< ドア閉まり【ゆっくり】
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805; //!< ドア閉まり、施錠する
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099; //!< ドア軋み:【進行方向が、開いている時】浅め
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461; //!< ドア軋み:【進行方向が、閉じている時】深め
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905; //!< ドア軋み停止
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880; //!< 自動でドア閉め軋み（短いの）
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466; //!< 自動でドア閉め軋み（長いの）
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789; //!< 自動でドア閉め
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345; //!< 鍵挿す
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578; //!< 鍵抜く
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604; // ドアノック
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643; // ドアノック
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005; // ドアノック
    }

    /// <summary>
    /// Key trigger set for insert and turn, plus the shared inspect ID 4070231843. The same three
    /// names and values appear in SM9255.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9252 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM_SE_DOOR_KEY_INSERT = 2412598173; //!< 鍵 挿してくるくる回す
        public const uint SND_MOT_SM_SE_DOOR_KEY_TURN = 1739731260; //!< 鍵 回す
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843; //!< よく見用
    }

    /// <summary>
    /// Door trigger set identical in names and values to TRIGGER_SND_EVENTLIST_SM9222.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9253 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582; //!< 鍵掛けられてて開かないよ
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293; //!< ドアノブ開ける
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848; //!< ドア開き【ゆっくり】
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087; //!< ドア開き【一気に】
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122; //!< 開錠したらドア開き
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428; //!< ドアノブ離す【勝手に】
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287; //!< ドア閉まり【一気に】
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335; //!< ドア閉まり【ゆっくり】
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805; //!< ドア閉まり、施錠する
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099; //!< ドア軋み:【進行方向が、開いている時】浅め
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461; //!< ドア軋み:【進行方向が、閉じている時】深め
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905; //!< ドア軋み停止
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880; //!< 自動でドア閉め軋み（短いの）
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466; //!< 自動でドア閉め軋み（長いの）
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789; //!< 自動でドア閉め
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345; //!< 鍵挿す
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578; //!< 鍵抜く
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604; // ドアノック
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643; // ドアノック
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005; // ドアノック
    }

    /// <summary>
    /// Same three IDs as TRIGGER_SND_EVENTLIST_SM9252.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9255 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM_SE_DOOR_KEY_INSERT = 2412598173; //!< 鍵 挿してくるくる回す
        public const uint SND_MOT_SM_SE_DOOR_KEY_TURN = 1739731260; //!< 鍵 回す
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843; //!< よく見用
    }

    /// <summary>
    /// Same single inspect ID, 4070231843, as the other detail-search classes.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9263 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843; //!< よく見用
    }

    /// <summary>
    /// Same single inspect ID, 4070231843, as the other detail-search classes.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9269 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843; //!< よく見用
    }

    /// <summary>
    /// Trigger set in which only SND_FSM_SM_SE_ITEM_SET, 1773160906, is current. It is shared with
    /// SM9275, and the pour, meltdown and effect IDs are all obsolete.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9274 : TRIGGER_BASE
    {
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9274_SE_SOLUTION_POUR = 920047822; //!< モーションで試験管注ぐ
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_KEYPARTS_MELTDOWN = 2499526344; //!< キー部品溶ける環境音
        public const uint SND_FSM_SM_SE_ITEM_SET = 1773160906; //!< アイテムセット音

        /// <summary>
        /// The SND_MOT_ and SND_FSM_ forms of the pour and meltdown IDs have different values.
        /// 2815058 is the pour ID in its FSM form.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM9274_SE_SOLUTION_POUR = 2815058; //!< エフェクト開始タイミング:試験管に一瞬光差す
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM9274_SE_KEYPARTS_MELTDOWN = 382513218; //!< 環境音:部品溶け
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint EFF_START_49E5A6AFCBDE4C15AC2CDBE5D72E8231 = 1956743241; //!< 薬溶かすエフェクト
    }

    /// <summary>
    /// Crank trigger set with three lettered turn IDs and a TURN_END stop ID, plus the shared
    /// item-set and inspect IDs.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9275 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM_SE_CRANK_TURN_A = 1161063654; //!< クランク 鍵かける時 モーション上でまわす 
        public const uint SND_MOT_SM_SE_CRANK_TURN_B = 1764951246; //!< クランク 鍵かける時 モーション上でまわす 
        public const uint SND_MOT_SM_SE_CRANK_TURN_C = 985518365; //!< クランク 鍵かける時 モーション上でまわす 
        public const uint SND_MOT_SM_SE_CRANK_TURN_END = 1647242245; //!< クランク 鍵かける時 モーション上でまわす停止音
        public const uint SND_FSM_SM_SE_ITEM_SET = 1773160906; //!< アイテムセット音
        /// <summary>
        /// The comment names a microscope, but the value is the same 4070231843 used by every other
        /// SND_DF_SM_SE_INTERACT_DETAIL_SERACH.
        /// </summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843; //!< 顕微鏡 よく見用
    }

    /// <summary>
    /// Single pendulum-swing ID.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9280 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SIMPLE_PENDULUM_SWING = 2156741340; //!< 振り子揺れ
    }

    /// <summary>
    /// Window-break trigger set with three numbered variants, each a distinct value.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9298 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM9298_C0_WINDOW_BREAK_1 = 2759514472; //!< 窓割れ
        public const uint SND_MOT_SM9298_C0_WINDOW_BREAK_2 = 973131389; //!< 窓割れ
        public const uint SND_MOT_SM9298_C0_WINDOW_BREAK_3 = 2985736941; //!< 窓割れ
    }

    /// <summary>
    /// Curtain trigger set that is a subset of SM9203, with the same flap ID and the same obsolete
    /// rail-loop ID.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9306 : TRIGGER_BASE
    {
        public const uint SND_AUTO_SM_SE_CURTAIN_FLAP = 3502366191; //!< カーテンがはためく音
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_GN_SM_SE_CURTAIN_RAIL_FLAPPING_LP = 1920414043; //!< カーテンがはためいているときのレール
    }

    /// <summary>
    /// Wall-break trigger set. Wood and glass debris come in lettered variants, and two further IDs
    /// cover the wall broken by EM3600, one for wood and one for glass.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9313 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM9313_SE_WALL_BREAK_WOOD_PIECE_A = 3590803179; //!< 壁が壊れて木破片が落ちる効果音
        public const uint SND_MOT_SM9313_SE_WALL_BREAK_WOOD_PIECE_B = 1494599785; //!< 壁が壊れて木破片が落ちる効果音
        public const uint SND_MOT_SM9313_SE_WALL_BREAK_GLASS_SCATTER_A = 484984159; //!< 壁が壊れてガラスないしギプスの破片が散らばる効果音
        public const uint SND_MOT_SM9313_SE_WALL_BREAK_GLASS_SCATTER_B = 190051496; //!< 壁が壊れてガラスないしギプスの破片が散らばる効果音
        public const uint SND_MOT_SM9313_SE_WALL_BREAK_GLASS_SCATTER_C = 3658250541; //!< 壁が壊れてガラスないしギプスの破片が散らばる効果音
        public const uint SND_MOT_SM9313_SE_WALL_GETS_BROKEN_BY_EM3600 = 2201604971; //!< EM3600に壊れる、主に木材
        public const uint SND_MOT_SM9313_SE_WALL_GETS_BROKEN_BY_EM3600_GLASS = 1682766043; //!< EM3600に壊れる、主にガラス
    }

    /// <summary>
    /// Curtain trigger set holding only the shared flap ID, 3502366191.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9318 : TRIGGER_BASE
    {
        public const uint SND_AUTO_SM_SE_CURTAIN_FLAP = 3502366191; //!< カーテンがはためく音
    }
}
