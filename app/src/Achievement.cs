/*
 * Keeps the per-user progress counters and bit sets behind the game's achievements and asks the
 * platform to unlock an achievement once its condition holds. Gameplay code calls addCount or one
 * of the addCollect methods. Each of these updates a named variable in the "AchievementStats"
 * user-variable set under a lock and, if the write succeeded, runs the private tryUnlock that maps
 * each counter to the achievement it feeds. Other code calls the public tryUnlock(ID) when an
 * achievement's event happens, and that is where difficulty, bonus time, a flag and counter limits
 * are checked. Both paths end in unlock, which translates the ID through a fixed table to a
 * platform trophy number and posts a write request. Thresholds come from the serialized
 * AchievementConstant, and the variable set is bound in doStart, so every counter call must come
 * after it.
 */
using System;
using System.Collections.Generic;
using via;

using via.attribute;
using via.userdata;

namespace app
{
    /// <summary>
    /// DictTrophyNo holds an entry for each of the 41 ID values, numbered 0 to 40 in an order
    /// unrelated to the enum's, so the lookup in unlock never misses. DictCount covers the eighteen
    /// CountOf tags and DictCollect the two CollectOf tags, so each helper below must be given a
    /// tag of its own kind.
    /// </summary>
    [DescriptionAttribute("Achievement")]
    [MenuCategoryAttribute("Behavior/System/")]
    [UpdateOrderAttribute(120)]
    public class Achievement : SingletonBehavior<Achievement>
    {
        /// <summary>
        /// 実績ID一覧（ブロンズ、シルバー、ゴールド、プラチナ）
        /// </summary>
        public enum ID
        {
            /// <summary>
            /// Values are grouped by tier: platinum, gold, silver, then bronze. Their integer
            /// values are not the platform numbers, which come only from DictTrophyNo.
            /// </summary>
            PLATINUM_000,
            GOLD_000,
            GOLD_001,
            GOLD_002,
            SILVER_000,
            SILVER_001,
            SILVER_002,
            SILVER_003,
            SILVER_004,
            SILVER_005,
            SILVER_006,
            SILVER_007,
            SILVER_008,
            SILVER_009,
            SILVER_010,
            SILVER_011,
            SILVER_012,
            SILVER_013,
            BRONZE_000,
            BRONZE_001,
            BRONZE_002,
            BRONZE_003,
            BRONZE_004,
            BRONZE_005,
            BRONZE_006,
            BRONZE_007,
            BRONZE_008,
            BRONZE_009,
            BRONZE_010,
            BRONZE_011,
            BRONZE_012,
            BRONZE_013,
            BRONZE_014,
            BRONZE_015,
            BRONZE_016,
            BRONZE_017,
            BRONZE_018,
            BRONZE_019,
            BRONZE_020,
            BRONZE_021,
            BRONZE_022,
        }
        /// <summary>
        /// 実績ID（ID）⇒独自の通し番号（TrophyNo）の辞書。（PS4のトロフィーでは謎の42(MAX)番目の数値は取得できないので特に作成）
        /// 原則は「PSN_id_TrophyNo.csv」に準拠して作成しておくこと。
        /// </summary>
        private static readonly Dictionary<ID, int> DictTrophyNo = new Dictionary<ID, int>()
        {
            { ID.PLATINUM_000, 0 },
            { ID.BRONZE_002, 1 },
            { ID.BRONZE_003, 2 },
            { ID.BRONZE_004, 3 },
            { ID.BRONZE_005, 4 },
            { ID.BRONZE_006, 5 },
            { ID.BRONZE_007, 6 },
            { ID.SILVER_012, 7 },
            { ID.SILVER_013, 8 },
            { ID.BRONZE_008, 9 },
            { ID.BRONZE_009, 10 },
            { ID.SILVER_005, 11 },
            { ID.BRONZE_019, 12 },
            { ID.BRONZE_018, 13 },
            { ID.BRONZE_020, 14 },
            { ID.BRONZE_022, 15 },
            { ID.BRONZE_021, 16 },
            { ID.BRONZE_017, 17 },
            { ID.BRONZE_011, 18 },
            { ID.BRONZE_016, 19 },
            { ID.BRONZE_015, 20 },
            { ID.BRONZE_013, 21 },
            { ID.SILVER_003, 22 },
            { ID.SILVER_004, 23 },
            { ID.SILVER_006, 24 },
            { ID.SILVER_007, 25 },
            { ID.BRONZE_014, 26 },
            { ID.BRONZE_000, 27 },
            { ID.BRONZE_012, 28 },
            { ID.SILVER_008, 29 },
            { ID.BRONZE_010, 30 },
            { ID.SILVER_000, 31 },
            { ID.SILVER_002, 32 },
            { ID.BRONZE_001, 33 },
            { ID.SILVER_001, 34 },
            { ID.GOLD_000, 35 },
            { ID.GOLD_001, 36 },
            { ID.GOLD_002, 37 },
            { ID.SILVER_009, 38 },
            { ID.SILVER_010, 39 },
            { ID.SILVER_011, 40 },
        };

