/*
 * Drives an Em2000 character's face between NPC and enemy mode by writing one material float (1
 * for NPC, 0 for enemy) to a tree of MaterialIndexGetter components and choosing the face shown by
 * the face controller. switchMode starts a timed blend that update advances while in NormalMove.
 * lateUpdate reads sequence track objects, which can set the rate directly or run a full-control
 * pass through the ProcessType states. update writes the current rate every frame, so a rate set
 * in lateUpdate reaches the material on the next update.
 */
using System;

using via;
using via.attribute;

namespace app.Em2000
{
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em2000/")]
    public class Em2000FaceModeController : DoomsBehavior
    {
        /// <summary>
        /// State machine for update. FullControllStart shows the blend face for one update and then
        /// moves to FullControllMove, where only sequence values change the rate. FullControllEnd
        /// restores the face and rate for IsNpc and then returns to NormalMove.
        /// </summary>
        private enum ProcessType : int
        {
            NormalMove,
            FullControllStart,
            FullControllMove,
            FullControllEnd
        }

        private Em2000FaceController FaceController;
        private IEm2000Status Status;
        private MaterialIndexGetter MaterialIndexGetter;
        private SequenceController SequenceController;

        /// <summary>
        /// Current value for the material variable, where 0 means enemy and 1 means NPC; values in
        /// between are partway through a blend.
        /// </summary>
        private float MaterialBlendRate;
        private bool IsNpc;
        private ProcessType Process;

        [MultilineTextBox]
        [DataMember]
        [ReadOnly(true)]
        private string ComponentComment = 
        "IEm2000Statusがプレハブに入っていなければ強制的に通常(NPC)顔になります。";

        [DataMember]
        private string TargetMaterialVariableName = "BlendIntensity";
        [DataMember]
        private float MaterialBlendSec = 1f;
        [DataMember]
        private DebugInput DebugSwitch = new DebugInput();

        /// <summary>
        /// Uses MaterialBlendSec, which defaults to 1 second, as the blend duration.
        /// </summary>
        public void switchMode(bool isNpc)
        {
            this.switchMode(isNpc, this.MaterialBlendSec);
        }

