/*
 * Drives an object's motion through tasks: an owner task set by the manager itself, and an
 * external task that other code can queue through setExternalTask() and clearExternalTask().
 * update() applies a queued NextTask through changeTask(), which finishes the old delegate, saves
 * or restores owner layer blend state, rebinds external motion banks and any MotionJackFsm,
 * restarts FSM layers, delegates and tags, and then raises task events. Per-layer bit flags choose
 * which owner delegate layers keep running while an external task is active; changes to them are
 * staged through a helper behavior and then copied into the live flag. Thin accessors cover Motion
 * layers, motion banks and FSM variable hubs. A private reference layer, created by
 * prepareForReference(), replays any motion at a chosen frame so joint transforms can be read
 * without touching the visible pose.
 */
using via;
using via.motion;
using via.fsm;
using via.userdata;
using via.attribute;
using static via.debug;
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

//-------------------------------
//MotionManager
//-------------------------------
/**
 * Motion(Tree)の制御を行うComponent
 * Super Inplementation時代のMotionLayer・MotionLayerの後継の様なもの
 * 基本Componentにしたので、Behaviorの場合は注意
**/
namespace app 
{

    [UpdateOrder(   0)] //Motion更新のあとに動かしたいなら、Motion_POST以降の範囲
    public partial class MotionManager : DoomsBehavior 
    {
        //------------------------
        // パブリック
        //------------------------

        //--- public_method ---

        //Properties
        public bool isSetExternalTask {get{return (CurrentTask != null) && (CurrentTask != OwnerTask);}} //外部からタスクをセットしている
        /// <summary>
        /// True when no external task is active and the pending NextTask is not the requested
        /// external one, or when NextTask is the owner task itself; with no external task and no
        /// pending change it is also true, because null differs from RequestedExternalTask.
        /// </summary>
        public bool isOwnerTaskNext {get{return (!isSetExternalTask && NextTask != RequestedExternalTask) || NextTask == OwnerTask;}}    //次のタスクがOwnerTaskであるか
        /// <summary>
        /// ExternalTask holds the running external task only after updateTask() swaps the buffers,
        /// so a request made this frame is not visible here until the next update.
        /// </summary>
        public GameObject externalOwner {get{return ExternalTask.Owner;}}
        /// <summary>
        /// Becomes true only after prepareForReference() has created the private layer; the
        /// reference getters read that layer and need it to exist.
        /// </summary>
        public bool isReadyForReference {get{return getPrivateLayer() != null;}}    //参照用のprivateLayerが用意されているか

        //--- public_field ---
        // オーナーデリゲート切替強制フラグ
        // IsExecuteOnOwnerRestart　外部タスク終了後に、 タスク開始後に実行するBehaviorを起動させることができる(はず)
        public bool isExecuteFsmOnOwnerRestart {get; set;}

        /// <summary>
        /// Serves as the default blend length for setMotion, for the empty-motion changes in
        /// changeTask and the helper, and for MotionParam.InterpFrame.
        /// </summary>
        [IgnoreDataMember]
        public const float DefaultInterpFrame = 20.0f;

        //--- event ---
        // 全てのBehaviorで共有するタスク開始
        public event Action<TaskChangeArg> TaskStarted;
        // Ownerのデリゲートが外部タスク中にスタート
        public event Action<int> OwnerDelegateStartedDuringExternalTask;
        // Ownerのデリゲートが外部タスク中に終了
        public event Action<int> OwnerDelegateFinishedDuringExternalTask;


        //--- method ---

        //Ownerのデリゲートタグに引数のデリゲートを追加
        //#追加したいデリゲートは以下の形式のメソッド
        //void delegateFunc(MotionDelegate.AddTagHandlerParam param);

        //Ownerのデリゲート変更
        public void addOwnerDelegates(params Action<MotionDelegate.AddTagHandlerParam>[] delegates)
        {
            // Locking on the delegate object keeps concurrent adds from interleaving; the delegate
            // is created in doAwake, so this call needs Awake to have run first.
            lock(OwnerTask.Delegate) {
                OwnerTask.Delegate.addDelegates(delegates);
                // activate() enables the component so that update() starts running the newly added
                // delegates.
                activate();
            }
        }
        //--Ownerのデリゲート変更--
        public void addOwnerDelegatesWithoutActivate(params Action<MotionDelegate.AddTagHandlerParam>[] delegates) {
            // Same as addOwnerDelegates except that the component stays as it is, so the delegates
            // only run once something else enables it.
            lock(OwnerTask.Delegate) {
                OwnerTask.Delegate.addDelegates(delegates);
            }
        }

        //Ownerのタスク切り替え
        public void changeOwnerTask(TaskSetting task)
        {
            // A null task returns before activate(), so it leaves the component's enabled state
            // untouched.
            if(task == null) return;
            activate();
            // The component is activated even when the task is already the owner task, so this
            // call doubles as a way to wake the manager.
            if(OwnerTask == task) return;   //同じタスクなら切り替えない

            // While an external task runs, only the OwnerTask reference is replaced;
            // clearExternalTask() later queues OwnerTask, so the new task takes effect only when
            // the external task ends.
            bool isChangeOwner = isSetExternalTask; //外部からタスクをセットしているか?
            
            //外部からセットしている場合は、OwnerTaskのタスクを更新して外部タスク終了時に反映する
            if(isChangeOwner) {
                OwnerTask = task;
                return;
            }
            
            // isChangeOwner is false here, so changeTask switches immediately, not on the next
            // update, and assigns OwnerTask only after the switch is done.
            changeTask(task, !isChangeOwner);
        }

        //--外部タスクのセット--
        public void setExternalTask(TaskSetting task)
        {
            // The request is copied into a buffer the manager owns, so the caller may reuse its
            // TaskSetting; calling this twice before the next update overwrites the first request.
            RequestedExternalTask.clear();
            task.copyTo(RequestedExternalTask);
            NextTask = RequestedExternalTask;
            activate();
        }

        //--外部タスクのクリア--
        public void clearExternalTask()
        {
            // The owner task is applied in the next updateTask(); if the owner is already current,
            // updateTask just clears NextTask.
            NextTask = OwnerTask;
            activate();
        }

        //--OwnerTaskを再起動--
        public void restart()
        {
            //リスタート前に終わらせるものは終わらせる
            if(CurrentTask != null) changeTask(OwnerTask, false, true);

            // The external buffer is cleared after the restart switch, so no stale delegate or
            // banks remain for a later request.
            ExternalTask.clear();
            // Resetting the flags makes the getPrevious* getters return -1 until a later
            // transition event sets them again.
            if(IsInterpolating != null) {
                for(var i=0; i<IsInterpolating.Length; ++i)
                    IsInterpolating[i] = false;
            }
            activate();
        }

        //--addOwnerTaskStarted--
        public void addOwnerTaskStarted(Action<TaskChangeArg> started)
        {
            // Handlers attach to the current OwnerTask instance, so after changeOwnerTask replaces
            // that instance they stay with the old one and do not carry over.
            lock(OwnerTask) OwnerTask.TaskStarted += started;
        }
        //--removeOwnerTaskStarted--
        public void removeOwnerTaskStarted(Action<TaskChangeArg> started)
        {
            // The null check skips the removal when no handler is attached.
            lock(OwnerTask) if(OwnerTask.TaskStarted != null) OwnerTask.TaskStarted -= started;
        }

        //--addOwnerNextTaskSetuped--
        public void addOwnerNextTaskSetuped(Action<TaskChangeArg> setuped)
        {
            // Works like addOwnerTaskStarted, but the handler fires from changeTask when this task
            // is left and the next task has been set up.
            lock(OwnerTask) OwnerTask.NextTaskSetuped += setuped;
        }
        //--removeOwnerNextTaskSetuped--
        public void removeOwnerNextTaskSetuped(Action<TaskChangeArg> setuped)
        {
            lock(OwnerTask) if(OwnerTask.NextTaskSetuped != null) OwnerTask.NextTaskSetuped -= setuped;
        }

        //--setOwnerDelegateAlwaysMovable--
        public void setOwnerDelegateAlwaysMovable(int layerIndex, bool on)
        {
            // Not applied at once: the helper records the bit and enables itself, and the flag
            // changes in the helper's next update.
            Helper.setNextOwnerDelegateAlwaysMovable(layerIndex, on);
        }
        
        //--------------------------------
        // モーション設定系
        //-------------------------------

        //--モーション設定--
        [Obsolete("Use Motion.changeMotionApp() instead")]
        public void setMotion(int layerIndex, uint bankId, uint motionId, float interpFrame = DefaultInterpFrame, float startFrame = 0.0f, float speed = 1.0f)
        {
            // The obsolete setter writes the layer properties directly and rejects only an index
            // at or above the layer count.
            if(layerIndex >= Motion.Layer.Count) return;

            TreeLayer layer = Motion.Layer[layerIndex];
            layer.MotionBankID = bankId;
            layer.MotionID = motionId;
            layer.NextStartFrame = startFrame;
            layer.Speed = speed;
            layer.InterpolationFrame = interpFrame;
        }

        //--空モーションに設定--
        [Obsolete("Use Motion.changeMotionAppToEmpty() instead")]
        public void setEmptyMotion(int layerIndex, float interpFrame = DefaultInterpFrame)
        {
            // Only MotionID and the interpolation length change; bank, start frame and speed keep
            // their previous values.
            if(layerIndex >= Motion.Layer.Count) return;

            TreeLayer layer = Motion.Layer[layerIndex];
            layer.MotionID = Motion.EmptyMotionID;
            layer.InterpolationFrame = interpFrame;
        }