        /// <summary>
        /// 永続変数名に関する名前付き定数。
        /// </summary>
        public enum VariablesTagID
        {
            /// <summary>
            /// The CountOf tags name signed counters raised one at a time. The two CollectOf tags
            /// name unsigned bit sets in which each collected piece sets one bit.
            /// </summary>
            CountOfKilledByKnife,
            CountOfKilledByAttachBomb,
            CountOfOpenItemBox,
            CountOfUsedCure,
            CountOfRepulsedInTheAir,
            CountOfRepulsedMother,
            CountOfSucceededGuards,
            CountOfCloseDoors,
            CountOfBrokenInsectDoorsByKnife,
            CountOfBrokenAllMoldedParts,
            CountOfTwoKilledAtOneShot,
            CountOfAvoidBySquat,
            CountOfGetItemByDetailSearch,
            CountOfUsedEyeLotion,
            CountOfSetupMissShadowMatic,
            CountOfCoins,
            CountOfFiles,
            CountOfPicking,
            CollectOfFormulated,
            CollectOfClearedFF,
        }

        /// <summary>
        /// USERDATA Variables。キー、要素は必ず有効な文字列にすること。
        /// </summary>
        private static readonly Dictionary<VariablesTagID, string> DictCount = new Dictionary<VariablesTagID, string>()
        {
            { VariablesTagID.CountOfKilledByKnife, "Achievement_CountOfKilledByKnife" },
            { VariablesTagID.CountOfKilledByAttachBomb, "Achievement_CountOfKilledByAttachBomb" },
            { VariablesTagID.CountOfUsedCure, "Achievement_CountOfUsedCure" },
            { VariablesTagID.CountOfOpenItemBox, "Achievement_CountOfOpenItemBox" },
            { VariablesTagID.CountOfRepulsedInTheAir, "Achievement_CountOfRepulsedInTheAir" },
            { VariablesTagID.CountOfRepulsedMother, "Achievement_CountOfRepulsedMother" },
            { VariablesTagID.CountOfSucceededGuards, "Achievement_CountOfSucceededGuards" },
            { VariablesTagID.CountOfCloseDoors, "Achievement_CountOfCloseDoors" },
            { VariablesTagID.CountOfBrokenInsectDoorsByKnife, "Achievement_CountOfBrokenInsectDoorsByKnife" },
            { VariablesTagID.CountOfBrokenAllMoldedParts, "Achievement_CountOfBrokenAllMoldedParts" },
            { VariablesTagID.CountOfTwoKilledAtOneShot, "Achievement_CountOfTwoKilledAtOneShot" },
            { VariablesTagID.CountOfAvoidBySquat, "Achievement_CountOfAvoidBySquat" },
            { VariablesTagID.CountOfGetItemByDetailSearch, "Achievement_CountOfGetItemByDetailSearch" },
            { VariablesTagID.CountOfUsedEyeLotion, "Achievement_CountOfUsedEyeLotion" },
            { VariablesTagID.CountOfSetupMissShadowMatic, "Achievement_CountOfSetupMissShadowMatic" },
            { VariablesTagID.CountOfCoins, "Achievement_CountOfCoins" },
            { VariablesTagID.CountOfFiles, "Achievement_CountOfFiles" },
            { VariablesTagID.CountOfPicking, "Achievement_CountOfPicking" },
        };

