/*
 * Tracks which of a stage's scene folders is live. At start it sorts child folders into an A set,
 * a B set and a shared common folder by their path text, then registers itself with the transition
 * service. decideSetScene swaps the current set folder, and the restart and reset methods switch
 * the chosen set together with the common folder. isActiveControlScene reports whether both are
 * active.
 */
namespace app
{
using System;

    public class BirthdayFolderSelector : via.Behavior
    {
        /// <summary>
        /// Values double as indexes into SetScene; Max equals that array's length of 3.
        /// </summary>
        public enum StageSetEnum
        {
            TypeA = 0,
            TypeB,
            Common,
            Max
        }
        
        private via.Folder[] SetScene;
        
        public via.Folder CurrentSetScene
        {
            get;
            set;
        }
        
        public override void start()
        {
            if (GameObject.Folder == null)
            {
                return;
            }
            // The tests run in order, so a path holding several markers lands in the first
            // matching slot. A later folder with the same marker replaces an earlier one, and
            // folders with no marker are ignored.
            foreach(var folder in this.GameObject.Folder.Folders)
            {
                if (folder.Path.Contains("_SetA"))
                {
                    SetScene[0] = folder;
                }
                else if (folder.Path.Contains("_SetB"))
                {
                    SetScene[1] = folder;
                }
                else if (folder.Path.Contains("_Common"))
                {
                    SetScene[2] = folder;
                }
            }
            if (BirthdayGameMaster.TransitionService != null)
            {
                BirthdayGameMaster.TransitionService.registeSetSceneSelector(this);
            }
        }
        
        public override void onDestroy()
        {
            if (BirthdayGameMaster.TransitionService != null)
            {
                BirthdayGameMaster.TransitionService.clearSetSceneSelector();
            }
            for (int i = 0; i < (int)StageSetEnum.Max; ++i)
            {
                SetScene[i] = null;
            }
        }
        
        public void decideSetScene(StageSetEnum no)
        {
            if (CurrentSetScene != null)
            {
                // The outgoing folder is deactivated with Standby false before the new one is
                // activated with Standby true.
                deActivateSetScene();   
            }
            CurrentSetScene = SetScene[(int)no];
            activateSetScene();
        }
        
        public void activateSetScene()
        {
            if (CurrentSetScene == null)
            {
                return;
            }
        CurrentSetScene.Standby = true;
        CurrentSetScene.activate();
        }
        
        public void deActivateSetScene(System.Boolean standby = false)
        {
            if (CurrentSetScene == null)
            {
                return;
            }
            CurrentSetScene.Standby = standby;
            CurrentSetScene.deactivate();
        }
        
        public System.Boolean isActivateSetScene()
        {
            if (CurrentSetScene == null)
            {
                // Having no current set counts as active, so isActiveControlScene then depends
                // only on the common folder.
                return true;
            }
            return CurrentSetScene.Active;
        }
        
        public void restartGameActiveControl()
        {
            if (BirthdayGameMaster.TransitionService != null)
            {
                decideSetScene(BirthdayGameMaster.TransitionService.SetType);
            }
            else
            {
                // Without a transition service, the previously chosen set is reactivated
                // unchanged.
                activateSetScene();
            }
            
            SetScene[(int)StageSetEnum.Common].Standby = true;
            SetScene[(int)StageSetEnum.Common].activate();
        }
        
        public void resetGameActiveControl()
        {
            // Reset deactivates both folders with Standby set to true, unlike decideSetScene,
            // which uses the default of false.
            deActivateSetScene(true);
            SetScene[(int)StageSetEnum.Common].Standby = true;
            SetScene[(int)StageSetEnum.Common].deactivate();
        }
        
        public System.Boolean isActiveControlScene()
        {
            if (isActivateSetScene() && SetScene[(int)StageSetEnum.Common].Active)
            {
                return true;
            }
            return false;
        }

        public BirthdayFolderSelector()
        {
            this.SetScene=new via.Folder[3];
        }
    }
}
