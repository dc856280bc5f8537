/*
 * Drives the five chapter 3 area folders from game-flow steps. awake looks up the folders under
 * this object's folder once and registers the instance with AsyncLoadManager, and onDestroy undoes
 * that registration. Each requestActivate call records a step's folder as current and requests
 * preceding loads. It then deactivates the previous step's folder and activates the current one
 * through GameManager. isActivateEndCurrentFolder reports when that folder is active, and
 * requestdeActivateCurrentScene shuts the current folder down while keeping it recorded.
 */
using System;
using via;
using via.attribute;
using via.render;

namespace app
{
    /// <summary>
    /// Switches the five areas of chapter 3 as the flow advances. Entering a step activates its
    /// folder, deactivates the one before, and, outside enemy scenes, preloads the next.
    /// </summary>
    public class Cp3FlowLoadControl : Behavior
    {
        /// <summary>
        /// Each path is relative to this GameObject's folder. awake joins the folder path, "/" and
        /// the string, so an empty path yields the folder path with a trailing slash.
        /// </summary>
        public string Cp3_1_Path = "";
        public string Cp3_2_Path = "";
        public string Cp3_3_Path = "";
        public string Cp3_4_Path = "";
        public string Cp3_5_Path = "";
        /// <summary>
        /// Only the five C03 cases in requestActivate reassign this. While it is null,
        /// isActivateEndCurrentFolder reports true and requestdeActivateCurrentScene does nothing.
        /// </summary>
        private Folder CurrentActiveFolder;
        private Folder Cp3_1_Folder;
        private Folder Cp3_2_Folder;
        private Folder Cp3_3_Folder;
        private Folder Cp3_4_Folder;
        private Folder Cp3_5_Folder;
        
        /// <summary>
        /// Set once at awake. requestActivate reads it to decide whether the next area is also
        /// preloaded.
        /// </summary>
        private bool isEnemyScene = false;
        
        //自分の管轄しているPathを設定する
        public override void awake()
        {
            // The lookups run only here, so changing a path string after awake has no effect on
            // which folders are switched.
            Cp3_1_Folder = SceneManager.MainScene.findFolder(GameObject.Folder.Path + "/" + Cp3_1_Path);
            Cp3_2_Folder = SceneManager.MainScene.findFolder(GameObject.Folder.Path + "/" + Cp3_2_Path);
            Cp3_3_Folder = SceneManager.MainScene.findFolder(GameObject.Folder.Path + "/" + Cp3_3_Path);
            Cp3_4_Folder = SceneManager.MainScene.findFolder(GameObject.Folder.Path + "/" + Cp3_4_Path);
            Cp3_5_Folder = SceneManager.MainScene.findFolder(GameObject.Folder.Path + "/" + Cp3_5_Path);
            
            // If no AsyncLoadManager exists at awake, this instance is never added to its list.
            // onDestroy removes it under the same check.
            if(SingletonBehavior<AsyncLoadManager>.Instance != null)
            {
                SingletonBehavior<AsyncLoadManager>.Instance.addCp3FlowControlList(this);
            }

            // Enemy scenes are recognised only by "Enemy" in the first folder's path. If that
            // folder is not found, the scene is treated as a non-enemy scene.
            if (Cp3_1_Folder != null && Cp3_1_Folder.Path.Contains("Enemy"))
            {
                isEnemyScene = true;           
            }
      
        }
        
        public override void onDestroy()
        {
            if(SingletonBehavior<AsyncLoadManager>.Instance != null)
            {
                SingletonBehavior<AsyncLoadManager>.Instance.removeCp3FlowControlList(this);
            }
        }
        