        /// <summary>
        /// USERDATA Variables。キー、要素は必ず有効な文字列にすること。
        /// </summary>
        private static readonly Dictionary<VariablesTagID, string> DictCollect = new Dictionary<VariablesTagID, string>()
        {
            { VariablesTagID.CollectOfFormulated, "Achievement_CollectOfFormulated" },
            { VariablesTagID.CollectOfClearedFF, "Achievement_CollectOfClearedFF" },
        };
        
        /// <summary>
        /// ファウンドフッテージ全取得時のビットマスク。
        /// </summary>
        private static readonly uint FoundFootageMask = 0b_1111;

        /// <summary>
        /// FFフラグ番号（4本）
        /// </summary>
        public enum FoundFootageIndex
        {
            /// <summary>
            /// Each value is also a bit position in the CollectOfClearedFF set: TVCrew is bit 0 (1)
            /// and Memory is bit 3 (8). All four together give 0b1111 (15), the FoundFootageMask
            /// value that earns BRONZE_010.
            /// </summary>
            TVCrew,
            RunawayMia,
            PlayPuzzle,
            Memory,
        }

        /// <summary>
        /// チャプター番号⇒FFフラグ番号
        /// </summary>
        private static readonly Dictionary<GameManager.ChapterNo, FoundFootageIndex> DictCollectFF = new Dictionary<GameManager.ChapterNo, FoundFootageIndex>()
        {
            { GameManager.ChapterNo.FF000, FoundFootageIndex.TVCrew },
            { GameManager.ChapterNo.FF030, FoundFootageIndex.RunawayMia },
            { GameManager.ChapterNo.FF040, FoundFootageIndex.PlayPuzzle },
            { GameManager.ChapterNo.FF050, FoundFootageIndex.Memory },
        };

        /// <summary>
        /// アチーブメント処理状態。
        /// </summary>
        public enum ProcessType
        {
            Idle,
            SetupContext,
            SetupContextWaiting,
            SetupEvent,
            SetupAchievement,
            Normal,
            AchievementWaiting,
            FinalizeAchievement,
            Unsupported,
        }

        #region USER VARIABLE処理