        /// <summary>
        /// Ignores requests that do not change the mode. Otherwise it starts a timed blend and
        /// shows the blend face until the timer finishes.
        /// </summary>
        public void switchMode(bool isNpc, float sec)
        {
            if(this.IsNpc == isNpc)
            {
                return;
            }

            this.IsNpc = isNpc;

            // Setting the timer is what makes NormalMove start lerping; IsNpc already holds the
            // new mode, so the lerp direction follows it.
            this.MaterialBlendTimer.set(sec, false, TinyTimer.Mode.Up);

            if(this.FaceController != null)
            {
                this.FaceController.switchFace(Em2000FaceController.FaceNo.Blend);
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
            
            // Any of these lookups may return null. FaceController is null-checked before each
            // use, but MaterialIndexGetter is passed on without a check.
            this.MaterialIndexGetter = this.GameObject.getComponent<MaterialIndexGetter>();
            this.FaceController = Util.getComponentInChildren<Em2000FaceController>(this.GameObject);
            this.SequenceController = this.GameObject.getComponent<SequenceController>();
            this.Status = Util.getCharacterStatus<IEm2000Status>(this.GameObject);

            // The timer stays clear here, so NormalMove blends only when switchMode requests it.
            MaterialBlendTimer.clear();
        }

        protected override void doStart()
        {
            base.doStart();

			if (this.Status != null)
			{
				// The status decides the starting mode, and doStart applies it at once with no
				// blend timer.
				this.IsNpc = this.Status.isNpcMode;
			}
			else
			{
				// Without IEm2000Status the face is forced to NPC, as ComponentComment states.
				this.IsNpc = true;
			}

            //!< マテリアル変数値をセットする
            MaterialBlendRate = this.getTargetBlendRate();
            this.setMaterialValueWithChildren(this.MaterialIndexGetter, TargetMaterialVariableName, MaterialBlendRate);

			//!< マスクモードをセットする
            if (this.FaceController != null)
            {
                this.FaceController.switchFace(this.IsNpc);
            }
        }

        public override void update()
        {
            switch(this.Process)
            {
                case ProcessType.FullControllStart:
                    if (this.FaceController != null)
                    {
                        this.FaceController.switchFace(Em2000FaceController.FaceNo.Blend);
                    }
                    // Start lasts one update; in Move, update only writes whatever rate the
                    // sequence supplied.
                    this.Process = ProcessType.FullControllMove;
                    break;
                case ProcessType.FullControllEnd:
                    // Replaces the last sequence value with the end value for the mode, for
                    // example 1 after a switch to NPC.
                    MaterialBlendRate = this.getTargetBlendRate();//念のため
                    if (this.FaceController != null)
                    {
                        this.FaceController.switchFace(this.IsNpc);
                    }
                    this.Process = ProcessType.NormalMove;
                    break;
                case ProcessType.NormalMove:
                    // With no timer set, the rate stays as it is, so a value set directly by a
                    // track persists.
                    if(this.MaterialBlendTimer.isSet == true)
                    {
                        // Once checkUpdate reports true, the timer is cleared and the rate snaps
                        // to the exact end value.
                        if(this.MaterialBlendTimer.checkUpdate() == true)
                        {
                            this.MaterialBlendTimer.clear();
                            MaterialBlendRate = this.getTargetBlendRate();//念のため
                            if (this.FaceController != null)
                            {
                                this.FaceController.switchFace(this.IsNpc);
                            }
                        }
                        else
                        {
                            if(this.IsNpc)
                            {
                                // Blends toward the new mode. Halfway through, the value is 0.5 in
                                // either direction.
                                MaterialBlendRate = via.math.lerp(0, 1, this.MaterialBlendTimer.timerRatio);
                            }
                            else
                            {
                                // Moving to enemy at ratio 0.25 gives 0.75.
                                MaterialBlendRate = via.math.lerp(1, 0, this.MaterialBlendTimer.timerRatio);
                            }
                        }
                    }
                    break;
            }

            // Written every frame, including values that the sequence track set in the previous
            // lateUpdate.
            this.setMaterialValueWithChildren(this.MaterialIndexGetter, TargetMaterialVariableName, this.MaterialBlendRate);
        }

        public override void lateUpdate()
        {
            // Sequence track values override the blend. A negative rate ends full control, and any
            // other value sets the rate directly.
            this.SequenceController.foreachTrackObj<app.SequenceTrackObject.Em2000Track>(0, this.Em2000Track, (obj) =>
            {
                // Track objects that are not set leave every value unchanged.
                if(obj.IsSet == false)
                {
                    return;
                }

                // Both flags can be true on one object; each call goes through
                // startFullControllMode's same-mode check in this order.
                if(obj.FaceChangeBlendToEnemy == true)
                {
                    this.startFullControllMode(false);//敵←NPCモード
                }
                if(obj.FaceChangeBlendToNpc == true)
                {
                    this.startFullControllMode(true);//NPC←敵モード
                }
                if(obj.FaceChangeBlendRate < 0)
                {
                    this.endFullControllMode();
                }
                else
                {
                    // This also applies outside full control, but while a NormalMove blend timer
                    // runs, update's lerp overwrites it before the write.
                    this.MaterialBlendRate = obj.FaceChangeBlendRate;
                }
            });
        }

        /// <summary>
        /// Track object instance passed to foreachTrackObj on each lateUpdate.
        /// </summary>
        private SequenceTrackObject.Em2000Track Em2000Track = new SequenceTrackObject.Em2000Track();
        /// <summary>
        /// isSet on this timer gates blending in NormalMove.
        /// </summary>
        private TinyTimer MaterialBlendTimer = new TinyTimer();

        /// <summary>
        /// Applies the value to this getter and recursively to every child getter. mig must not be
        /// null.
        /// </summary>
        protected void setMaterialValueWithChildren(MaterialIndexGetter mig, string variableName, float value)
        {
            this.setMaterialValue(mig, variableName, value);
            // Recurses through every level of child getters, so the whole subtree receives the
            // same value.
            foreach(var child_mig in mig.children)
            {
                this.setMaterialValueWithChildren(child_mig, variableName, value);
            }
        }

        protected void setMaterialValue(MaterialIndexGetter mig, string variableName, float value)
        {
            // Every entry whose VariableName matches is written, so duplicate entries are each
            // set.
            for(int i = 0; i < mig.TargetName.Count; ++i)
            {
                if(mig.TargetName[i].VariableName == variableName)
                {
                    var material_index = mig.getMaterialIndex(i);
                    var variable_index = mig.getVariableIndex(i);
                    // Entries whose material or variable index cannot be resolved are skipped.
                    if ((material_index != null) && (variable_index != null))
                    {
                        // The casts run only after both nullable indices have been checked.
                        mig.MeshRef.setMaterialFloat((UInt32)material_index, (UInt32)variable_index, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same-mode requests are ignored. Unlike switchMode, no timer is started, so the sequence
        /// supplies the rate until full control ends.
        /// </summary>
        private void startFullControllMode(bool isNpc)
        {
            if (this.IsNpc == isNpc)
            {
                return;
            }

            IsNpc = isNpc;

            this.Process = ProcessType.FullControllStart;
        }

        private void endFullControllMode()
        {
            // Full control ends only after it has started, so a stray negative rate does nothing
            // in NormalMove.
            if (this.Process == ProcessType.FullControllStart || this.Process == ProcessType.FullControllMove)
            {
                this.Process = ProcessType.FullControllEnd;
            }
        }

        /// <summary>
        /// Maps the mode to its end rate: enemy gives 0f, NPC gives 1f.
        /// </summary>
        private float getTargetBlendRate()
        {
            if(this.IsNpc == false)
            {
                return 0f;
            }
            return 1f;
        }
    }
}
