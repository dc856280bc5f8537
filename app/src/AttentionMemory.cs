/*
 * Holds a list of attention entries and the entry currently focused. It looks up the first entry
 * that is enabled and has a positive current level.
 */
using System.Collections.Generic;

namespace app
{
    /// <summary>
    /// 注目情報メモリ
    /// </summary>
    public class AttentionMemory
    {
        private List<Attention> AttentionList = new List<Attention>();
        public List<Attention> list
        {
            get { return AttentionList; }
            set { AttentionList = value; }
        }

        public Attention currentAttention
        {
            get;
            set;
        }

        /// <summary>
        /// 高いレベル値を持つ
        /// </summary>
        public Attention findHighLevel()
        {
            // List.Find walks the list in order and returns the first entry that passes both
            // checks, or the default value when none does or the list is empty.
            return AttentionList.Find((a) =>
            {
                if (a.isEnable == false)
                    return false;
                if (a.currentLevel <= 0)
                    return false;

                return true;
            });
        }
    }
}