        /// <summary>
        /// USER DATAに記録した各取得履歴から取得成立を判定。成立時は即解除する。
        /// </summary>
        /// <param name="id">対象実績</param>
        private void tryUnlock(VariablesTagID id)
        {
            //========================================
            //カウンタ（COUNTER）加算式による判定（USER VARIABLEを参照している）
            //========================================
            switch (id)
            {
            // Each counter case repeats the matching check in tryUnlock(ID), so a counter that
            // crosses its threshold unlocks at once without the caller naming the achievement. For
            // example, with maxCoins at 10, the tenth addCount(CountOfCoins) makes getCount return
            // 10 and unlocks SILVER_000, and every later call asks again.
            case VariablesTagID.CountOfCoins:
                if (getCount(id) >= maxCoins) { unlock(ID.SILVER_000); } break;
            case VariablesTagID.CountOfFiles:
                if (getCount(id) >= maxFiles) { unlock(ID.SILVER_002); } break;
            case VariablesTagID.CountOfRepulsedMother:
                if (getCount(id) >= needCountOfRepulsedMother) { unlock(ID.SILVER_003); } break;
            case VariablesTagID.CountOfAvoidBySquat:
                if (getCount(id) >= needCountOfAvoidBySquat) { unlock(ID.SILVER_004); } break;
            case VariablesTagID.CountOfTwoKilledAtOneShot:
                if (getCount(id) >= needCountOfTwoKilledAtOneShot) { unlock(ID.SILVER_006); } break;
            case VariablesTagID.CountOfRepulsedInTheAir:
                if (getCount(id) >= needCountOfRepulsedInTheAir) { unlock(ID.SILVER_007); } break;
            // Bit sets are compared numerically with their full mask. In the found-footage set,
            // whose bits come only from positions 0 to 3, 0b0111 (7) stays below 0b1111 (15), so
            // only a set with all four bits passes.
            case VariablesTagID.CollectOfFormulated:
                if (getMask(id) >= FormulationID.Mask) { unlock(ID.BRONZE_000); } break;
            case VariablesTagID.CollectOfClearedFF:
                if (getMask(id) >= FoundFootageMask) { unlock(ID.BRONZE_010); } break;
            case VariablesTagID.CountOfBrokenAllMoldedParts:
                if (getCount(id) >= needCountOfBrokenAllMoldedParts) { unlock(ID.BRONZE_013); } break;
            case VariablesTagID.CountOfKilledByAttachBomb:
                if (getCount(id) >= needCountOfKilledByAttachBomb) { unlock(ID.BRONZE_014); } break;
            case VariablesTagID.CountOfBrokenInsectDoorsByKnife:
                if (getCount(id) >= needCountOfBrokenInsectDoorsByKnife) { unlock(ID.BRONZE_015); } break;
            case VariablesTagID.CountOfKilledByKnife:
                if (getCount(id) >= needCountOfKilledByKnife) { unlock(ID.BRONZE_016); } break;
            case VariablesTagID.CountOfUsedEyeLotion:
                if (getCount(id) >= needCountOfUsedEyeLotion) { unlock(ID.BRONZE_017); } break;
            case VariablesTagID.CountOfSucceededGuards:
                if (getCount(id) >= needCountOfSucceededGuards) { unlock(ID.BRONZE_018); } break;
            case VariablesTagID.CountOfCloseDoors:
                if (getCount(id) >= needCountOfCloseDoors) { unlock(ID.BRONZE_019); } break;
            case VariablesTagID.CountOfGetItemByDetailSearch:
                if (getCount(id) >= needCountOfGetItemByDetailSearch) { unlock(ID.BRONZE_020); } break;
            case VariablesTagID.CountOfSetupMissShadowMatic:
                if (getCount(id) >= needCountOfSetupMissShadowMatic) { unlock(ID.BRONZE_021); } break;
            case VariablesTagID.CountOfPicking:
                if (getCount(id) >= needCountOfUnlockKey) { unlock(ID.BRONZE_022); } break;
            // These two counters feed GOLD_001 and GOLD_002, which need the count to stay at or
            // below a limit. Raising them can therefore never earn anything here; those
            // achievements are judged only through tryUnlock(ID).
            case VariablesTagID.CountOfOpenItemBox:
            case VariablesTagID.CountOfUsedCure:
                break;
            }
        }