        /// <summary>
        /// Does nothing without a GameManager. Kinds outside C03_1 to C03_5 change no folder.
        /// Deactivation runs before activation, so two areas are not active at once.
        /// </summary>
        public void requestActivate(GameFlowFsmManager.GameFlowKindEnum kind)
        {
            if(SingletonBehavior<GameManager>.Instance == null)
            {
                return;
            }
        
            var deActiveFolder = default(Folder);
            // isEnemyActivate is just the inverse of isEnemyScene. For example, a first folder
            // path containing "Enemy" makes isEnemyScene true, so isEnemyActivate is false and
            // each case requests only its own folder.
            bool isEnemyActivate = false;

            if (!isEnemyScene)
            { 
                isEnemyActivate = true;
            }

            // Every case follows one pattern: step n becomes current, step n-1 is the folder to
            // leave, and steps n and n+1 are preloaded. C03_2_Main, for instance, leaves Cp3_1 and
            // preloads Cp3_2, plus Cp3_3 outside enemy scenes.
            switch(kind)
            {
                case GameFlowFsmManager.GameFlowKindEnum.C03_1_Main:
                    // The first step has no previous area, so deActiveFolder stays null and
                    // nothing is deactivated.
                    CurrentActiveFolder = Cp3_1_Folder;
                    if(SingletonBehavior<AsyncLoadManager>.Instance != null)
                    { 
                        SingletonBehavior<AsyncLoadManager>.Instance.requestPrecedingLoad(CurrentActiveFolder);
                        
                        if (isEnemyActivate)
                        { 
                            SingletonBehavior<AsyncLoadManager>.Instance.requestPrecedingLoad(Cp3_2_Folder);    
                        }
                    }
                break;
                
                case GameFlowFsmManager.GameFlowKindEnum.C03_2_Main:
                    CurrentActiveFolder = Cp3_2_Folder;
                    deActiveFolder = Cp3_1_Folder;
                    if(SingletonBehavior<AsyncLoadManager>.Instance != null)
                    {
                        SingletonBehavior<AsyncLoadManager>.Instance.requestPrecedingLoad(CurrentActiveFolder);
                        
                        if (isEnemyActivate)
                        { 
                            SingletonBehavior<AsyncLoadManager>.Instance.requestPrecedingLoad(Cp3_3_Folder);    
                        }
                    }
                break;
                
                case GameFlowFsmManager.GameFlowKindEnum.C03_3_Main:
                    CurrentActiveFolder = Cp3_3_Folder;
                    deActiveFolder = Cp3_2_Folder;
                    if(SingletonBehavior<AsyncLoadManager>.Instance != null)
                    {
                        SingletonBehavior<AsyncLoadManager>.Instance.requestPrecedingLoad(CurrentActiveFolder);
                        
                        if (isEnemyActivate)
                        { 
                            SingletonBehavior<AsyncLoadManager>.Instance.requestPrecedingLoad(Cp3_4_Folder);
                        }
                    }
                break;
                
                case GameFlowFsmManager.GameFlowKindEnum.C03_4_Main:
                    CurrentActiveFolder = Cp3_4_Folder;
                    deActiveFolder = Cp3_3_Folder;
                    if(SingletonBehavior<AsyncLoadManager>.Instance != null)
                    {
                        SingletonBehavior<AsyncLoadManager>.Instance.requestPrecedingLoad(CurrentActiveFolder);
                        
                        if (isEnemyActivate)
                        { 
                            SingletonBehavior<AsyncLoadManager>.Instance.requestPrecedingLoad(Cp3_5_Folder);
                        }
                    }
                break;
                
                case GameFlowFsmManager.GameFlowKindEnum.C03_5_Main:
                    // The final step has no next area, so only its own folder gets a preceding
                    // load request.
                    CurrentActiveFolder = Cp3_5_Folder;
                    deActiveFolder = Cp3_4_Folder;
                    if(SingletonBehavior<AsyncLoadManager>.Instance != null)
                    {
                        SingletonBehavior<AsyncLoadManager>.Instance.requestPrecedingLoad(CurrentActiveFolder);
                    }
                break;
            }
            
            // The folder being left has Standby cleared and is then deactivated, the same two
            // steps requestdeActivateCurrentScene uses.
            if(deActiveFolder != null)
            {
                deActiveFolder.Standby = false;
                SingletonBehavior<GameManager>.Instance.deactivateFolder(deActiveFolder, true);
            }
            
            // For a kind outside the five cases, CurrentActiveFolder keeps its earlier value and
            // activateFolder is called on that folder again.
            if(CurrentActiveFolder != null)
            {
                SingletonBehavior<GameManager>.Instance.activateFolder(CurrentActiveFolder);
            }
        }
        
        /// <summary>
        /// Returns true when no folder is set, or when the current one has finished activating.
        /// </summary>
        public bool isActivateEndCurrentFolder()
        {
            if(CurrentActiveFolder == null)
            {
                return true;
            }
            
            // Only the folder's Active flag is checked here. Standby plays no part.
            if(CurrentActiveFolder.Active)
            {
                return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// CurrentActiveFolder is not cleared here, so afterwards isActivateEndCurrentFolder still
        /// follows that folder's Active flag.
        /// </summary>
        public void requestdeActivateCurrentScene()
        {
            if(SingletonBehavior<GameManager>.Instance == null)
            {
                return;
            }
            
            if(CurrentActiveFolder != null)
            {
                CurrentActiveFolder.Standby = false;
                SingletonBehavior<GameManager>.Instance.deactivateFolder(CurrentActiveFolder, true);
            }
        }
    }
}