        //--オーナーのデリゲートが常に切り替え可能か--
        public bool isOwnerDelegateAlwaysMovable(int layer)
        {
            // Tests one bit of the live flag; for a flag of 0b1000, layer 3 gives true and layer 2
            // gives false. C# masks an int shift count to five bits, so layer 32 would test bit 0.
            return (OwnerDelegateAlwaysMovableFlag & (1 << layer)) != 0;
        }

        //--モーションの再生フレーム数を取得--
        public float getMotionFrame(int layerIndex = 0)
        {
            var layer = Motion.getLayerApp(layerIndex);
            // A missing layer gives -1, a value callers can tell apart from any real frame.
            if(layer == null) return -1.0f;

            return layer.Frame;
        }
        //--補間が始まる直前に再生していたモーションの再生フレーム数を取得--
        public float getPreviousMotionFrame(int layerIndex = 0)
        {
            var layer = Motion.getLayerApp(layerIndex);
            if(layer == null) return -1.0f;

            // Returns -1 unless updateInterpolating has marked this layer as interpolating, so the
            // second solver is read only while a blend is in progress.
            if(!IsInterpolatingFromPose(layerIndex)) return -1.0f;
            // Solver slot 1 is the one these getters read as the motion being blended away from.
            return layer.getSolverFrame(1u);
        }

        //--モーションの終了フレームを取得--
        public float getMotionEndFrame(int layerIndex = 0)
        {
            var layer = Motion.getLayerApp(layerIndex);
            if(layer == null) return -1.0f;

            return layer.EndFrame;
        }
        //--補間が始まる直前に再生していたモーションの終了フレームを取得--
        public float getPreviousMotionEndFrame(int layerIndex = 0)
        {
            var layer = Motion.getLayerApp(layerIndex);
            if(layer == null) return -1.0f;

            if(!IsInterpolatingFromPose(layerIndex)) return -1.0f;
            return layer.getSolverEndFrame(1u);
        }

        //--モーションのノーマライズドタイムを取得--
        public float getMotionNormalizedTime(int layerIndex = 0)
        {
            var layer = Motion.getLayerApp(layerIndex);
            if(layer == null) return -1.0f;

            // A zero end frame reports 1.0, meaning complete, instead of dividing by zero; frame
            // 15 of an end frame of 60 gives 0.25.
            if(layer.EndFrame == 0.0f) return 1.0f;
            return layer.Frame / layer.EndFrame;
        }
        //--補間が始まる直前に再生していたモーションのノーマライズドタイムを取得--
        public float getPreviousMotionNormalizedTime(int layerIndex = 0)
        {
            var layer = Motion.getLayerApp(layerIndex);
            if(layer == null) return -1.0f;

            if(!IsInterpolatingFromPose(layerIndex)) return -1.0f;
            float endFrame = layer.getSolverEndFrame(1u);
            if(endFrame == 0.0f) return 1.0f;
            return layer.getSolverFrame(1u) / endFrame;
        }
        //--補間中の残り比率を取得--
        //0で補間完了 直前のポーズが残っているような状態が１(開始直後は１、終了直前は０)
        public float getInterpolatingNormalizedTime(int layerIndex = 0) {
            var layer = Motion.getLayerApp(layerIndex);
            if(layer == null) return 0.0f;

            // The rate is clamped and then inverted, so a rate of 0.3 gives 0.7, the share of the
            // old pose that is still left; a missing layer gives 0, which reads as finished.
            var _return = MathEx.clamp01(layer.InterpolationRate);
            return 1.0f - _return;
        }

        //_Get_Motion_status_

        //--補間中か--
        public bool isInterpolating(int layerIndex = 0)
        {
            var layer = Motion.getLayerApp(layerIndex);
            if(layer == null) return false;

            return layer.Interpolating;
        }

        //--モーションの終端に達したか--
        public bool isMotionEnd(int layerIndex = 0)
        {
            var layer = Motion.getLayerApp(layerIndex);
            // A missing layer counts as ended, so callers that wait for the end do not wait
            // forever.
            if(layer == null) return true;
            
            return layer.StateEndOfMotion;
        }

        //--モーションがループ状態か--
        public bool isLoop(int layerIndex = 0)
        {
            var layer = Motion.Layer[layerIndex];
            if(layer == null) return false;

            return layer.Loop;
        }

        //_Motion_Behavior_Setting_Value_

        //--レイヤーのブレンドレートをセットする--
        public void setLayerBlendRate(int layerIndex, float rate) {
            // The rate is clamped before the lookup, so 1.4 is stored as 1.0; a missing layer
            // drops the value.
            rate = MathEx.clamp01(rate);
            var layer = Motion.getLayerApp(layerIndex);
            if(layer != null)  layer.BlendRate = rate;
        }
        //--レイヤーのブレンドレートを取得する--
        public float getLayerBlendRate(int layerIndex) {
            var layer = Motion.getLayerApp(layerIndex);
            if(layer != null) return layer.BlendRate;
            return 0.0f;
        }
        //--モーションの再生速度をセットする--
        public void setMotionPlaySpeed(float playSpeed)
        {
            // The value is kept in MotionPlaySpeed because update() writes it to Motion.PlaySpeed
            // every frame, so setting Motion.PlaySpeed directly would be overwritten.
            MotionPlaySpeed = playSpeed;
            Motion.PlaySpeed = MotionPlaySpeed;
        }
        //--モーションの再生速度をリセットする--
        public void resetMotionPlaySpeed()
        {
            MotionPlaySpeed = 1.0f;
            Motion.PlaySpeed = MotionPlaySpeed;
        }
        //--モーションバンク取得--
        public MotionBank getMotionBank(int no)
        {
            // Negative indexes give null; when the current task has a jack FSM its active banks
            // are indexed in place of Motion's, with the same upper-bound check.
            if(no < 0) return null;

            // CurrentTask is first set in doStart, so this lookup needs Start to have run.
            MotionJackFsm jackFsm = CurrentTask.getJackFsm();
            if(jackFsm != null) {
                if(no >= jackFsm.ActiveMotionBank.Count) return null;
                return jackFsm.ActiveMotionBank[no];
            }

            if(no >= Motion.ActiveMotionBank.Count) return null;
            return Motion.ActiveMotionBank[no];
        }

        //--モーションバンク検索--
        public MotionBank findMotionBank(uint id, uint type) {
            // Bank lookup follows the same routing as getMotionBank: the jack FSM of the current
            // task if there is one, and Motion otherwise.
            if(CurrentTask != null && CurrentTask.getJackFsm() != null) {
                return CurrentTask.getJackFsm().findMotionBank(id, type);
            }else {
                return Motion.findMotionBank(id, type);
            }
        }
        //--モーション情報を取得する--
        public bool getMotionInfo(uint bankId, uint motionId, MotionInfo info)
        {
            // Motion info comes from the jack FSM when the current task has one, so it describes
            // the bank that task actually plays.
            if(CurrentTask != null && CurrentTask.getJackFsm() != null) {
                return CurrentTask.getJackFsm().getMotionInfoByID(bankId, motionId, info);
            }

            return Motion.getMotionInfo(bankId, motionId, info);
        }
        
        //オーナーか外部の変数待避領域のboolをセット
        public void setBoolToMotionFsmVariable(uint hash, bool bValue, uint layerIndex=0, bool isJack = false) {
            // isJack picks the current task's jack FSM as the variable hub, and otherwise
            // MotionFsm; a missing hub or an unknown hash makes the set do nothing.
            var vHub = this.findUserVariablesHubFromMotionFsm(layerIndex, isJack);
            if(vHub == null) return;
            var v = vHub.findVariable(hash);
            if(v != null) v.Bool = bValue;
        }

        //-- bool値を変数領域から取得する--
        public bool? getBoolFromMotionFsmVariable(uint hash, uint layerIndex=0, bool isJack = false) {
            // The nullable result tells an unknown variable or hub, which gives null, apart from a
            // stored false.
            var vHub = this.findUserVariablesHubFromMotionFsm(layerIndex, isJack);
            if(vHub == null) return null;
            var v = vHub.findVariable(hash);
            if(v != null) return v.Bool;
            return null;
        }

        //オーナーか外部の変数待避領域のfloatをセット
        public void setFloatToMotionFsmVariable(uint hash, float fValue, uint layerIndex=0, bool isJack = false) {
            var vHub = this.findUserVariablesHubFromMotionFsm(layerIndex, isJack);
            if(vHub == null) return;
            var v = vHub.findVariable(hash);
            if(v != null) v.F32 = fValue;
        }

        //-- float値を変数領域から取得する--
        public float? getFloatFromMotionFsmVariable(uint hash, uint layerIndex=0, bool isJack = false) {
            var vHub = this.findUserVariablesHubFromMotionFsm(layerIndex, isJack);
            if(vHub == null) return null;
            var v = vHub.findVariable(hash);
            if(v != null) return v.F32;
            return null;
        }

        //オーナーか外部の変数待避領域のintをセット
        public void setIntegerToMotionFsmVariable(uint hash, int iValue, uint layerIndex=0, bool isJack = false) {
            var vHub = this.findUserVariablesHubFromMotionFsm(layerIndex, isJack);
            if(vHub == null) return;
            var v = vHub.findVariable(hash);
            if(v != null) v.S32 = iValue;
        }

        //-- int値を変数領域から取得する--
        public int? getIntegerFromMotionFsmVariable(uint hash, uint layerIndex=0, bool isJack = false) {
            var vHub = this.findUserVariablesHubFromMotionFsm(layerIndex, isJack);
            if(vHub == null) return null;
            var v = vHub.findVariable(hash);
            if(v != null) return v.S32;
            return null;
        }

