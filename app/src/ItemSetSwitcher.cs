/*
 * Shows the child folder item set that matches the game difficulty. start first collects an Easy,
 * a Normal and a Hard subfolder of this object's folder by a word in their path. It then activates
 * or deactivates each of them through GameManager. Easy difficulty shows the Easy and Normal sets,
 * Normal shows only Normal, and Hard shows only Hard.
 */
using via.attribute;

namespace app
{
    public class ItemSetSwitcher : via.Behavior
    {
        private via.Folder Easy;
        private via.Folder Normal;
        private via.Folder Hard;

        #region 基本処理
        /// <summary>
        /// 開始処理
        /// </summary>
        public override void start()
        {
            //配下のフォルダを探索
            collectFolder();

            //アイテムセットを切り替える
            switchItemset();
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        public override void onDestroy()
        {
            //参照を切っておく
            Easy = null;
            Normal = null;
            Hard = null;
        }
        #endregion

        #region private
        /// <summary>
        /// フォルダを探索
        /// </summary>
        private void collectFolder()
        {
            // The words are checked in the order Easy, Normal, Hard against the full path, so a
            // folder fills at most one slot. A later match for the same word overwrites an earlier
            // one.
            foreach (var folder in GameObject.Folder.Folders)
            {
                if (folder.Path.Contains("Easy"))
                {
                    Easy = folder;
                }
                else if (folder.Path.Contains("Normal"))
                {
                    Normal = folder;
                }
                else if (folder.Path.Contains("Hard"))
                {
                    Hard = folder;
                }
            }
        }

        /// <summary>
        /// アイテムセットを切り替える
        /// </summary>
        private void switchItemset()
        {
            // Without a GameManager nothing is switched, and the folders stay as they were.
            if (SingletonBehavior<GameManager>.Instance == null)
            {
                return;
            }

            //現在の難易度を取得
            bool DispEasy = false;
            bool DispNorm = false;
            bool DispHard = false;

            // A difficulty not listed leaves all three flags false, so every found folder is
            // deactivated.
            switch(SingletonBehavior<GameManager>.Instance.gameDifficulty)
            {
                case GameManager.Difficulty.Easy:
                    {
                        //イージーならイージーとノーマル
                        DispEasy = true;
                        DispNorm = true;
                        DispHard = false;
                        break;//－－－－－－－－－－
                    }

                case GameManager.Difficulty.Normal:
                    {
                        //ノーマルならノーマルのみ
                        DispEasy = false;
                        DispNorm = true;
                        DispHard = false;
                        break;//－－－－－－－－－－
                    }

                case GameManager.Difficulty.Hard:
                    {
                        //ハードならハードのみ
                        DispEasy = false;
                        DispNorm = false;
                        DispHard = true;
                        break;//－－－－－－－－－－
                    }
            }

            //フォルダを切り替える
            if (Easy != null)
            {
                // A folder that was not found is skipped. deactivateFolder always gets true as its
                // second argument here.
                if (DispEasy)
                    SingletonBehavior<GameManager>.Instance.activateFolder(Easy);
                else
                    SingletonBehavior<GameManager>.Instance.deactivateFolder(Easy, true);
            }

            if (Normal != null)
            {
                if (DispNorm)
                    SingletonBehavior<GameManager>.Instance.activateFolder(Normal);
                else
                    SingletonBehavior<GameManager>.Instance.deactivateFolder(Normal, true);
            }

            if (Hard != null)
            {
                if (DispHard)
                    SingletonBehavior<GameManager>.Instance.activateFolder(Hard);
                else
                    SingletonBehavior<GameManager>.Instance.deactivateFolder(Hard, true);
            }

        }
        #endregion
    }
}
