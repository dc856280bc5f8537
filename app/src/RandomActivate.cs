/*
 * At start, picks SelectMax entries from RandomObjects, either uniformly or weighted by
 * RandomRate, activates the picked targets and then deactivates this object. With IsMaxRandom the
 * pick count is first drawn from 0 to SelectMax. When the list has no more entries than the count,
 * every non-null entry is picked. Picks are recorded in each entry's IsSelect flag, which later
 * passes read to skip entries already chosen.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    public class RandomActivate : DoomsBehavior
    {
        /// <summary>
        /// 選択する数
        /// </summary>
        [Description("選択する数")]
        public int SelectMax = 1;

        /// <summary>
        /// 選択する数もランダムにする？
        /// SelectMaxが上限に
        /// </summary>
        [Description("選択する数もランダムにする？(SelectMaxが上限に)")]
        public bool IsMaxRandom = false;

        /// <summary>
        /// アクティベート対象のリスト
        /// </summary>
        [Description("アクティベート対象のリスト")]
        public List<RandomObjectClass> RandomObjects = new List<RandomObjectClass>();

        /// <summary>
        /// ランダムの確率を使用する？
        /// </summary>
        [Description("ランダムの確率を使用する？")]
        public bool IsUseRandomRate = false;

        /// <summary>
        /// Startのタイミングで呼ばれ初期化を行う
        /// </summary>
        protected override void doStart()
        {
            // 最大数をランダムにする？
            if (IsMaxRandom && SelectMax > 0)
            {
                // The modulo yields 0 through SelectMax inclusive, so SelectMax 3 gives 0, 1, 2 or
                // 3; a result of 0 activates nothing.
                SelectMax = (int)(random.genU32() % (SelectMax + 1));
            }

            // 対象リストにGameObjectが登録されている時
            if (RandomObjects != null && RandomObjects.Count > 0)
            {
                // 選択する数より登録数が多い時
                if (RandomObjects.Count > SelectMax)
                {
                    // 参照先の数
                    int count = RandomObjects.Count;

                    // 確率を使用する？
                    if (IsUseRandomRate)
                    {
                        // 確率を使用してランダム選択
                        for (int i = 0; i < SelectMax; i++)
                        {
                            // The total is rebuilt on every pass because entries picked in earlier
                            // passes drop out of it.
                            uint rate = 0;
                            foreach (var obj in RandomObjects)
                            {
                                if (obj == null || obj.IsSelect) continue;
                                // A zero weight is replaced by 1 in the entry itself, so every
                                // candidate keeps some chance, and the change stays in the list.
                                if (obj.RandomRate == 0) obj.RandomRate = 1;
                                rate += obj.RandomRate;
                            }
                            // drawnWeight falls between 1 and the total weight; with weights 1, 3 and drawnWeight
                            // 2, the second entry is chosen.
                            uint drawnWeight = (random.genU32() % rate) + 1;
                            uint now = 0;
                            foreach (var obj in RandomObjects)
                            {
                                if (obj == null || obj.IsSelect) continue;
                                now += obj.RandomRate;
                                // The first unselected entry whose running total reaches the draw
                                // wins, so each entry's chance is its weight over the current
                                // total.
                                if (now >= drawnWeight)
                                {
                                    obj.IsSelect = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // 通常のランダム選択
                        for (int i = 0; i < SelectMax; i++)
                        {
                            // count goes down after each pick, so drawnIndex indexes an unselected entry;
                            // null entries are counted but skipped below, so a pass can pick nothing.
                            int drawnIndex = (int)(random.genU32() % count);

                            int now = 0;
                            foreach (var obj in RandomObjects)
                            {
                                // Null entries are skipped here.
                                if (obj == null || obj.IsSelect) continue;
                                // now counts only unselected, non-null entries, so with A already
                                // picked and B, C left, drawnIndex 1 selects C.
                                if (now == drawnIndex)
                                {
                                    obj.IsSelect = true;
                                    count--;
                                    break;
                                }
                                now++;
                            }
                        }
                    }
                }
                else
                {
                    // With no more entries than SelectMax, nothing is drawn and every entry is
                    // activated.
                    foreach (var obj in RandomObjects)
                    {
                        if (obj != null) obj.IsSelect = true;
                    }
                }

                // アクティベート対象のリスト
                foreach (var obj in RandomObjects)
                {
                    // ランダムで選択された時
                    if (obj == null || !obj.IsSelect) continue;
                    // Selected entries with an empty reference, or one that resolves to nothing,
                    // are passed over without error.
                    if (obj.GameObj.IsEmpty) continue;
                    if (obj.GameObj.Target == null) continue;

                    // ゲームオブジェクトのアクティベートをオンする
                    Util.setActive(obj.GameObj.Target, true);
                }
            }

            // 自身は非アクティブにする
            Util.setActive(base.GameObject, false);
        }

        /// <summary>
        /// One candidate: a target reference, a weight read only when IsUseRandomRate is set, and
        /// the selection flag that doStart fills in.
        /// </summary>
        public class RandomObjectClass
        {
            /// <summary>
            /// 確率を使用しない場合のアクティベート対象
            /// </summary>
            public GameObjectRef GameObj = new GameObjectRef();

            /// <summary>
            /// ランダムの確率
            /// </summary>
            [Description("ランダムの確率(使用する場合はIsUseRandomRateをチェック)")]
            public uint RandomRate = 0;

            /// <summary>
            /// このGameObjがアクティベートされるかどうか
            /// 複数選択する場合は登録されている最大数回ループさせて
            /// 選択する個数分TrueにするのがSelectMax
            /// SelectMax分TrueにすればOK
            /// </summary>
            [Hide]
            public bool IsSelect = false;
        }
    }
}