        //-- 値をリセットする--
        public void resetMotionFsmVariable(uint hash, uint layerIndex=0, bool isJack = false) {
            // resetValue restores the variable found by hash; a missing hub or variable is
            // ignored.
            var vHub = this.findUserVariablesHubFromMotionFsm(layerIndex, isJack);
            if(vHub == null) return;
            var v = vHub.findVariable(hash);
            if(v != null) v.resetValue();
        }

        //--オーナーの変数待避領域のboolをセット--
        public void setBoolToMotionVariable(uint hash, bool bValue) {
            // These variants use Motion's own variable hub, which does not depend on an FSM layer
            // or on the jack FSM.
            var vHub = this.findUserVariablesHubFromMotion();
            if(vHub == null) return;
            var v = vHub.findVariable(hash);
            if(v != null) v.Bool = bValue;
        }

        //--bool値を変数領域から取得する--
        public bool? getBoolFromMotionVariable(uint hash)
        {
            var vHub = this.findUserVariablesHubFromMotion();
            if(vHub == null) return null;
            var v = vHub.findVariable(hash);
            if(v != null) return v.Bool;
            return null;
        }

        //--オーナーの変数待避領域のf32をセット--
        public void setFloatToMotionVariable(uint hash, float fValue)
        {
            var vHub = this.findUserVariablesHubFromMotion();
            if(vHub == null) return;
            var v = vHub.findVariable(hash);
            if(v != null) v.F32 = fValue;
        }

        //-- float値を変数領域から取得する--
        public float? getFloatFromMotionVariable(uint hash) {
            var vHub = this.findUserVariablesHubFromMotion();
            if(vHub == null) return null;
            var v = vHub.findVariable(hash);
            if(v != null) return v.F32;
            return null;
        }

        //オーナーの変数待避領域のS32をセット
        public void setIntegerToMotionVariable(uint hash, int iValue)
        {
            var vHub = this.findUserVariablesHubFromMotion();
            if(vHub == null) return;
            var v = vHub.findVariable(hash);
            if(v != null) v.S32 = iValue;
        }

        //-- int値を変数領域から取得する--
        public int? getIntegerFromMotionVariable(uint hash) {
            var vHub = this.findUserVariablesHubFromMotion();
            if(vHub == null) return null;
            var v = vHub.findVariable(hash);
            if(v != null) return v.S32;
            return null;
        }

        //-- 値をリセットする--
        public void resetMotionVariable(uint hash) {
            var vHub = this.findUserVariablesHubFromMotion();
            if(vHub == null) return;
            var v = vHub.findVariable(hash);
            if(v != null) v.resetValue();
        }

        //_Motion_Fsm_Behavior_Setting_Value_
        //--現在のステートの名前を取得する--
        public String getCurrentMotionFsmStateName(uint layerIndex = 0, bool isJack = false) {
            // A fixed diagnostic text is returned in place of a state name when the task, jack FSM
            // or FSM is missing, so the result is never null from these checks.
            if(CurrentTask == null) return "Current Task == null";
            if(isJack) {
                if(CurrentTask.getJackFsm() == null) return "JackFsm == null";
                return CurrentTask.getJackFsm().getCurrentState(layerIndex);
            }else {
                if(MotionFsm == null) return "Fsm == null";
                return MotionFsm.getCurrentState(layerIndex);
            }
        }

        //_calcPosRot-----(上位バージョン)//

        //--[現在の情報を取得して00位置とローテーションを求める]--
        //--指定したJoint(HashCode)の親ジョイントからみた00位置とローテーションを求める(今再生中のモーションから求める)--
        public bool calcLocalPosRot(uint jointNameHash, int layerIndex, out vec3 pos, out Quaternion rot)
        {
            // A frame of -1 tells the private update to use the layer's current frame. The float
            // literal selects the frame overload: an integer constant such as 3 converts better to
            // uint than to float, so it would bind to the mask overload.
            return calcLocalPosRot(jointNameHash, layerIndex, -1.0f, out pos, out rot);
        }
        //--指定レイヤーのMaskIDで求める--
        public bool calcLocalPosRot(uint jointNameHash, int layerIndex, uint jointMaskID, out vec3 pos, out Quaternion rot)
        {
            return calcLocalPosRot(jointNameHash, layerIndex, jointMaskID, -1.0f, out pos, out rot);
        }
        //--指定したフレームを再生中のジョイントの親などを求める--
        public bool calcLocalPosRot(uint jointNameHash, int layerIndex, float frame, out vec3 pos, out Quaternion rot)
        {
            // The live layer's motion is replayed on the private layer; if that fails, the outputs
            // are the zero vector and the identity rotation.
            if (!updateMotionForReference(layerIndex, frame)) {
                pos = vec3.Zero;
                rot = Quaternion.Identity;
                return false;
            }
            // The read comes from the shared private layer, so a later reference call replaces the
            // pose these values came from.
            getLocalPosRotForReference(jointNameHash, out pos, out rot);
            return true;
        }
        //--指定レイヤーの指定MaskIDで求める--
        public bool calcLocalPosRot(uint jointNameHash, int layerIndex, uint jointMaskID, float frame, out vec3 pos, out Quaternion rot)
        {
            if (!updateMotionForReference(layerIndex, jointMaskID, frame)) {
                pos = vec3.Zero;
                rot = Quaternion.Identity;
                return false;
            }
            getLocalPosRotForReference(jointNameHash, out pos, out rot);
            return true;
        }
        //--[任意のモーションを[プライベートなモーションエリア](--
        //--に再生した時に指定した、Jointの親ジョイントを基準にした位置、ローテーションを求める--
        public bool calcLocalPosRot(uint jointNameHash, uint bankID, uint bankType, uint motionID, uint jointMaskID, float frame, out vec3 pos, out Quaternion rot)
        {
            // Uses the current task's jack FSM, which may be null, in which case Motion's own
            // banks resolve the motion; CurrentTask must already be set.
            return calcLocalPosRot(jointNameHash, CurrentTask.getJackFsm(), bankID, bankType, motionID, jointMaskID, frame, out pos, out rot);
        }
        //----
        public bool calcLocalPosRot(uint jointNameHash, MotionJackFsm jackFsm, uint bankID, uint bankType, uint motionID, uint jointMaskID, float frame, out vec3 pos, out Quaternion rot)
        {
            // With a jack FSM, bankType is replaced inside the update by the FSM's TargetBankType,
            // so the argument matters only without one.
            if (!updateMotionForReference(bankID, bankType, motionID, jointMaskID, frame, jackFsm)) {
                pos = vec3.Zero;
                rot = Quaternion.Identity;
                return false;
            }
            getLocalPosRotForReference(jointNameHash, out pos, out rot);
            return true;
        }

        //--[指定したジョイントの位置、ローテーションを求める(今再生中のモーションから求める)]--

        //ワールド位置:
        //--現在の情報を取得して指定したJoint(HashCode)の位置とローテーションを求める(今再生中のモーションから求める)--
        public bool calcWorldPosRot(uint jointNameHash, int layerIndex, out vec3 pos, out Quaternion rot)
        {
            // Same flow as calcLocalPosRot, but the pose is read in world space from the private
            // layer.
            return calcWorldPosRot(jointNameHash, layerIndex, -1.0f, out pos, out rot);
        }
        //--指定レイヤーのMaskIDで求める--
        public bool calcWorldPosRot(uint jointNameHash, int layerIndex, uint jointMaskID, out vec3 pos, out Quaternion rot)
        {
            return calcWorldPosRot(jointNameHash, layerIndex, jointMaskID, -1.0f, out pos, out rot);
        }
        //--指定したフレームを再生中のジョイントの位置、ローテーションを求める--
        public bool calcWorldPosRot(uint jointNameHash, int layerIndex, float frame, out vec3 pos, out Quaternion rot)
        {
            if (!updateMotionForReference(layerIndex, frame)) {
                pos = vec3.Zero;
                rot = Quaternion.Identity;
                return false;
            }
            getWorldPosRotForReference(jointNameHash, out pos, out rot);
            return true;
        }
        //--指定レイヤーの指定MaskIDで求める--
        public bool calcWorldPosRot(uint jointNameHash, int layerIndex, uint jointMaskID, float frame, out vec3 pos, out Quaternion rot)
        {
            // The caller's mask replaces the layer's JointMaskID for this replay only; the live
            // layer keeps its own mask.
            if (!updateMotionForReference(layerIndex, jointMaskID, frame)) {
                pos = vec3.Zero;
                rot = Quaternion.Identity;
                return false;
            }
            getWorldPosRotForReference(jointNameHash, out pos, out rot);
            return true;
        }
        //--任意のモーションを[プライベートなモーションエリア]に再生した時に指定した、--
        //--Jointの位置、ローテーションを求める--
        public bool calcWorldPosRot(uint jointNameHash, uint bankID, uint bankType, uint motionID, uint jointMaskID, float frame, out vec3 pos, out Quaternion rot)
        {
            return calcWorldPosRot(jointNameHash, CurrentTask.getJackFsm(), bankID, bankType, motionID, jointMaskID, frame, out pos, out rot);
        }
        //----
        public bool calcWorldPosRot(uint jointNameHash, MotionJackFsm jackFsm, uint bankID, uint bankType, uint motionID, uint jointMaskID, float frame, out vec3 pos, out Quaternion rot)
        {
            if (!updateMotionForReference(bankID, bankType, motionID, jointMaskID, frame, jackFsm)) {
                pos = vec3.Zero;
                rot = Quaternion.Identity;
                return false;
            }
            getWorldPosRotForReference(jointNameHash, out pos, out rot);
            return true;
        }

