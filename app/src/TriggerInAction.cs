/*
 * Acts as a one-shot or repeatable trigger volume. While another collider overlaps it and it is
 * armed, it activates a target object, may request an autosave, and starts the Fsm on a second
 * target. It registers itself with ObjectManager and SaveDataManager in doAwake and removes itself
 * from ObjectManager in doOnDestroy. An armed flag, a pending self-deactivation and a repeat-save
 * guard are shared by onContact, onOverlapping and onSeparate, and the order in which they are set
 * and cleared decides when the trigger fires again. A serializable record mirrors update and draw
 * state every frame and carries these flags through save and load.
 */
using System;
using via.attribute;

namespace app{
    [UpdateOrder(0)]
    public class TriggerInAction : DoomsBehavior, via.physics.IColliders{
        /// <summary>
        /// Resolved on the first firing: first from this reference, then through the container name
        /// below. It is cached in ActivateObjectObj and not looked up again once found.
        /// </summary>
        [Description("接触時にアクティベートするオブジェクト")]public via.GameObjectRef ActivateObject;     
        [Description("接触時にアクティベートするオブジェクトの名前")]public ObjectManager.SelectableContainerObjectName ActivateObjContainer = new ObjectManager.SelectableContainerObjectName();
        protected via.GameObject ActivateObjectObj = null;
 
        [Description("接触時に実行するFSMオブジェクト")]public via.GameObjectRef FsmTargetObj;     
        [Description("接触時に実行するFSMオブジェクトの名前")]public ObjectManager.SelectableContainerObjectName FsmTargetObjContainer = new ObjectManager.SelectableContainerObjectName();
        protected via.GameObject FsmTargetObjObj = null;

        /// <summary>
        /// When true, onSeparate re-arms the trigger so that the next overlap fires again.
        /// </summary>
        [Description("何度も接触する？")]public bool IsLoop = false;
        [Description("バトル中はトリガー無効")]public bool IsDisableInBattle = false;
        [Description("おまけ機能")]public ExtraParam ExtraCommand = new ExtraParam();
        [Serializable]public class ExtraParam{
            [Description("オートセーブを行う")]public bool IsAutoSaveExec = false; 
            [Description("何度もオートセーブを行える")]public bool IsRepeatAutoSave = false; 
            [DynamicBrowsable("IsAutoSaveExec",true),Description("リトライ時の復活位置の指定")]public via.GameObjectRef AutoSaveRetryPos = new via.GameObjectRef();
        }
     
        /// <summary>
        /// Copied into the save record so that saved state can be matched to this instance.
        /// </summary>
        [InstanceGuid]public System.Guid SaveGUID = Guid.Empty;

        /// <summary>
        /// Counts the overlap callbacks that passed the armed check.
        /// </summary>
        [Hide]public int TriggerInSuccessCount = 0;
	    [Hide]public bool IsOnOverlapping = false;
        
        protected TriggerInActionSaveDataClass TriggerInActionSaveData = null;
        /// <summary>
        /// Armed flag: the next overlap fires only while this is true, and firing clears it unless
        /// a repeat autosave re-arms it.
        /// </summary>
        protected bool _IsOnColliderSet = true;
        /// <summary>
        /// Set by a repeat autosave; the next armed overlap or separation then deactivates this
        /// trigger's own GameObject instead of firing.
        /// </summary>
        protected bool ActivateOffRequest = false;
        /// <summary>
        /// Blocks another autosave until a new contact or a separation clears it.
        /// </summary>
        protected bool AlreadyRepeatSaved = false;

