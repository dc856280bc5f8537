/*
 * Keeps the credits folder found under the registered activator, and starts or ends the credits.
 * Starting activates that folder and stops the player's self-update; ending restarts the player's
 * self-update. Both calls do nothing until an activator with a child folder has registered.
 */
using System;

namespace app
{
    public class CreditsManager : SingletonBehavior<CreditsManager>
    {
        private CreditsFolderActivator Activator = null;
        private via.Folder CreditsFolder = null;

        public bool isPlaying{ get { return CreditsFolder != null && CreditsFolder.Active; } }

        //Activator登録・解除
        public void setActivator(CreditsFolderActivator activator)
        {
            Activator = activator;

            //下位のフォルダを調べる
            foreach (via.Folder childFolder in Activator.GameObject.Folder.Folders)
            {
                // Each child overwrites the previous one, so the last child folder enumerated is
                // kept; with no children, the previous value is left as it was.
                CreditsFolder = childFolder;
            }

            return ;
        }

        public void destroyActivator(CreditsFolderActivator activator)
        {
            // Only the currently registered activator can clear the references, so a destroy from
            // a replaced activator leaves the newer one in place.
            if (Activator == activator)
            {
                Activator = null;
                CreditsFolder = null;
            }

            return;
        }


        public void openCredits()
        {
            if (Activator == null || CreditsFolder == null)
            {
                return;
            }

            // Playerを停止する
            via.GameObject  player = GameManager.getPlayer();
            {
                if (player != null) {
                    player.UpdateSelf = false;//Playerは今更動かしようが無いので止める
                }
            }

            // Behavior(SceneTarget含)をアクティブにする
            CreditsFolder.activate();
            
  
            return;
        }

        public void endCredits()
        {
            if (Activator == null || CreditsFolder == null)
            {
                return;
            }

            // Playerを再稼働する
            via.GameObject player = GameManager.getPlayer();
            {
                if (player != null) {
                    player.UpdateSelf = true;//再稼働
                }
            }
            return;
        }
    }
}