        /// <summary>
        /// 指定した実績の状態を確認して、解除条件を満たしている場合は解除する。
        /// </summary>
        /// <param name="id">対象実績</param>
        public void tryUnlock(ID id)
        {
            //========================================
            //その他カスタム設定条件（ON/OFFと、Variable以外の取得フラグに関連する情報であるもの）
            //========================================

            switch (id)
            {
            // Cases that call unlock unconditionally rely on the caller invoking them only when
            // that achievement's event has actually happened.
            case ID.GOLD_000:
                unlock(id); break;
            case ID.GOLD_001:
                // Upper-limit check: this passes while the item-box count is at most
                // needCountOfOpenItemBox, so the answer depends on when it is asked, since the
                // count only grows. With a limit of 3, counts 0 to 3 unlock and 4 does not.
                if (getCount(VariablesTagID.CountOfOpenItemBox) <= needCountOfOpenItemBox) { unlock(id); } break;
            case ID.GOLD_002:
                if (getCount(VariablesTagID.CountOfUsedCure) <= needCountOfUsedCure) { unlock(id); } break;
            case ID.SILVER_000:
                if (getCount(VariablesTagID.CountOfCoins) >= maxCoins) { unlock(id); } break;
            case ID.SILVER_002:
                if (getCount(VariablesTagID.CountOfFiles) >= maxFiles) { unlock(id); } break;
            case ID.SILVER_003:
                if (getCount(VariablesTagID.CountOfRepulsedMother) >= needCountOfRepulsedMother) { unlock(id); } break;
            case ID.SILVER_004:
                if (getCount(VariablesTagID.CountOfAvoidBySquat) >= needCountOfAvoidBySquat) { unlock(id); } break;
            case ID.SILVER_005:
                // Only Hard qualifies here. BRONZE_008 accepts Hard, Normal or Easy, and
                // BRONZE_009 accepts Hard or Normal, so a Hard run meets all three if each is
                // asked.
                if (GameManager.Instance.gameDifficulty == GameManager.Difficulty.Hard) { unlock(id); } break;
            case ID.SILVER_006:
                if (getCount(VariablesTagID.CountOfTwoKilledAtOneShot) >= needCountOfTwoKilledAtOneShot) { unlock(id); } break;
            case ID.SILVER_007:
                if (getCount(VariablesTagID.CountOfRepulsedInTheAir) >= needCountOfRepulsedInTheAir) { unlock(id); } break;
            case ID.SILVER_008:
                break;
            case ID.SILVER_009:
                unlock(id); break;
            case ID.SILVER_010:
                // Compares the bonus time accumulated by BirthdayGameMaster.TimerService with the
                // float threshold needScoreOfBonus.
                if (BirthdayGameMaster.TimerService.TotalBonusTime >= needScoreOfBonus) { unlock(id); } break;
            case ID.SILVER_011:
                unlock(id); break;
            case ID.SILVER_012:
                unlock(id); break;
            case ID.SILVER_013:                                             //ディフィカルティ
                unlock(id); break;
            case ID.BRONZE_000:                                             //フォーミュレーション
                if (getMask(VariablesTagID.CollectOfFormulated) >= FormulationID.Mask) { unlock(id); } break;
            case ID.BRONZE_008:
                if (GameManager.Instance.gameDifficulty == GameManager.Difficulty.Hard ||
                    GameManager.Instance.gameDifficulty == GameManager.Difficulty.Normal ||
                    GameManager.Instance.gameDifficulty == GameManager.Difficulty.Easy)
                { unlock(id); } break;
            case ID.BRONZE_009:
                if (GameManager.Instance.gameDifficulty == GameManager.Difficulty.Hard ||
                    GameManager.Instance.gameDifficulty == GameManager.Difficulty.Normal)
                { unlock(id); } break;
            case ID.BRONZE_010:                                             //ファウンドフッテージ
                if (getMask(VariablesTagID.CollectOfClearedFF) >= FoundFootageMask) { unlock(id); } break;
            case ID.BRONZE_012:
                // Passes while isFoundFromMotherInFF is still false. Whatever sets that flag
                // during play decides this achievement, and this class never resets it.
                if (isFoundFromMotherInFF == false) { unlock(id); } break;
            case ID.BRONZE_013:
                if (getCount(VariablesTagID.CountOfBrokenAllMoldedParts) >= needCountOfBrokenAllMoldedParts) { unlock(id); } break;
            case ID.BRONZE_014:
                if (getCount(VariablesTagID.CountOfKilledByAttachBomb) >= needCountOfKilledByAttachBomb) { unlock(id); } break;
            case ID.BRONZE_015:                                             //虫
                if (getCount(VariablesTagID.CountOfBrokenInsectDoorsByKnife) >= needCountOfBrokenInsectDoorsByKnife) { unlock(id); } break;
            case ID.BRONZE_016:
                if (getCount(VariablesTagID.CountOfKilledByKnife) >= needCountOfKilledByKnife) { unlock(id); } break;
            case ID.BRONZE_017:
                if (getCount(VariablesTagID.CountOfUsedEyeLotion) >= needCountOfUsedEyeLotion) { unlock(id); } break;
            case ID.BRONZE_018:
                if (getCount(VariablesTagID.CountOfSucceededGuards) >= needCountOfSucceededGuards) { unlock(id); } break;
            case ID.BRONZE_019:
                if (getCount(VariablesTagID.CountOfCloseDoors) >= needCountOfCloseDoors) { unlock(id); } break;
            case ID.BRONZE_020:
                if (getCount(VariablesTagID.CountOfGetItemByDetailSearch) >= needCountOfGetItemByDetailSearch) { unlock(id); } break;
            case ID.BRONZE_021:
                if (getCount(VariablesTagID.CountOfSetupMissShadowMatic) >= needCountOfSetupMissShadowMatic) { unlock(id); } break;
            case ID.BRONZE_022:
                if (getCount(VariablesTagID.CountOfPicking) >= needCountOfUnlockKey) { unlock(id); } break;
            }
        }
        /// <summary>
        /// カウントアップと同時に達成条件を判定すべき実績のカウント加算。
        /// 加算に成功した場合は、当該カウントに依存する実績の解除判定を行う。
        /// </summary>
        /// <param name="id">カウントアップ対象ID</param>
        public void addCount(VariablesTagID id)
        {
            // The lock makes the increment, the read-back and the threshold check one step with
            // respect to the other addCount and addCollect calls, so two callers cannot act on the
            // same old value.
            lock (this)
            {
                // A missing variable yields InvalidCount, and then no unlock check runs.
                if (addCountImpl(id) != InvalidCount)
                {
                    //========================================
                    // COUNTERに依存している判定であるため、USER VARIABLEに記録された値のCOUNTERに応じて判定
                    //========================================
                    tryUnlock(id);
                }
            }
        }