        //ワールド行列:
        //--現在の情報を取得して指定したJoint(HashCode)行列を求める(今再生中のモーションから求める)--
        public bool calcWorldMatrix(uint jointNameHash, int layerIndex, out mat4 mat)
        {
            return calcWorldMatrix(jointNameHash, layerIndex, -1.0f, out mat);
        }
        //--指定レイヤーのMaskIDで求める--
        public bool calcWorldMatrix(uint jointNameHash, int layerIndex, uint jointMaskID, out mat4 mat)
        {
            return calcWorldMatrix(jointNameHash, layerIndex, jointMaskID, -1.0f, out mat);
        }
        //--指定したフレームを再生中のジョイントの行列を求める--
        public bool calcWorldMatrix(uint jointNameHash, int layerIndex, float frame, out mat4 mat)
        {
            if (!updateMotionForReference(layerIndex, frame)) {
                // On failure the output is the identity matrix, so callers must check the return
                // value rather than trust the matrix.
                mat = mat4.Identity;
                return false;
            }
            mat = getWorldMatrixForReference(jointNameHash);
            return true;
        }
        //--指定レイヤーの指定MaskIDで求める--
        public bool calcWorldMatrix(uint jointNameHash, int layerIndex, uint jointMaskID, float frame, out mat4 mat)
        {
            if (!updateMotionForReference(layerIndex, jointMaskID, frame)) {
                mat = mat4.Identity;
                return false;
            }
            mat = getWorldMatrixForReference(jointNameHash);
            return true;
        }
        //--任意のモーションを[プライベートなモーションエリア]に再生した時に指定した、--
        //--Jointの行列を求める--
        public bool calcWorldMatrix(uint jointNameHash, uint bankID, uint bankType, uint motionID, uint jointMaskID, float frame, out mat4 mat) {
            // The current task's jack FSM, possibly null, chooses where the bank is found, as in
            // the other arbitrary-motion overloads.
            return calcWorldMatrix(jointNameHash, CurrentTask.getJackFsm(), bankID, bankType, motionID, jointMaskID, frame, out mat);
        }
        //----
        public bool calcWorldMatrix(uint jointNameHash, MotionJackFsm jackFsm, uint bankID, uint bankType, uint motionID, uint jointMaskID, float frame, out mat4 mat)
        {
            if (!updateMotionForReference(bankID, bankType, motionID, jointMaskID, frame, jackFsm)) {
                mat = mat4.Identity;
                return false;
            }
            mat = getWorldMatrixForReference(jointNameHash);
            return true;
        }

        //_calcPosRot_(下位バージョン)_//

        //--privateエリアの00位置・ローテーションを取る--
        public void getLocalPosRotForReference(uint jointNameHash, out vec3 pos, out Quaternion rot)
        {
            // Reads the private layer without a null check, so prepareForReference() and one of
            // the updateMotionForReference calls must come first for the pose to exist.
            TreeLayer layer = getPrivateLayer();
            int index = layer.getJointIndexByNameHash(jointNameHash);
            var mat = layer.getLocalMatrix(index);
            // The local matrix is split into a position and a rotation, giving the joint's
            // transform relative to its parent.
            pos = MathEx.getPosition(mat);
            rot = MathEx.getRotation(mat);
        }
        //--privateエリアの00位置を取る--
        public vec3 getLocalPosForReference(uint jointNameHash)
        {
            TreeLayer layer = getPrivateLayer();
            int index = layer.getJointIndexByNameHash(jointNameHash);
            // Reads only the local position through the same joint-hash lookup, without building a
            // matrix.
            return layer.getLocalPosition(index);
        }
        //--privateエリアのローテーションを取る--
        public Quaternion getLocalRotForReference(uint jointNameHash)
        {
            TreeLayer layer = getPrivateLayer();
            int index = layer.getJointIndexByNameHash(jointNameHash);
            // Reads only the local rotation through the same joint-hash lookup.
            return layer.getLocalRotation(index);
        }

        //--privateエリアのワールド位置・ローテーションを取る--
        public void getWorldPosRotForReference(uint jointNameHash, out vec3 pos, out Quaternion rot)
        {
            TreeLayer layer = getPrivateLayer();
            int index = layer.getJointIndexByNameHash(jointNameHash);
            // World position and rotation are read separately from the private layer after the
            // replay.
            pos = layer.getWorldPosition(index);
            rot = layer.getWorldRotation(index);
        }
        //--privateエリアのワールド位置を取る--
        public vec3 getWorldPosForReference(uint jointNameHash)
        {
            TreeLayer layer = getPrivateLayer();
            int index = layer.getJointIndexByNameHash(jointNameHash);
            return layer.getWorldPosition(index);
        }
        //--privateエリアのワールドローテーションを取る--
        public Quaternion getWorldRotForReference(uint jointNameHash)
        {
            TreeLayer layer = getPrivateLayer();
            int index = layer.getJointIndexByNameHash(jointNameHash);
            return layer.getWorldRotation(index);
        }

        //--privateエリアの行列を取る--
        public mat4 getWorldMatrixForReference(uint jointNameHash)
        {
            TreeLayer layer = getPrivateLayer();
            int index = layer.getJointIndexByNameHash(jointNameHash);
            // Returns the full world matrix of the joint on the private layer.
            return layer.getWorldMatrix(index);
        }

        //_updateMotionForReference //
        //dlgが有効なときの関数　モーションを素早く算出を目的としたものだが、デリゲートによってはワールドポジションが適用されず正確に取れない事がある。

        //--指定したレイヤーの情報で、プライベートなモーションエリアを更新する--
        public bool updateMotionForReference(int layerIndex, float frame = -1.0f)
        {
            // Only an index at or above the layer count is rejected here; the layer's own
            // JointMaskID is passed on.
            if (layerIndex >= Motion.Layer.Count) return false;

            TreeLayer layer = Motion.Layer[layerIndex];
            if(layer == null) return false;
            return updateMotionForReference(layer, layer.JointMaskID, frame);
        }
        //--指定したレイヤーの情報に、--
        //--指定したMaskIDの情報で、プライベートなモーションエリアを更新する--
        //--JointMaskIDを変更させたいときに使う--
        public bool updateMotionForReference(int layerIndex, uint jointMaskID, float frame = -1.0f)
        {
            if (layerIndex >= Motion.Layer.Count) return false;

            TreeLayer layer = Motion.Layer[layerIndex];
            if (layer == null) return false;
            // The caller's mask is used in place of the layer's, which is what lets a query look
            // at a different joint group.
            return updateMotionForReference(layer, jointMaskID, frame);
        }
        //--パラメータを指定して[プライベートなモーションエリア]に再生を行う--
        public bool updateMotionForReference(uint bankID, uint bankType, uint motionID, uint jointMaskID, float frame, MotionJackFsm jackFsm = null)
        {
            // The private layer is driven here, never a live layer, so the visible pose is not
            // changed by reference queries.
            TreeLayer layer = getPrivateLayer();
            if (layer == null) {
                errorLine(GameObject, "privateUpdate失敗。privateLayerが見つかりませんでした。MotionManagerのprepareForReference()を事前にコールする必要があります");
                return false;
            }

            // Motion.TargetBankType is saved and temporarily replaced for the change on the
            // private layer, then restored before returning, so the live layers keep their bank
            // type.
            uint targetType = Motion.TargetBankType;
            
            if (jackFsm != null) {
                // With a jack FSM, the private layer takes the FSM's common motion data and the
                // FSM's bank type replaces the argument.
                layer.setExternMotionCommonDataByComponent(jackFsm);
                bankType = jackFsm.TargetBankType;
            }

            Motion.TargetBankType = bankType;

            bool b = true;
            if (b) {
                // One ChangeMotionParam is reused and cleared each call, so no field from an
                // earlier query carries over; InterpFrame 0 makes the private layer jump straight
                // to the frame with no blend.
                ChangeMotParamForPrivate.clear();
                ChangeMotParamForPrivate.BankID = bankID;
                ChangeMotParamForPrivate.MotionID = motionID;
                ChangeMotParamForPrivate.JointMaskID = jointMaskID;
                ChangeMotParamForPrivate.StartFrame = frame;
                ChangeMotParamForPrivate.InterpFrame = 0.0f;
                layer.changeMotionApp(GameObject, ChangeMotParamForPrivate);
                // privateUpdate is called right after the change so the private layer's joints
                // hold the requested pose for the getters that follow.
                layer.privateUpdate(0.0f);
            }else {
                errorLine(GameObject, "updateMotionForReference: モーション情報の取得に失敗");
            }

            Motion.TargetBankType = targetType;
            // Returns true whenever the private layer exists; it does not report whether the bank
            // or motion was found.
            return true;
        }
        //--引数のレイヤーの内容で、--
        //--指定したレイヤーMaskIDの情報でプライベートなモーションエリアを更新する--
        //--JointMaskIDを変更させたいときに使う--
        private bool updateMotionForReference(TreeLayer layer, uint jointMaskID, float frame = -1.0f)
        {
            uint targetType = Motion.TargetBankType;
            // mType starts as Motion's target type and is replaced by the jack FSM's type when the
            // current task has one.
            uint mType = targetType;
            MotionJackFsm jackFsm = null;

            if(CurrentTask != null) {
                jackFsm = CurrentTask.getJackFsm();
                if(jackFsm != null) mType = jackFsm.TargetBankType;
            }

            // The node is used only as a test of whether a motion is currently set on the layer.
            MotionNodeCtrl node = layer.HighestWeightMotionNode;
            uint bankID = layer.MotionBankID;
            uint motionID = layer.MotionID;
            // A negative frame means use the current frame when a motion node exists, and
            // NextStartFrame otherwise; with frame -1 and a layer playing at frame 42, the replay
            // uses 42.
            if(frame < 0.0f) {
                //ノードが取れないとき＝モーションが現在セットされていないときは
                //次の開始フレームを使用しておく
                if(node != null) frame = layer.Frame;
                else frame = layer.NextStartFrame;
            }

            // モーション更新
            return updateMotionForReference(bankID, mType, motionID, jointMaskID, frame, jackFsm);
        }

