/*
 * Holds the current difficulty rank. On start and on each upToDate call it copies the rank from
 * GameManager, unless setRank fixed it.
 */
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// 【機能】ゲーム難易度（ランク）を管理する
    /// </summary>
    public class EnemyRankManager : DoomsBehavior
    {
        public int currentRank { get; private set; }

        private bool isFixedRank { get;  set; }

        protected override void doStart()
        {
            base.doStart();
            upToDate();
        }

        public void upToDate()
        {
            if (isFixedRank == false)
            {
                currentRank = SingletonBehavior<GameManager>.Instance.getGameRank();
            }
        }

        /// <summary>
        /// With isFixed false the rank is stored, but the next upToDate overwrites it with
        /// GameManager's value.
        /// </summary>
        public void setRank(int rank, bool isFixed)
        {
            currentRank = rank;
            isFixedRank = isFixed;
        }
    }
}
