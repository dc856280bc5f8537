/*
 * Drives the three chapter 4 area folders from game-flow steps, with the same lifecycle as the
 * chapter 3 controller. awake looks up the folders and registers the instance with
 * AsyncLoadManager, and onDestroy removes it. Each requestActivate call sets Standby on the next
 * step's folder, deactivates the previous folder and activates the current one through
 * GameManager. The remaining two methods poll and tear down that current folder.
 */
using System;
using via;
using via.attribute;
using via.render;

namespace app
{
    /// <summary>
    /// Chapter 4 version with three areas. Instead of an async preload, the next folder is marked
    /// Standby, and only outside enemy scenes.
    /// </summary>
    public class Cp4FlowLoadControl : Behavior
    {
        /// <summary>
        /// These paths are relative to this GameObject's folder path. awake joins them with "/" and
        /// looks up each folder only once.
        /// </summary>
        public string Cp4_1_Path = "";
        public string Cp4_2_Path = "";
        public string Cp4_3_Path = "";
        private Folder CurrentActiveFolder;
        private Folder Cp4_1_Folder;
        private Folder Cp4_2_Folder;
        private Folder Cp4_3_Folder;
        
        /// <summary>
        /// Fixed at awake from the first folder's path. requestActivate reads it when setting
        /// Standby on the next area.
        /// </summary>
        private bool isEnemyScene = false;
        
        //自分の管轄しているPathを設定する
        public override void awake()
        {
            Cp4_1_Folder = SceneManager.MainScene.findFolder(GameObject.Folder.Path + "/" + Cp4_1_Path);
            Cp4_2_Folder = SceneManager.MainScene.findFolder(GameObject.Folder.Path + "/" + Cp4_2_Path);
            Cp4_3_Folder = SceneManager.MainScene.findFolder(GameObject.Folder.Path + "/" + Cp4_3_Path);
            
            if(SingletonBehavior<AsyncLoadManager>.Instance != null)
            {
                SingletonBehavior<AsyncLoadManager>.Instance.addCp4FlowControlList(this);
            }

            if (Cp4_1_Folder != null && Cp4_1_Folder.Path.Contains("Enemy"))
            {
                isEnemyScene = true;           
            }
      
        }
        
        public override void onDestroy()
        {
            if(SingletonBehavior<AsyncLoadManager>.Instance != null)
            {
                SingletonBehavior<AsyncLoadManager>.Instance.removeCp4FlowControlList(this);
            }
        }
        
        public void requestActivate(GameFlowFsmManager.GameFlowKindEnum kind)
        {
            if(SingletonBehavior<GameManager>.Instance == null)
            {
                return;
            }
        
            var deActiveFolder = default(Folder);
            // This is the inverse of isEnemyScene. It is written directly into the next folder's
            // Standby flag instead of being used as a branch.
            bool isEnemyActivate = false;

            if (!isEnemyScene)
            { 
                isEnemyActivate = true;
            }

            // Step n becomes current, step n-1 is left and step n+1 gets Standby. C04_2_Main, for
            // example, leaves Cp4_1 and sets Cp4_3.Standby to true outside enemy scenes.
            switch(kind)
            {
                case GameFlowFsmManager.GameFlowKindEnum.C04_1_Main:
                    CurrentActiveFolder = Cp4_1_Folder;

                    if(Cp4_2_Folder != null)
                    {
                        // In an enemy scene, Standby is actively cleared here, not just left as it
                        // was.
                        Cp4_2_Folder.Standby = isEnemyActivate;
                    }
                         
                break;
                
                case GameFlowFsmManager.GameFlowKindEnum.C04_2_Main:
                    CurrentActiveFolder = Cp4_2_Folder;
                    deActiveFolder = Cp4_1_Folder;
                    
                    if(Cp4_3_Folder != null)
                    {
                        Cp4_3_Folder.Standby = isEnemyActivate;
                    }
                    
                break;
                
                // The last step has no next area, so no Standby flag is touched here.
                case GameFlowFsmManager.GameFlowKindEnum.C04_3_Main:
                    CurrentActiveFolder = Cp4_3_Folder;
                    deActiveFolder = Cp4_2_Folder;
                break;

            }
            
            // Standby is cleared before deactivation so the folder that was left isn't kept
            // waiting.
            if(deActiveFolder != null)
            {
                deActiveFolder.Standby = false;
                SingletonBehavior<GameManager>.Instance.deactivateFolder(deActiveFolder, true);
            }
            
            // Any other kind leaves CurrentActiveFolder as it was, and activateFolder is called on
            // it again.
            if(CurrentActiveFolder != null)
            {
                SingletonBehavior<GameManager>.Instance.activateFolder(CurrentActiveFolder);
            }
        }
        
        /// <summary>
        /// Returns true when no folder has been made current yet. Otherwise it mirrors that
        /// folder's Active flag.
        /// </summary>
        public bool isActivateEndCurrentFolder()
        {
            if(CurrentActiveFolder == null)
            {
                return true;
            }
            
            if(CurrentActiveFolder.Active)
            {
                return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// Leaves CurrentActiveFolder set, so a later isActivateEndCurrentFolder call still reads
        /// this folder.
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