	    protected override void doAwake(){
            base.doAwake();
            // The record is created before anything else runs because lateUpdate writes into it
            // every frame.
            TriggerInActionSaveData = new TriggerInActionSaveDataClass();
            if(GameObject.Folder !=null){
                TriggerInActionSaveData.FolderName = GameObject.Folder.Path;
            }
            SingletonBehavior<SaveDataManager>.Instance.setSaveDataTriggerInAction(this);
            TriggerInActionSaveData.IsUpdate = GameManager.getUpdateSelf(GameObject);
            TriggerInActionSaveData.IsDraw = GameObject.DrawSelf;

            //オブジェクトをリストに登録
            SingletonBehavior<ObjectManager>.Instance.addBehaviorList( ObjectManager.ListType.TriggerInAction , this );
        }
        protected override void doOnDestroy(){
            base.doOnDestroy();
            // Each singleton is checked for null before it is used during destruction.
            if(SingletonBehavior<SaveDataManager>.Instance != null){
                SingletonBehavior<SaveDataManager>.Instance.getSaveDataTriggerInAction(this);
            }

            //オブジェクト管理マネージャからオブジェクトをリストから消してもらう
            if(SingletonBehavior<ObjectManager>.Instance != null){
                // Removes the entry added by addBehaviorList in doAwake.
                SingletonBehavior<ObjectManager>.Instance.delBehaviorList( ObjectManager.ListType.TriggerInAction , this );
            }
        }
        protected override void doStart(){
        }
        public override void lateUpdate(){
            base.lateUpdate();
            // Keeps the record current every frame so that a save captures whether the object is
            // updating and drawing.
            TriggerInActionSaveData.IsUpdate = GameManager.getUpdateSelf(GameObject);
            TriggerInActionSaveData.IsDraw = GameObject.DrawSelf;
        }
        public virtual void setActiveMessage(){
            TriggerInActionSaveData.IsUpdate = GameObject.UpdateSelf;
            TriggerInActionSaveData.IsDraw = GameObject.DrawSelf;
        }
        /// <summary>
        /// A fresh contact clears the repeat guard, so that an autosave can run again on this
        /// entry.
        /// </summary>
        public void onContact( via.physics.CollisionInfo collisionInfo ){
            if( AlreadyRepeatSaved ){
                AlreadyRepeatSaved = false;
            }
        }
        public void onOverlapping( via.physics.CollisionInfo collisionInfo ){
            bool success = true;
            if( IsDisableInBattle ){
                if(IsInBattle()){
                    success = false;
                }else{
                    success = true;
                }
            }
            // Count and overlap flag are set before branching, so a deactivating pass is counted
            // too.
            if(_IsOnColliderSet && success){
                TriggerInSuccessCount++;
                IsOnOverlapping = true;

                // A pending deactivation takes priority: this pass turns the trigger off and skips
                // all firing actions.
                if(ActivateOffRequest){
                    ActivateOffRequest = false;
                    activateOff();
                }
                else{

                    // Disarmed before the actions run, so later overlap callbacks during the same
                    // stay do nothing.
                    _IsOnColliderSet = false;

                    if(ActivateObjectObj == null){
                        GameManager.getGameObject( ActivateObject , ref ActivateObjectObj );
                    }
                    if( ActivateObjectObj == null ){
                        GameManager.getCharacter( null , ActivateObjContainer , ref ActivateObjectObj );
                    }
                    if(ActivateObjectObj != null){
                        Util.setActive(ActivateObjectObj,true);
                    }

                    // Trace with IsRepeatAutoSave on: firing sets the request, the guard and the
                    // armed flag, so the next overlap callback goes to the branch above and
                    // deactivates this object. The rest of this pass (save and Fsm) still runs.
                    if(ExtraCommand != null && ExtraCommand.IsAutoSaveExec && !AlreadyRepeatSaved){
                        if(ExtraCommand.IsRepeatAutoSave){
                            ActivateOffRequest = true;
                            AlreadyRepeatSaved = true;
                            _IsOnColliderSet = true;
                        }
                        via.GameObject retry_pos = null;
                        // An unset reference leaves the retry position null.
                        if(!ExtraCommand.AutoSaveRetryPos.IsEmpty){
                            retry_pos = ExtraCommand.AutoSaveRetryPos.Target;
                        }
                        SingletonBehavior<SaveDataManager>.Instance.saveFileAutoRequest( GameObject , retry_pos , 0 , false );
                    }

                    if(FsmTargetObjObj == null){
                        GameManager.getGameObject( FsmTargetObj , ref FsmTargetObjObj );
                    }
                    if( FsmTargetObjObj == null ){
                        GameManager.getCharacter( null , FsmTargetObjContainer , ref FsmTargetObjObj );
                    }
                    if(FsmTargetObjObj != null){
                        // Only the Fsm found on the target object is started; a target without one
                        // is ignored.
                        via.fsm.Fsm target_fsm = FsmTargetObjObj.getSameComponent<via.fsm.Fsm>();
                        if(target_fsm != null){
                            target_fsm.setExecute(true);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Order matters here: the trigger is re-armed by IsLoop or by the repeat guard, and then
        /// any pending deactivation runs. That deactivation re-arms the trigger as well.
        /// </summary>
        public void onSeparate( via.physics.CollisionInfo collisionInfo ){
            IsOnOverlapping = false;
            if(IsLoop ){
                _IsOnColliderSet = true;
            }
            if( AlreadyRepeatSaved ){
               AlreadyRepeatSaved = false;
                _IsOnColliderSet = true;
            }
            if(ActivateOffRequest){
                ActivateOffRequest = false;
                activateOff();
            }
        }


        /// <summary>
        /// Re-arms before switching the object off, so the trigger fires again once the object is
        /// reactivated.
        /// </summary>
        private void activateOff(){
            _IsOnColliderSet = true;
            IsOnOverlapping = false;
            Util.setActive(GameObject,false);
        }
    
	    private bool IsInBattle(){
            return false;
        }

        /// <summary>
        /// Refreshes the GUID, the folder and both flags, then returns the held record itself
        /// rather than a copy, so later lateUpdate writes show in it. Use Clone for a snapshot.
        /// </summary>
        public virtual TriggerInActionSaveDataClass getTriggerInActionSaveData(){
            if(TriggerInActionSaveData == null){
                TriggerInActionSaveData = new TriggerInActionSaveDataClass();
            }
            TriggerInActionSaveData.SaveGUID  = SaveGUID;
            if(GameObject.Folder !=null){
                TriggerInActionSaveData.FolderName = GameObject.Folder.Path;
            }
            TriggerInActionSaveData.IsOnColliderSet = _IsOnColliderSet;
            TriggerInActionSaveData.AlreadyRepeatSaved = AlreadyRepeatSaved;
            return TriggerInActionSaveData;
        }
        /// <summary>
        /// Applies saved update and draw state, then restores both flags; savedata is dereferenced,
        /// so it must not be null.
        /// </summary>
        public virtual void setTriggerInActionSaveData(TriggerInActionSaveDataClass savedata){
            GameManager.setUpdateSelf(GameObject,savedata.IsUpdate);
            GameObject.DrawSelf = savedata.IsDraw;
            _IsOnColliderSet = savedata.IsOnColliderSet;
            AlreadyRepeatSaved = savedata.AlreadyRepeatSaved;
            // A restored repeat guard always leaves the trigger armed, whatever IsOnColliderSet
            // held.
            if(AlreadyRepeatSaved){
                AlreadyRepeatSaved = true;
                _IsOnColliderSet = true;
            }
        }
        /// <summary>
        /// MemberwiseClone gives independent copies here because every field is a value type or an
        /// immutable string.
        /// </summary>
        [Serializable]public class TriggerInActionSaveDataClass : ICloneable {
            public System.Guid SaveGUID = Guid.Empty;
            public TriggerInActionSaveDataClass Clone(){ return (TriggerInActionSaveDataClass)this.MemberwiseClone(); }	 //クローン
            object ICloneable.Clone(){ return this.Clone() ; }                              //クローン
            public string FolderName = "";

            public bool IsUpdate = true;
            public bool IsDraw = true;

            public bool IsOnColliderSet = true;
            public bool AlreadyRepeatSaved = false;
        }

    }

}