        /// <summary>
        /// フォーミュレーションアイテム取得時、CollectOfFormulatedの判定
        /// </summary>
        /// <param name="id">type Achievement.VariablesTagID</param>
        /// <param name="itemname">FormulationIDAliasに定義されたアイテム名</param>
        public void addCollect(VariablesTagID id, string itemname)
        {
            // Enum.IsDefined with a string matches member names exactly, case included. Unknown
            // names are dropped here, because Enum.Parse would otherwise throw on them.
            if (Enum.IsDefined(typeof(FormulationIDAlias), itemname) == false)
            {
                return;
            }

            // The member's numeric value becomes a bit position: a value of 3 gives the mask 1u <<
            // 3 = 8.
            int index = (int)Enum.Parse(typeof(FormulationIDAlias), itemname);

            lock (this)
            {
                // This overload accepts only the CollectOfFormulated tag. addMaskImpl returns 0
                // only when the variable is missing, because OR-ing in a one-bit mask always
                // leaves a non-zero value.
                if (id == VariablesTagID.CollectOfFormulated && addMaskImpl(id, 1u << index) != 0)
                {
                    tryUnlock(id);
                }
            }
        }

        /// <summary>
        /// ファウンドフッテージクリア時、CollectOfClearedFFの判定
        /// </summary>
        /// <param name="id">type Achievement.VariablesTagID</param>
        /// <param name="index">FFフラグ番号</param>
        public void addCollect(VariablesTagID id, FoundFootageIndex index)
        {
            lock (this)
            {
                // This overload accepts only CollectOfClearedFF. Setting a bit that is already set
                // leaves the value unchanged but still runs the unlock check again.
                if (id == VariablesTagID.CollectOfClearedFF && addMaskImpl(id, 1u << (int)index) != 0)
                {
                    tryUnlock(id);
                }
            }
        }

        /// <summary>
        /// ファウンドフッテージはアイテムではないため、chapter番号指定で記録する。
        /// </summary>
        /// <param name="chapterNo"></param>
        public void addCollectFoundFootage(GameManager.ChapterNo chapterNo)
        {
            // Chapters other than the four found-footage chapters in DictCollectFF are ignored, so
            // this may be called for any chapter.
            if (DictCollectFF.ContainsKey(chapterNo))
            {
                addCollect(VariablesTagID.CollectOfClearedFF, DictCollectFF[chapterNo]);
            }
        }

