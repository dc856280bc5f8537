/*
 * Holds the scene folders for two player characters and switches which one is loaded. Start
 * collects them from the child folders and registers with the transition service, and decidePlayer
 * deactivates the current folder before activating the chosen one.
 */
using System;
using System.Linq;

using via;

namespace app
{
    public class BirthdayPlayerSelector: Behavior
    {
        public Folder CurrentPlayerScene { get; set; }
        private Folder[] PlScene = new Folder[(int)PlayerNoEnum.Max];

        public enum PlayerNoEnum
        {
            Player01,
            Player02,
            Max
        }

        public override void start()
        {
            if (GameObject.Folder == null) return;

            foreach (Folder folder in GameObject.Folder.Folders)
            {
                // Matching is by substring and 01 is tested first, so a path containing both goes
                // to slot 0; a later folder with the same match replaces an earlier one.
                if (folder.Path.Contains("01"))
                {
                    PlScene[0] = folder;
                }
                else if (folder.Path.Contains("02"))
                {
                    PlScene[1] = folder;
                }
            }

            if (BirthdayGameMaster.TransitionService != null)
            {
                BirthdayGameMaster.TransitionService.registerPlSelector(this);
            }
        }

        public override void onDestroy()
        {
            base.onDestroy();

            for (int i = 0; i < (int)PlayerNoEnum.Max; ++i)
            {
                PlScene[i] = null;
            }
        }

        public void decidePlayer(PlayerNoEnum no)
        {
            if (CurrentPlayerScene != null) deActivatePlayer();

            // The slot stays null if start found no matching folder, and in that case
            // activatePlayer does nothing.
            CurrentPlayerScene = PlScene[(int)no];
            activatePlayer();
        }

        public void activatePlayer()
        {
            if (CurrentPlayerScene == null) return;

            CurrentPlayerScene.Standby = true;	// スタンバイ解除
            CurrentPlayerScene.activate();		// シーン初期化
        }

        public void deActivatePlayer(bool standby = false)
        {
            if (CurrentPlayerScene == null) return;

            CurrentPlayerScene.Standby = standby;	// 次にアクティベートした時に読み込み状態でアクティベートされるようにしたくないならfalse
            CurrentPlayerScene.deactivate();
        }

        /// <summary>
        /// Returns false when no player has been chosen yet.
        /// </summary>
        public bool isActivatePlayer()
        {
            if (CurrentPlayerScene == null) return false;

            return CurrentPlayerScene.Active;
        }
    }
}