        //dlgが無効なときの関数 モーションを算出する場合はこちらを使用すると、回転の値は0となってしまうが 正確であることが多い

        //--モーションを再生する--
        public TreeLayer setupMotionForReference(uint bankID, uint bankType, uint motionID, MotionJackFsm jackFsm = null) {
            // Unlike updateMotionForReference, this path ends with privateSetup rather than a
            // zero-time update and returns the private layer itself.
            TreeLayer layer = getPrivateLayer();
            if(layer == null) {
                errorLine( GameObject, "privateSetup失敗。privateLayerが見つかりませんでした。MotionManagerのprepareForReference()を事前にコールする必要があります");
                return null;
            }

            // At least one active bank is required, because bank 0's extern slot is borrowed for a
            // jack FSM lookup.
            if(Motion.ActiveMotionBank.Count == 0) {
                warningLine("privateSetup失敗。ActiveMotionBankが存在しません。 GameObject:" + GameObject.Name);
                return null;
            }

            uint targetType = Motion.TargetBankType;
            MotionBank motionBank = Motion.ActiveMotionBank[0];
            MotionBank externMotionBank = null;

            // A null bank 0 is tolerated only without a jack FSM; with one, the call fails because
            // there is no slot to borrow.
            if(motionBank != null) {
                externMotionBank = motionBank.ExternMotionBank;
            }else if(jackFsm != null) {
                warningLine("privateSetup失敗。ActiveMotionBankの0番レイヤーがnullです。 GameObject:" + GameObject.Name);
                return null;
            }
            
            if (jackFsm != null) {
                // The jack FSM's bank is attached as bank 0's ExternMotionBank, and the request is
                // redirected to bank 0's own ID and type so that it resolves through that extern
                // link.
                MotionBank bank = jackFsm.findMotionBank(bankID, bankType);
                if(bank != null) {
                    motionBank.ExternMotionBank = bank;
                    bankID = motionBank.BankID;
                    bankType = motionBank.BankType;
                }else {
                    warningLine("privateSetup失敗。MotionJackFsmからMotionBankが取得できませんでした。GameObject:{0} BankID:{1} BankType:{2}", GameObject.Name, bankID, bankType);
                    return null;
                }
            }

            Motion.TargetBankType = bankType;

            bool b = true;
            if(b) {
                // The private layer is changed with fixed start, interpolation and speed
                // arguments, and then privateSetup runs in place of privateUpdate.
                layer.changeMotionApp(GameObject, bankID, motionID, 0.0f, DefaultInterpFrame, 1.0f);
                layer.privateSetup();
            }

            Motion.TargetBankType = targetType;
            // Bank 0's earlier ExternMotionBank is put back so the borrowed slot does not leak
            // into the live layers.
            if(motionBank != null) motionBank.ExternMotionBank = externMotionBank;
            return layer;
        }
        //--外部参照先モーションの準備--
        public void prepareForReference()
        {
            // The lock keeps concurrent callers from each adding a default layer or a private
            // layer.
            lock(LockObj) {
                // Motion is fetched lazily, so this method can run before doAwake has set it.
                if(Motion == null) Motion = GameObject.getComponent<Motion>();
                
                // At least one live layer, in Override blend mode, is ensured because the
                // layer-based reference queries index Motion.Layer.
                if(Motion.Layer.Count == 0) {
                    TreeLayer layer = new TreeLayer();
                    layer.BlendMode = BlendMode.Override;
                    Motion.Layer.Add(layer);
                }
                if(getPrivateLayer() == null) createPrivateLayer();
            }
        }

        TreeLayer getPrivateLayer()
        {
            // Only private layer 0 is used; null means prepareForReference() has not run yet.
            if(Motion.PrivateLayer.Count == 0) return null;
            return Motion.PrivateLayer[0];
        }
        TreeLayer createPrivateLayer()
        {
            // During scene construction an error is logged, but the layer is still created.
            if(SceneManager.CurrentScene.Construct) errorLine("Construct時にprivateLayerを作ろうとしました！！！");

            TreeLayer layer = new TreeLayer();
            Motion.PrivateLayer.Add(layer);
            // The private layer has IgnoreFirstInterpolation set to false.
            layer.IgnoreFirstInterpolation = false; //MotionManager用のレイヤー
            return layer;
        }

        protected override void doAwake()
        {
            // MotionFsm and TagManager may be null; later code checks MotionFsm at most uses and
            // lazily refetches TagManager in activate().
            Motion = GameObject.getComponent<Motion>();
            MotionFsm = GameObject.getComponent<MotionFsm>();
            TagManager = GameObject.getComponent<MotionDelegateTagManager>();

            // The helper starts disabled and runs only after setNextOwnerDelegateAlwaysMovable
            // enables it.
            Helper = GameObject.createComponent<MotionManagerHelper>();
            Helper.setOwner(this);
            Helper.Enabled = false;

            // Transition events feed updateInterpolating, which keeps the per-layer flags read by
            // the getPrevious* getters.
            Motion.TransitionEvent += updateInterpolating;

            //モーション初期化
            OwnerTask.Owner = GameObject;
            // The owner delegate exists only from here on, so the addOwnerDelegates methods need
            // Awake to have run.
            OwnerTask.Delegate = new MotionDelegate();

            // The 32-bit OwnerDelegateLayer mask is copied bit by bit into the task's 64-bit mask;
            // a mask of 0x5 gives 5, and 1L keeps bit 31 from sign-extending into the upper bits.
            OwnerTask.LayerDelegateMoveFlag = 0;
            for(int i=0; i<32; ++i) {
                if((OwnerDelegateLayer & (1<<i)) != 0) OwnerTask.LayerDelegateMoveFlag |= (1L<<i);
            }
            
            // One TaskChangeArg instance is reused for every task event, so its fields always show
            // the latest change.
            TaskChangeArgForHandler.Motion = Motion;
            TaskChangeArgForHandler.MotionFsm = MotionFsm;
            
            //補間システム
            InterpolationJointGroup.init(GameObject, Motion);
            // InterpolationJointGroup is set up first and then subscribed to the same transition
            // event.
            Motion.TransitionEvent += InterpolationJointGroup.updateInterpolation;  //InterpolationManager更新関数

            //レイヤー数
            //FSMがあればその分レイヤーを追加しておく
            var layers = Motion.Layer;
            // Motion gets at least as many layers as the FSM; with 3 FSM layers and 1 Motion
            // layer, two empty TreeLayers are added.
            if(MotionFsm != null) {
                int layerNum = MotionFsm.Layer.Count;
                for(int i=layers.Count; i<layerNum; ++i) {
                    layers.Add(new TreeLayer());
                }
            }
            
            //イベントアクションコントローラーのアタッチ
            EventActionController = GameObject.getComponent<EventActionController>();
            // An EventActionController is created when the object does not have one.
            if(EventActionController == null) EventActionController = GameObject.createComponent<EventActionController>();

            // The staged flag starts equal to the serialized one, so the first copy in update()
            // changes nothing.
            NextOwnerDelegateAlwaysMovableFlag = OwnerDelegateAlwaysMovableFlag;
        }

        /// <summary>
        /// The first changeTask runs with CurrentTask null, so it takes the first-change path: no
        /// delegate is finished and the owner layer state is not saved.
        /// </summary>
        protected override void doStart()
        {
            //OwnerTaskタスク開始
            if(CurrentTask != OwnerTask) changeTask(OwnerTask);
            else {
                // When the owner task is already current, the manager-wide TaskStarted event is
                // raised here only for a game object with one specific name.
                if(GameObject.Name == "Em3600" && TaskStarted != null) TaskStarted(TaskChangeArgForHandler);
            }
            // Status arrays are allocated after the first task change, which is safe because
            // changeTask touches them only when CurrentTask is not null.
            setupForMotionStatus();

            //起動直後の状態を変更するために仕方なくここに追記
            if(MotionFsm != null && MotionFsm.Layer.Count > 0 && MotionFsm.Layer[0] != null) {
                // FSM layer 0 gets start frame 0, 5 interpolation frames, FrozenPose mode and a
                // linear curve for its jump motions.
                MotionFsm.Layer[0].setJumpMotionParameter(0.0f, 5.0f, InterpolationMode.FrozenPose, InterpolationCurve.Linear);
            }

            // IsDisableAfterStart defaults to true, so the component disables itself after Start
            // unless activate() was called earlier; any API that calls activate() turns it back
            // on.
            if(IsDisableAfterStart) Enabled = false;
        }

        void setupForMotionStatus()
        {
            // Allocation happens once, either here from doStart or earlier from the first
            // transition event.
            if(IsInterpolating != null) return;
            // Every array is sized to OwnerLayerNum (16) whatever the Motion layer count is, so
            // layers from 16 up are never tracked or restored.
            IsInterpolating = new bool[OwnerLayerNum];
            OldOwnerBlendMode = new BlendMode[OwnerLayerNum];
            OldOwnerBlendRate = new float[OwnerLayerNum];
            OldOwnerJointMaskID = new uint[OwnerLayerNum];
        }