        /// <summary>
        /// 実績解除。プラットフォームの実績へ書き込みを要求し、要求できたらtrue。
        /// </summary>
        /// <param name="id">実績ID</param>
        public bool unlock(ID id)
        {
            // The platform takes a list of trophy numbers, so the ID is translated through
            // DictTrophyNo; for example, GOLD_000 becomes 35.
            var idList = new via.network.Achievement.IdList();
            idList.add(DictTrophyNo[id]);
            // The request is made for the native user behind UserIndex.Index0. The result is true
            // as soon as reqWrite returns a request object, not when the write completes. Nothing
            // here records earlier unlocks, so repeated calls send repeated requests.
            return via.network.Core.newAchievement().reqWrite(via.UserService.getNativeUserId(via.UserIndex.Index0), idList) != null;
        }

        /// <summary>
        /// カウント加算。
        /// </summary>
        /// <param name="id">カウントアップ対象ID</param>
        /// <returns>成立時は加算後の値。失敗時はInvalidCount</returns>
        private int addCountImpl(VariablesTagID id)
        {
            // Indexing DictCount throws KeyNotFoundException for a CollectOf tag, so only counter
            // tags may reach here. variables is assigned in doStart, so this must not run before
            // it.
            Variable target = variables.findVariable(Achievement.DictCount[id]);

            if (target == null)
            {
                return InvalidCount;
            }

            // The count lives in the user variable, not in this object; for example, 4 becomes 5
            // and 5 is returned.
            target.S32++;

            return target.S32;
        }

        /// <summary>
        /// ビットフラグ加算。
        /// </summary>
        /// <param name="id">加算対象ID</param>
        /// <param name="mask">加算ビットフラグ</param>
        /// <returns>失敗時は0、正常加算時は加算結果</returns>
        private uint addMaskImpl(VariablesTagID id, uint mask)
        {
            Variable target = variables.findVariable(Achievement.DictCollect[id]);

            if (target == null)
            {
                return 0;
            }

            // OR keeps the bits already set: 0b0011 with the mask 0b0100 becomes 0b0111.
            target.U32 |= mask;

            return target.U32;
        }

        /// <summary>
        /// カウント取得。
        /// </summary>
        /// <param name="id">加算対象ID</param>
        public int getCount(VariablesTagID id)
        {
            // Returns InvalidCount (-1) when the variable is missing.
            Variable target = variables.findVariable(Achievement.DictCount[id]);

            if (target == null)
            {
                return InvalidCount;
            }

            return target.S32;
        }

        /// <summary>
        /// マスク取得。
        /// </summary>
        /// <param name="id">加算対象ID</param>
        private uint getMask(VariablesTagID id)
        {
            // A missing set reads as 0, so no bit-set achievement can pass.
            Variable target = variables.findVariable(Achievement.DictCollect[id]);

            if (target == null)
            {
                return 0;
            }

            return target.U32;
        }

        #endregion(USER VARIABLE処理)

        /// <summary>
        /// BRONZE_012の解除判定に使用するフラグ。
        /// </summary>
        public bool isFoundFromMotherInFF { get; set; }

        /// <summary>
        /// 任意の条件達成の都度値が記録されるUserVariablesのクラスを記録する。
        /// </summary>
        private UserVariables variables;

        /// <summary>
        /// 実績に必要な定数
        /// </summary>
        [DataMemberAttribute]
        [DescriptionAttribute("実績に必要な定数")]
        private AchievementConstant AchievementConstant;

        #region 定数各種（好きに変更してOK）
        /// <summary>
        /// 実績無効
        /// </summary>
        private static readonly int InvalidCount = -1;
        #endregion

        #region 公開用定数
        /// <summary>
        /// Read-only access to the serialized constants. The need and max wrappers below read
        /// through it without a null check, so the constants must be assigned before any threshold
        /// check. getNeedClearTimeInPuzzle is the only reader that tolerates null.
        /// </summary>
        public AchievementConstant achievementConstant
        {
            get
            {
                return this.AchievementConstant;
            }
        }

