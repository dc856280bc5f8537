/*
 * Unlocks achievements when the action starts, then ends it in the same call. Every WrappedID
 * except GameClear maps through Dic to one achievement passed to unlock. GameClear instead calls
 * tryUnlock on a fixed set of eight achievements. The Achievement singleton is used without a null
 * check.
 */
using via;
using via.attribute;
using System;
using System.Collections.Generic;

namespace app.fsm
{
    /// <summary>
    /// 実績を解除する
    /// </summary>
    public class FsmUnlockAchievement : via.fsm.Action
    {
        /// <summary>
        /// Editor-facing choices; all but GameClear have a Dic entry.
        /// </summary>
        public enum WrappedID
        {
            GetTreasureByDetailSearch,
            Progress0,
            Progress1,
            Progress2,
            Progress3,
            Progress4,
            Progress5,
            GameClear,
        }

        [Description("解除したい実績のID")]
        public WrappedID UnlockID;


        // =================================================
        /// 解除したい実績
        static readonly Dictionary<WrappedID, Achievement.ID> Dic = new Dictionary<WrappedID, Achievement.ID>
        {
            {WrappedID.GetTreasureByDetailSearch, Achievement.ID.BRONZE_020},
            {WrappedID.Progress0, Achievement.ID.BRONZE_002},
            {WrappedID.Progress1, Achievement.ID.BRONZE_003},
            {WrappedID.Progress2, Achievement.ID.BRONZE_004},
            {WrappedID.Progress3, Achievement.ID.BRONZE_005},
            {WrappedID.Progress4, Achievement.ID.BRONZE_006},
            {WrappedID.Progress5, Achievement.ID.BRONZE_007},
        };


        // =================================================
        /// 実装
        void implement()
        {
            // A WrappedID added to this case list must also be added to Dic, or the indexer throws
            // KeyNotFoundException.
            switch (UnlockID)
            {
                case WrappedID.GetTreasureByDetailSearch:
                case WrappedID.Progress0:
                case WrappedID.Progress1:
                case WrappedID.Progress2:
                case WrappedID.Progress3:
                case WrappedID.Progress4:
                case WrappedID.Progress5:
                    SingletonBehavior<Achievement>.Instance.unlock(Dic[UnlockID]);
                    break;

                // GameClear has no Dic entry and is handled only by these tryUnlock calls.
                case WrappedID.GameClear:
                    SingletonBehavior<Achievement>.Instance.tryUnlock(Achievement.ID.GOLD_000);
                    SingletonBehavior<Achievement>.Instance.tryUnlock(Achievement.ID.GOLD_001);
                    SingletonBehavior<Achievement>.Instance.tryUnlock(Achievement.ID.GOLD_002);
                    SingletonBehavior<Achievement>.Instance.tryUnlock(Achievement.ID.SILVER_005);
                    SingletonBehavior<Achievement>.Instance.tryUnlock(Achievement.ID.BRONZE_008);
                    SingletonBehavior<Achievement>.Instance.tryUnlock(Achievement.ID.BRONZE_009);
                    SingletonBehavior<Achievement>.Instance.tryUnlock(Achievement.ID.SILVER_012);
                    SingletonBehavior<Achievement>.Instance.tryUnlock(Achievement.ID.SILVER_013);
                    break;
            }
        }


        // =================================================
        /// Actionが開始された時や、OnEntryが呼び出されたタイミングで行いたい処理
        /// @param arg アクション情報
        public override void start(via.fsm.ActionArg arg)
        {
            // The base start runs before anything is unlocked.
            base.start(arg);

            implement();

            arg.notifyActionEnd();
        }
    }
}