        /*************************************************************************************/
        //アップデート
        //***********************************************************************************/
        public override void update()
        {
            // The task change is applied first, so the delegates updated below belong to the new
            // task.
            updateTask();

            // Applies the flag staged by the helper; delegate updates below already see the new
            // bits.
            OwnerDelegateAlwaysMovableFlag = NextOwnerDelegateAlwaysMovableFlag;

            // The current task's delegate runs only for layers whose bit is set in that task's
            // LayerDelegateMoveFlag.
            if(CurrentTask.Delegate != null) CurrentTask.Delegate.update(layerIndex => { return ((CurrentTask.LayerDelegateMoveFlag & (1L<<layerIndex)) != 0); });
            // During an external task, owner delegate layers keep running only where both the
            // owner mask and the always-movable bit are set; owner mask 0b11 with always-movable
            // 0b10 runs layer 1 only.
            if(isSetExternalTask) OwnerTask.Delegate.update(layerIndex => { return ((OwnerTask.LayerDelegateMoveFlag & (1L<<layerIndex)) != 0 && isOwnerDelegateAlwaysMovable(layerIndex)); });
            
            // The speed is reapplied every frame, so it wins over any other writer of
            // Motion.PlaySpeed that ran before this update.
            Motion.PlaySpeed = MotionPlaySpeed;
        }

        public override void lateUpdate()
        {
            base.lateUpdate();

            // lateUpdate uses the same layer filters as update(), so each delegate sees matching
            // update and lateUpdate calls.
            if(CurrentTask.Delegate != null) CurrentTask.Delegate.lateUpdate(layerIndex => { return ((CurrentTask.LayerDelegateMoveFlag & (1L<<layerIndex)) != 0); });
            if(isSetExternalTask) OwnerTask.Delegate.lateUpdate(layerIndex => { return ((OwnerTask.LayerDelegateMoveFlag & (1L<<layerIndex)) != 0 && isOwnerDelegateAlwaysMovable(layerIndex)); });
        }

        void updateTask()
        {
            // NextTask is consumed once and cleared even when it already equals the current task.
            if(NextTask != null) {
                if(CurrentTask != NextTask) {
                    changeTask(NextTask);
                    // After switching to the requested buffer, the buffers swap so ExternalTask
                    // names the running task and the other buffer is free for the next
                    // setExternalTask call.
                    if(NextTask == RequestedExternalTask) Util.swap(ref RequestedExternalTask, ref ExternalTask);
                }
                NextTask = null;
            }
        }

        /// <summary>
        /// Switches CurrentTask to task and performs every side effect in a fixed order;
        /// isChangeOwner makes the task the new owner afterwards, and isRestart also restarts owner
        /// layers that are always movable.
        /// </summary>
        void changeTask(TaskSetting task, bool isChangeOwner = false, bool isRestart = false)
        {
            //初回起動か
            bool isFirstChange = CurrentTask == null;

            //前のデリゲート終了
            if(!isFirstChange) {
                // The old delegate finishes before anything else changes, so it still sees its own
                // banks and layer state.
                finishCurrentDelegate(isRestart);
            }

            //OwnerTask時のみの、外部のMotion動作を打ち消す処理
            if(CurrentTask == OwnerTask) {
                // Before leaving the owner task, and also on an owner-to-owner restart, blend
                // rate, mode and joint mask of the first 16 layers are saved for later restoring.
                for(int i=0; i<OwnerLayerNum; ++i) {
                    TreeLayer layer = Motion.getLayerApp(i);
                    if(layer != null) {
                        OldOwnerBlendRate[i] = layer.BlendRate;
                        OldOwnerBlendMode[i] = layer.BlendMode;
                        OldOwnerJointMaskID[i] = layer.JointMaskID;
                    }
                }
            }


            //外部バンクの貼り替え
            TaskSetting oldTask = CurrentTask;
            // CurrentTask is replaced before the banks are rebound, so the getExternalBank calls
            // below read the new task.
            CurrentTask = task;
            bool isExternalBankSetuped = false;
            if(CurrentTask.getExternalBankCount() > 0) {
                int layerNum = 0;
                // External banks fill active bank slots in order, skipping nulls; banks [A, null,
                // B] with two slots give slot 0 A and slot 1 B, and banks beyond the slot count
                // are dropped.
                for(int i=0; i<CurrentTask.getExternalBankCount(); ++i) {
                    if( layerNum >= Motion.ActiveMotionBank.Count ) break;

                    MotionBank bank = CurrentTask.getExternalBank(i);
                    if(bank == null) continue;

                    Motion.ActiveMotionBank[layerNum].ExternMotionBank = bank;
                    ++layerNum;
                    isExternalBankSetuped = true;
                }
                
                //余っている場所はないものとする
                for(; layerNum < Motion.getActiveMotionBankCount(); ++layerNum) {
                    Motion.ActiveMotionBank[layerNum].ExternMotionBank = null;
                }
            }else {
                //すべてないものとする
                for(int layer=0; layer < Motion.getActiveMotionBankCount(); ++layer) {
                    Motion.ActiveMotionBank[layer].ExternMotionBank = null;
                }
            }

            //外部参照が残らないように
            if(!isFirstChange) {
                // The old jack FSM's TargetGameObject is cleared so it no longer refers to this
                // object.
                MotionJackFsm jackFsm = oldTask.getJackFsm();
                if(jackFsm != null) jackFsm.TargetGameObject = null;
            }

            //JumpMotionParam
            var jumpParam = JumpMotionParam;
            // The task's own jump parameters, when set, replace the manager's default
            // JumpMotionParam.
            if(CurrentTask.getJackMotionParam() != null) jumpParam = CurrentTask.getJackMotionParam();

            MotionJackFsm jackFsm2 = CurrentTask.getJackFsm();
            if(jackFsm2 != null) {
                for(int i=0; i<jackFsm2.Layer.Count; ++i) {
                    MotionJackFsmLayer layer = jackFsm2.Layer[i];
                    // Every jack FSM layer gets the chosen jump parameters before it is restarted.
                    layer.setJumpMotionParameter(jumpParam.StartFrame, jumpParam.InterpFrame, jumpParam.InterpMode, jumpParam.InterpCurve);
                }

                jackFsm2.Enabled = true;
                jackFsm2.TargetGameObject = GameObject;
                // Each jack layer restarts at Node after being enabled and pointed at this object.
                for(uint i=0; i<jackFsm2.Layer.Count; ++i) jackFsm2.restart(i, RestartType.Node);
                // A jack FSM counts as external setup, so the MotionFsm restart in the layer loop
                // is skipped for this task.
                isExternalBankSetuped = true;
            }

            //レイヤーごとのチェンジ処理
            for(int i=0; i<Motion.Layer.Count; ++i) {
                //オーナーデリゲートの動作を優先する場合は処理をしない
                if(!isFirstChange && !isRestart && isOwnerDelegateAlwaysMovable(i)) continue;
                
                //JackFSMがある場合
                if(jackFsm2 != null) {
                    // With a jack FSM, live layers the FSM does not jack are switched to the empty
                    // motion.
                    TreeLayer layer = Motion.Layer[i];
                    if(layer != null && !layer.Jacked) Motion.changeMotionAppToEmpty(i, DefaultInterpFrame);
                }

                // MotionFsm layers are touched only when no external banks or jack FSM are in
                // play. On the first change they restart, or with IsNoRestartMotFSMOnFirstTask set
                // they are only allowed to execute; later changes only set execution, and only
                // when isExecuteFsmOnOwnerRestart is on.
                if(MotionFsm != null && i < MotionFsm.Layer.Count && !isExternalBankSetuped) {
                    if(isFirstChange) {
                        if(!IsNoRestartMotFSMOnFirstTask) MotionFsm.restartImmediate((uint)i, RestartType.Default);
                        else MotionFsm.setExecute((uint)i, true);
                    }
                    else if(isExecuteFsmOnOwnerRestart) MotionFsm.setExecute((uint)i, true);
                }
            }


            //OwnerTask時のみの、外部のMotion動作を打ち消す処理
            if(CurrentTask == OwnerTask && oldTask != OwnerTask && !isFirstChange) {
                // On a return to the owner task the saved blend rate, mode and joint mask are
                // restored, except on always-movable layers outside a restart, which kept their
                // own state during the external task.
                for(int i=0; i<OwnerLayerNum; ++i) {
                    TreeLayer layer = Motion.getLayerApp(i);
                    if(layer != null) {
                        if(isRestart || !isOwnerDelegateAlwaysMovable(i))
                        {
                            layer.BlendRate = OldOwnerBlendRate[i];
                            layer.BlendMode = OldOwnerBlendMode[i];
                            layer.setPreJointMaskID(OldOwnerJointMaskID[i]);
                        }
                    }
                }
            }


            // On the first change, an external task or a restart, the delegate restarts with no
            // layer filter; otherwise it gets a predicate on the always-movable bits, whose
            // delegates were already running.
            if(CurrentTask.Delegate != null) {
                //リスタート（OwnerだけでMoveしている場合は無視）
                if(isFirstChange || isSetExternalTask || isRestart) CurrentTask.Delegate.restart(Motion, TagManager, null);
                else CurrentTask.Delegate.restart(Motion, TagManager,  layer => { return isOwnerDelegateAlwaysMovable(layer); } );
            }
            
            //タスク引数で使用するバッファにタスク情報をセットする, 以降参照はここから行う
            TaskChangeArgForHandler.MotionJackFsm = jackFsm2;
            // The handler argument is filled in before any event fires, so every handler sees the
            // new jack FSM and jump parameters.
            TaskChangeArgForHandler.JumpMotionParam = jumpParam;

            //次のタスクのセットアップが完了
            if(!isFirstChange) {
                // The old task's NextTaskSetuped fires only after the new task is fully set up.
                if(oldTask != null && oldTask.NextTaskSetuped != null) oldTask.NextTaskSetuped(TaskChangeArgForHandler);

                // A finished external task is cleared so its buffer can be reused; the owner task
                // keeps its settings.
                if(oldTask != OwnerTask) oldTask.clear();
            }

            //更新
            if(isChangeOwner) OwnerTask = task;
            
            //起動イベント
            if(CurrentTask.TaskStarted != null) CurrentTask.TaskStarted(TaskChangeArgForHandler);

            // Tags restart only after the first change: all of them on a restart, otherwise only
            // layers that are not always movable.
            if(!isFirstChange && TagManager.isStarted) {
                if(isRestart) TagManager.restart();
                else {
                    for(int i=0; i<Motion.Layer.Count; ++i) {
                        if(!isOwnerDelegateAlwaysMovable(i)) {
                            TagManager.restart(Motion.Layer[i]);
                        }
                    }
                }
            }
            //モーションマネージャーが持つ、タスク開始イベント
            if(TaskStarted != null) TaskStarted(TaskChangeArgForHandler);

            //外部アイテム参照が有効な場合は、モーションFSM・Tagを再度有効にする
            if(isExternalBankSetuped && !isFirstChange) {
                // For a task with a jack FSM or external banks, FSM layers restart at Layer type,
                // skipping always-movable layers unless this is a restart.
                for(int i=0; i<Motion.Layer.Count; ++i) {
                    if(isFirstChange || isRestart || !isOwnerDelegateAlwaysMovable(i)) {
                        if(MotionFsm != null && i < MotionFsm.Layer.Count) MotionFsm.restartImmediate((uint)i, RestartType.Layer);
                    }
                }
            }
        }