        /// <summary>
        /// Each wrapper reads one field of AchievementConstant at call time, so a change to the
        /// constants takes effect at the next check.
        /// </summary>
        private int needCountOfKilledByKnife { get { return this.achievementConstant.needCountOfKilledByKnife; } }
        private int needCountOfKilledByAttachBomb { get { return this.achievementConstant.needCountOfKilledByAttachBomb; } }
        private int needCountOfOpenItemBox { get { return this.achievementConstant.needCountOfOpenItemBox; } }
        private int needCountOfUsedCure { get { return this.achievementConstant.needCountOfUsedCure; } }
        private int needCountOfSucceededGuards { get { return this.achievementConstant.needCountOfSucceededGuards; } }
        private int needCountOfRepulsedInTheAir { get { return this.achievementConstant.needCountOfRepulsedInTheAir; } }
        private int needCountOfRepulsedMother { get { return this.achievementConstant.needCountOfRepulsedMother; } }
        private int needCountOfCloseDoors { get { return this.achievementConstant.needCountOfCloseDoors; } }
        private int needCountOfBrokenInsectDoorsByKnife { get { return this.achievementConstant.needCountOfBrokenInsectDoorsByKnife; } }
        private int needCountOfBrokenAllMoldedParts { get { return this.achievementConstant.needCountOfBrokenAllMoldedParts; } }
        private int needCountOfTwoKilledAtOneShot { get { return this.achievementConstant.needCountOfTwoKilledAtOneShot; } }
        private int needCountOfAvoidBySquat { get { return this.achievementConstant.needCountOfAvoidBySquat; } }
        private int needCountOfGetItemByDetailSearch { get { return this.achievementConstant.needCountOfGetItemByDetailSearch; } }
        private int needCountOfUsedEyeLotion { get { return this.achievementConstant.needCountOfUsedEyeLotion; } }
        private int needCountOfSetupMissShadowMatic { get { return this.achievementConstant.needCountOfSetupMissShadowMatic; } }
        private int needCountOfUnlockKey { get { return this.achievementConstant.needCountOfUnlockKey; } }
        private float needScoreOfBonus { get { return this.achievementConstant.needScoreOfBonus; } }
        private float needClearTimeInPuzzle { get { return this.achievementConstant.needClearTimeInPuzzle; } }
        private float needTotalTime { get { return this.achievementConstant.needTotalTime; } }
        private int maxFiles { get { return this.achievementConstant.maxFiles; } }
        private int maxCoins { get { return this.achievementConstant.maxCoins; } }
        /// <summary>
        /// These two are public for other components; no check in this class reads them.
        /// </summary>
        public int maxEverywheres { get { return this.achievementConstant.maxEverywheres; } }
        public float avoidInTheSquatDistance { get { return this.achievementConstant.avoidInTheSquatDistance; } }
        #endregion

        #region Achievement（その他メソッドなど）
        private void outputDebugString(String message)
        {
        }

        #region Unity相当メソッド

        /// <summary>
        /// UnityのStart相当
        /// </summary>
        protected override void doStart()
        {
            base.doStart();

            // Binds the user-variable set named "AchievementStats". Every counter and bit-set
            // helper reads and writes variables in it by the names held in DictCount and
            // DictCollect.
            variables = GlobalUserData.VariablesHub.findUserVariables("AchievementStats");
        }

        /// <summary>
        /// UnityのUpdate相当
        /// </summary>
        protected override void doUpdate()
        {
            base.doUpdate();
        }

        /// <summary>
        /// UnityのOnDestroy相当
        /// </summary>
        protected override void doOnDestroy()
        {
            base.doOnDestroy();
        }
        #endregion
        #endregion

        #region その他メソッド

        /// <summary>
        /// パズルのクリア時間条件を取得する。定数未設定時は-1。
        /// </summary>
        public float getNeedClearTimeInPuzzle()
        {
            // Returns -1 in place of a threshold when no constants are assigned.
            return achievementConstant != null ? achievementConstant.needClearTimeInPuzzle : -1;
        }
        #endregion

    }
}
