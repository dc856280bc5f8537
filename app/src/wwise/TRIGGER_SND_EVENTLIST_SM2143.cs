/*
 * Names uint trigger IDs for scraping mold off a wall in SM2143. There are three floor-drop
 * variants and two lettered series, A to D plus END. One series is for a fresh wall and the ADD
 * series is for a wall that was already scraped.
 */
using app.wwise;

namespace app.wwise
{
    //#   屠殺場の伍ノ舞 : どの壁に触れるか / Task579
    internal class TRIGGER_SND_EVENTLIST_SM2143 : TRIGGER_BASE
    {
        /// <summary>
        /// The A, B and C drop IDs are separate variants with unrelated values. Nothing in this
        /// class orders them or picks between them.
        /// </summary>
        public const uint SND_MOT_SM2143_SE_MOLD_DROP_A = 544431733u; // カビをぬぐった後に床に落ちる音A
        public const uint SND_MOT_SM2143_SE_MOLD_DROP_B = 1390617018u; // カビをぬぐった後に床に落ちる音B
        public const uint SND_MOT_SM2143_SE_MOLD_DROP_C = 1580008491u; // カビをぬぐった後に床に落ちる音C

        public const uint SND_MOT_SM2143_SE_SAVE_ETHEN_FROM_MOLD_WALL_A = 2895965450u; // 取る動作を行って、カビを削いだ音A
        public const uint SND_MOT_SM2143_SE_SAVE_ETHEN_FROM_MOLD_WALL_B = 1728906422u; // 取る動作を行って、カビを削いだ音B
        public const uint SND_MOT_SM2143_SE_SAVE_ETHEN_FROM_MOLD_WALL_C = 1730091817u; // 取る動作を行って、カビを削いだ音C
        public const uint SND_MOT_SM2143_SE_SAVE_ETHEN_FROM_MOLD_WALL_D = 3922914197u; // 取る動作を行って、カビを削いだ音D
        public const uint SND_MOT_SM2143_SE_SAVE_ETHEN_FROM_MOLD_WALL_END = 3892505556u; // 取る動作を行って、カビを削いだ音 : タイムライン終了

        /// <summary>
        /// The ADD series mirrors the A-to-END series above, and every letter has its own distinct
        /// ID.
        /// </summary>
        public const uint SND_MOT_SM2143_SE_SAVE_ETHEN_FROM_MOLD_WALL_ADD_A = 336613113u; // 取る動作を行って、カビを削いだ音A : 既に削がれた後だった
        public const uint SND_MOT_SM2143_SE_SAVE_ETHEN_FROM_MOLD_WALL_ADD_B = 2921110387u; // 取る動作を行って、カビを削いだ音B : 既に削がれた後(汎用音)
        public const uint SND_MOT_SM2143_SE_SAVE_ETHEN_FROM_MOLD_WALL_ADD_C = 879628735u; // 取る動作を行って、カビを削いだ音C : 既に削がれた後(子供部屋仕様かな？)
        public const uint SND_MOT_SM2143_SE_SAVE_ETHEN_FROM_MOLD_WALL_ADD_D = 500106133u; // 取る動作を行って、カビを削いだ音D : 既に削がれた後(カメラ位置で音源変更かな？) 
        public const uint SND_MOT_SM2143_SE_SAVE_ETHEN_FROM_MOLD_WALL_ADD_END = 223830506u; // 取る動作を行って、カビを削いだ音 : 既に削がれた後 : タイムライン終了
    }
}