        void finishCurrentDelegate(bool isRestart)
        {
            if(CurrentTask.Delegate != null) {
                // A layer is finished only when its bit is set in the task mask; owner
                // always-movable layers are spared unless this is a restart.
                CurrentTask.Delegate.finish(layerIndex => {
                    if((CurrentTask.LayerDelegateMoveFlag & (1L<<layerIndex)) != 0) {
                        bool ret = true;
                        if(!isRestart && CurrentTask == OwnerTask && isOwnerDelegateAlwaysMovable(layerIndex)) ret = false;
                        return ret;
                    }

                    return false;
                });
            }
        }

        /// <summary>
        /// Calls handler once for each Motion layer enabled in the current task's delegate mask.
        /// </summary>
        void doSomethingToEnableLayer(Action<int> handler) {
            for(int layer=0; layer<Motion.Layer.Count; ++layer) {
                if(((CurrentTask.LayerDelegateMoveFlag & (1L<<layer)) != 0)) {
                    handler(layer);
                }
            }
        }

        /// <summary>
        /// Calls handler for each layer that is both in the owner mask and always movable, the same
        /// test update() uses while an external task runs.
        /// </summary>
        void doSomethingToOwnerAlwaysMoveLayer(Action<int> handler) {
            for(int layer=0; layer<Motion.Layer.Count; ++layer) {
                if(((OwnerTask.LayerDelegateMoveFlag & (1L<<layer)) != 0) && isOwnerDelegateAlwaysMovable(layer)) {
                    handler(layer);
                }
            }
        }

        void updateInterpolating(uint layerIndex, TransitionState state) {
            // Transition events can arrive before doStart, so the arrays are allocated here when
            // needed.
            if(IsInterpolating == null) setupForMotionStatus();
            // Layers from 16 up have no slot and are ignored.
            if(layerIndex >= IsInterpolating.Length) return;

            var layer = Motion.Layer[(int)layerIndex];
            // Reloaded layers are skipped, and only the two interpolation states copy the layer's
            // Interpolating flag.
            if( layer == null || layer.Reloaded) return;
            if( state == TransitionState.InterpBehind || state == TransitionState.InterpFront) {
                IsInterpolating[layerIndex] = layer.Interpolating;
            }
        }

        //アイドル時のポーズから繋いでいるか
        bool IsInterpolatingFromPose(int layer) {
            // Indexes outside the array give false; the array has to exist, which holds after
            // doStart or the first transition event.
            if(layer >= IsInterpolating.Length) return false;
            return IsInterpolating[layer];
        }

        /*************************************************************************************/
        //変数領域の取得
        //***********************************************************************************/
        UserVariablesHub findUserVariablesHubFromMotion()
        {
            // A null Motion gives no hub, which every caller turns into a no-op or a null result.
            if (Motion == null) return null;
            
            return Motion.VariablesHub;
        }
        UserVariablesHub findUserVariablesHubFromMotionFsm(uint layerIndex, bool isJack) {
            
            if (isJack) {
                // The jack FSM path needs CurrentTask to be set; a task without a jack FSM gives
                // null.
                if (CurrentTask.getJackFsm() == null) return null;
                return CurrentTask.getJackFsm().findUserVariable(layerIndex);
            }
            else {
                if (MotionFsm == null) return null;
                return MotionFsm.findUserVariable(layerIndex);
            }
        }

        void activate() {
            // Clearing IsDisableAfterStart keeps doStart from disabling the component when
            // activate() runs before Start.
            IsDisableAfterStart = false;
            Enabled = true;
            // TagManager is refetched lazily in case activate() runs before doAwake.
            if(TagManager == null) TagManager = GameObject.getComponent<MotionDelegateTagManager>();
            if(TagManager != null) TagManager.activate();
        }


        //------------------------
        //プライベート
        //------------------------

        /*************************************************************************************/
        //プライベートメンバ変数
        //***********************************************************************************/
        //デリゲートを常にオーナーで実施するか
        [DataMember,BitsValue(
            "Layer0", "Layer1", "Layer2", "Layer3", "Layer4",
            "Layer5", "Layer6", "Layer7", "Layer8", "Layer9",
            "Layer10","Layer11","Layer12","Layer13","Layer14",
            "Layer15"
        )]
        uint OwnerDelegateLayer = 0xffffffff;

        /// <summary>
        /// When set, the first task only enables MotionFsm layer execution instead of restarting
        /// them.
        /// </summary>
        [Description("最初のタスク開始時にMotionFSMのリスタートをかけない")]
        [DataMember]
        bool IsNoRestartMotFSMOnFirstTask = false;

        /// <summary>
        /// The editor names 16 layers, but the field is 32 bits wide and the helper accepts indexes
        /// 0 to 31.
        /// </summary>
        [DataMember,BitsValue(
            "Layer0", "Layer1", "Layer2", "Layer3", "Layer4",
            "Layer5", "Layer6", "Layer7", "Layer8", "Layer9",
            "Layer10","Layer11","Layer12","Layer13","Layer14",
            "Layer15"
        )]
        uint OwnerDelegateAlwaysMovableFlag = 0; //このflagが立っている場合はオーナーのデリゲートが常に有効になる
        /// <summary>
        /// The helper writes this staged value, and update() copies it into the live flag.
        /// </summary>
        uint NextOwnerDelegateAlwaysMovableFlag = 0; //初期化時にAlwaysMovableFlagから初期化を行う

        //MotionManagerで設定したタスク
        TaskSetting OwnerTask = new TaskSetting();

        //外部からセットされるタスク
        //MEMO デリゲート内から子オブジェクトのマネージャーのタスクを変更する可能性があるので
        //変更しながら呼ぶと実行中の配列が書き換えられてしまう危険性があるため、Bufferを二つ用意しておく
        TaskSetting ExternalTask = new TaskSetting();
        TaskSetting RequestedExternalTask = new TaskSetting();

        // セットアップ完了時に呼ぶように設定しているハンドラ用の情報
        TaskChangeArg TaskChangeArgForHandler = new TaskChangeArg();

        //JumpMotionParam
        MotionParam JumpMotionParam = new MotionParam();

        //0Layer目のモーションスピード
        float MotionPlaySpeed = 1.0f;

        /// <summary>
        /// Defaults to true, so the component turns itself off after Start unless activate() was
        /// called first.
        /// </summary>
        bool IsDisableAfterStart = true;

        //モーションの提供元コンポーネント
        Motion Motion;
        /// <summary>
        /// MotionFsm may be null; most uses check it, but the helper's FSM calls assume it exists.
        /// </summary>
        MotionFsm MotionFsm;
        MotionDelegateTagManager TagManager;
        MotionManagerHelper Helper;
        EventActionController EventActionController;

        //現在実行中のタスク
        TaskSetting CurrentTask;
            
        //次にセットするタスク
        TaskSetting NextTask;
        
        //補間未開始フレームかどうか
        bool[] IsInterpolating = null;
        /// <summary>
        /// Fixes the size of the interpolation and saved-state arrays, and the number of layers
        /// that changeTask saves and restores.
        /// </summary>
        static readonly int OwnerLayerNum = 16; //Layerの総数

        //MotionObjectObserverSuper.cs より取ってきた部分・・・
        //外部から制御依頼が来た場合、内部のOwnerで設定はしたが動作していない状態を表現するために、いくつかの変数をバッファしておく
        BlendMode[] OldOwnerBlendMode = null;
        /// <summary>
        /// Written when the owner task is left and read only when it becomes current again.
        /// </summary>
        float[] OldOwnerBlendRate = null;
        uint[] OldOwnerJointMaskID = null;


        //専用レイヤーの為の変数
        ChangeMotionParam ChangeMotParamForPrivate = new ChangeMotionParam();
        /// <summary>
        /// Public so other code can reach it; it is updated through Motion's transition event,
        /// subscribed in doAwake.
        /// </summary>
        public InterpolationJointGroup InterpolationJointGroup = new InterpolationJointGroup();

        //prepareForReference用のロックオブジェクト
        object LockObj = new object();


        /*************************************************************************************/
        /*************************************************************************************/
        //サブクラス定義
        /*************************************************************************************/
        /*************************************************************************************/
        public class TaskSetting
        {
            /// <summary>
            /// -1 sets every bit, so all layers run the delegate by default; setJackFsm narrows it
            /// to the jack layers, and clear() resets it to -1.
            /// </summary>
            public long LayerDelegateMoveFlag = -1; //デリゲートを動的に切り替えるために、ここに持たせておく
            public long LayerFSMMoveFlag = -1;
            

            //connect----ゲームオブジェクト--
            [Hide]
            public GameObject Owner;

            public MotionDelegate Delegate;
            MotionJackFsm JackFsm;
            MotionParam JackMotionParam;
            List<MotionBank> ExternalBanks = new List<MotionBank>();

            public Action<TaskChangeArg> TaskStarted;
            public Action<TaskChangeArg> NextTaskSetuped;

            //--MotionJackFsmセット--
            public void setJackFsm(MotionJackFsm fsm, bool isSetLayerDelegateMoveFlag = true) {
                JackFsm = fsm;

                // With the flag on, the mask covers exactly the jack FSM's layers; three jack
                // layers give 0b111, which is 7.
                if(isSetLayerDelegateMoveFlag && JackFsm != null) {
                    LayerDelegateMoveFlag = 0;
                    for(int i=0; i<JackFsm.Layer.Count; ++i) LayerDelegateMoveFlag |= 1L<<i;
                }
            }

            //--JackMotionParamをセットする--
            public void setJackMotionParam(MotionParam param) {
                JackMotionParam = param;
            }
            public MotionParam getJackMotionParam() {
                return JackMotionParam;
            }
            
            //--MotionJackFsm取得--
            public MotionJackFsm getJackFsm() {
                return JackFsm;
            }

            //--外部アイテム参照用ビヘイビア群の追加--
            //複数バンク参照のためのオプション
            public void addExternalBank(MotionBank bank) {
                // Null banks are rejected here, although changeTask still skips nulls.
                if(bank == null) return;

                ExternalBanks.Add(bank);
            }
            

            //--外部アイテム参照用ビヘイビアを取得--
            public MotionBank getExternalBank(int i) {
                // An index at or beyond the count gives null, which changeTask treats as a slot to
                // skip.
                if(i < getExternalBankCount()) return ExternalBanks[i];
                return null;
            }

            //--外部参照バンクの数を取得--
            public int getExternalBankCount() {
                return ExternalBanks.Count;
            }

            //--このインスタンスの内容を引数のタスクにコピーする--
            public void copyTo(TaskSetting setting) {
                // The delegate, jack FSM, jump parameters and event handlers are shared by
                // reference, while the bank list is refilled in the target's own list.
                setting.Owner = Owner;
                setting.Delegate = Delegate;
                setting.JackFsm = JackFsm;
                setting.JackMotionParam = JackMotionParam;

                setting.ExternalBanks.Clear();
                setting.ExternalBanks.AddRange(ExternalBanks);

                setting.LayerDelegateMoveFlag = LayerDelegateMoveFlag;

                setting.NextTaskSetuped = NextTaskSetuped;
                setting.TaskStarted = TaskStarted;
            }

            //--セットアップ時に追加した情報をすべてクリアする--
            public void clear() {
                // Restores the defaults, including the all-layers mask, so a cleared buffer acts
                // like a new TaskSetting.
                Owner = null;
                Delegate = null;
                JackFsm = null;
                JackMotionParam = null;

                ExternalBanks.Clear();
                LayerDelegateMoveFlag = -1;

                NextTaskSetuped = null;
                TaskStarted = null;
            }
        }

        /*************************************************************************************/
        //タスク切り替え引数
        /*************************************************************************************/
        public class TaskChangeArg
        {
            /// <summary>
            /// Filled from the manager's components in doAwake; the jack FSM and jump parameters
            /// change on each task switch.
            /// </summary>
            public Motion Motion;
            public MotionFsm MotionFsm;
            public MotionJackFsm MotionJackFsm;
            public MotionParam JumpMotionParam;
        }

        /*************************************************************************************/
        //モーションパラメーターの情報
        /*************************************************************************************/
        public class MotionParam
        {
            public float StartFrame;
            /// <summary>
            /// Defaults to a crossfade over DefaultInterpFrame frames from start frame 0.
            /// </summary>
            public float InterpFrame = DefaultInterpFrame;
            public InterpolationMode InterpMode = InterpolationMode.CrossFade;
            public InterpolationCurve InterpCurve;

            /// <summary>
            /// Copies each field into the target, so the two MotionParam objects can change
            /// independently afterwards.
            /// </summary>
            public void copyTo(MotionParam param) {
                param.StartFrame = StartFrame;
                param.InterpFrame = InterpFrame;
                param.InterpMode = InterpMode;
                param.InterpCurve = InterpCurve;
            }
        }

        /*************************************************************************************/
        //モーションマネージャーのヘルパー
        /*************************************************************************************/
        [UpdateOrder(-3)]
        class MotionManagerHelper : Behavior
        {
            /// <summary>
            /// Syncs the staged flag from the owner's current flag, so the first comparison in
            /// update() finds no difference.
            /// </summary>
            public void setOwner(MotionManager owner)
            {
                Owner = owner;
                NextMovableFlag = Owner.OwnerDelegateAlwaysMovableFlag;
            }

            public void setNextOwnerDelegateAlwaysMovable(int layerIndex, bool on)
            {
                // Indexes outside 0 to 31 are ignored because the flag is 32 bits.
                if(layerIndex < 0 || layerIndex > 31) return;

                if(on) NextMovableFlag |= (uint)(1 << layerIndex);
                else NextMovableFlag &= ~(uint)(1 << layerIndex);

                // Enabling the helper schedules a single pass of update(), which then disables it
                // again.
                Enabled = true;
            }

            public override void update()
            {
                base.update();

                List<int> enabledLayers = new List<int>(32), disabledLayers = new List<int>(32);
                // Compares staged and live bits: with live 0b0101 and staged 0b0110, layer 1 is
                // enabled, layer 0 is disabled and layer 2 is unchanged.
                for(int i = 0; i<32; ++i) {
                    bool isNextMovable = (NextMovableFlag & (1<<i)) != 0,
                         isOwnerDelegateAlwaysMovable = Owner.isOwnerDelegateAlwaysMovable(i);
                    
                    if(isNextMovable && !isOwnerDelegateAlwaysMovable) {
                        enabledLayers.Add(i);
                    }else if(!isNextMovable) {
                        if(isOwnerDelegateAlwaysMovable) {
                            disabledLayers.Add(i);
                        }
                    }
                }
                setOwnerDelegateAlwaysMovable(enabledLayers, disabledLayers);

                Enabled = false;
            }

            /// <summary>
            /// Enabled bits go into the live flag at once, while disabled bits are removed only
            /// from the staged value, so those layers stay always movable until
            /// MotionManager.update() copies it in.
            /// </summary>
            public void setOwnerDelegateAlwaysMovable(List<int> enabledLayers, List<int> disabledLayers)
            {
                //有効化するレイヤー
                foreach(int layer in enabledLayers) Owner.OwnerDelegateAlwaysMovableFlag |= (uint)(1<<layer);
                

                // 無効レイヤー処理
                uint nextFlag = Owner.OwnerDelegateAlwaysMovableFlag;
                foreach(int layer in disabledLayers) nextFlag &= ~(uint)(1<<layer);
                NextMovableFlag = nextFlag;
                Owner.NextOwnerDelegateAlwaysMovableFlag = nextFlag;

                //まだOwnerTaskじゃなーい
                if(Owner.isOwnerTaskNext) return;


                //デリゲート終了
                foreach(int index in disabledLayers) {
                    // Each disabled layer's owner delegate is finished for that layer alone.
                    Owner.OwnerTask.Delegate.finish(i => { return i == index; });
                }

                //無効化するレイヤーを空モーションにする
                foreach(int layer in disabledLayers) {
                    TreeLayer treeLayer = Owner.Motion.getLayerApp(layer);
                    // Disabled layers are set to the empty motion unless they already play it.
                    if(treeLayer != null && treeLayer.MotionID != Motion.EmptyMotionID) {
                        Owner.Motion.changeMotionAppToEmpty(layer, MotionManager.DefaultInterpFrame);
                    }
                }

                //これまでのfsm設定を受け付ける
                if(Owner.isExecuteFsmOnOwnerRestart) {
                    // Enabled layers get FSM execution back only when isExecuteFsmOnOwnerRestart
                    // is on; this needs MotionFsm to exist.
                    foreach(int layer in enabledLayers) Owner.MotionFsm.setExecute((uint)layer, true);
                }

                //OwnerTaskの有効化するレイヤーのデリゲートを起動
                foreach(int index in enabledLayers) {
                    // The owner delegate restarts once for each enabled layer, with a predicate
                    // built on that single index.
                    Owner.OwnerTask.Delegate.restart(Owner.Motion, Owner.TagManager, i => { return i != index; });
                }
                
                // 外部タスク中のオーナーデリゲート終了・開始イベント
                if(Owner.OwnerDelegateFinishedDuringExternalTask != null)  foreach(int n in disabledLayers) Owner.OwnerDelegateFinishedDuringExternalTask(n);
                if(Owner.OwnerDelegateStartedDuringExternalTask != null) foreach(int n in enabledLayers) Owner.OwnerDelegateStartedDuringExternalTask(n);
                
                // Tags restart on every changed layer, and the FSM layers of disabled layers
                // restart immediately at Layer type.
                foreach(int layer in disabledLayers) Owner.TagManager.restart(Owner.Motion.Layer[layer]);
                foreach(int layer in enabledLayers) Owner.TagManager.restart(Owner.Motion.Layer[layer]);
                foreach(int layer in disabledLayers) Owner.MotionFsm.restartImmediate((uint)layer, RestartType.Layer);
            }

            /// <summary>
            /// Set once by setOwner from doAwake; the helper has no other link to the manager.
            /// </summary>
            MotionManager Owner;
            uint NextMovableFlag;
        }
    }
}
