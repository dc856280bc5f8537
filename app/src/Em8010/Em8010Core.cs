/*
 * Runs a child object that follows a parent object's skeleton and relays orders into its own
 * motion FSM. Orders queued by requestAction (and by calcDamage) are drained one per frame in
 * updateOrder, which dequeues an order only once tryOrder accepts it, so Open and Close wait until
 * a loop state is entered. Motion tag handlers record the running state in State and apply
 * activation, visibility and override requests from the sequence track while tagged states run.
 * Every late update the parent's hit-controller skip id is synced to activation, and while visible
 * the parent's joint pose is copied onto this skeleton. The queue, activation and visibility are
 * shared across these paths and guarded by one lock object.
 */
using System.Collections.Generic;
using app;
using app.Collision;
using app.Em3000;
using app.Em8000;
using app.Em8000.Effect;
using app.Em8000.Lost;
using app.Em8000.Override;
using app.SequenceTrackObject;
using via;
using via.attribute;
using via.fsm;
using via.motion;
using via.render;

namespace app.Em8010
{
    [UpdateOrder( 0 )]
    public class Em8010Core : DoomsUpdater
    {
        /// <summary>
        /// Orders accepted by requestAction; tryOrder gives each value its own handling.
        /// </summary>
        public enum Order
        {
            Start,
            Open,
            Close,
            DeactivateWithDead,
            Damage,
            CuttingFinal
        }

        /// <summary>
        /// Pairs a joint on the parent's skeleton (source) with this object's joint of the same
        /// name (target), read by copyParenteJoint every late update.
        /// </summary>
        private class JointCopyCouple
        {
            private Joint JointCopyBase;
            private Joint JointCopyTarget;

            public Joint jointCopyBase
            {
                get
                {
                    return this.JointCopyBase;
                }
            }

            public Joint jointCopyTarget
            {
                get
                {
                    return this.JointCopyTarget;
                }
            }

            public JointCopyCouple( Joint copyBase , Joint copyTarget )
            {
                this.JointCopyBase = copyBase;
                this.JointCopyTarget = copyTarget;
            }
        }

        /// <summary>
        /// Mirrors the tag of the motion state last entered, set in processEnter. The field starts
        /// at None, so IsChangeAble is false until a loop state is entered.
        /// </summary>
        private enum MotionFSMState
        {
            None,
            Init,
            CloseLoop,
            Open,
            OpenLoop,
            Close,
            Damage,
            CuttingFinal
        }

        /// <summary>
        /// Joints copied in local space; a name missing on either skeleton is logged and left out
        /// when couples are built in doStart.
        /// </summary>
        private static readonly List<string> NameJointCopyList = new List<string>
        {
            "Waist" ,
            "Stomach" ,
            "Chest" ,
            "R_Shoulder" ,
            "L_Shoulder" ,
            "R_UpperArm" ,
            "L_UpperArm" ,
            "Neck" ,
            "Head"
        };

        /// <summary>
        /// Root joint, copied with Position and Rotation rather than local values, so the local
        /// copies below follow the parent's placement.
        /// </summary>
        private const string NameJointCopyRoot = "Hip";
        /// <summary>
        /// Only the initial capacity handed to the Queue; Enqueue still accepts orders beyond it.
        /// </summary>
        private const int QueueLimit = 8;
        /// <summary>
        /// Skip id added to the parent's hit controller while inactive and removed while active.
        /// </summary>
        private const int SkipIDCore = 0;
        private ObjectEffectManager ObjectEffectManager;
        private Mesh Mesh;
        private Motion MyMotion;
        private MotionManager MyMotionManager;
        private SequenceController MySequenceController;
        private Em3000Think ParentThink;
        private Em3000ActionController ParentActionController;
        private Em8000LostController LostController;
        /// <summary>
        /// Seconds since activation or since the last hit that dealt damage; calcDamage compares it
        /// against InvincibleTime.
        /// </summary>
        private float InvincivleTimeCount;
        private JointCopyCouple CopyJointRootCouple;
        private List<JointCopyCouple> CopyJointCoupleList;
        private MotionFSMState State;
        public bool IsActive
        {
            get
            {
                return this.CurrentActivation;
            }
        }

        public Motion Motion
        {
            get
            {
                return this.MyMotion;
            }
        }

        /// <summary>
        /// Open and Close orders are rejected unless this is true, so they stay at the head of the
        /// queue until a loop state is entered.
        /// </summary>
        public bool IsChangeAble
        {
            get
            {
                return this.State == MotionFSMState.CloseLoop || this.State == MotionFSMState.OpenLoop;
            }
        }

        /// <summary>
        /// Guards the queue, activation and visibility. C# locks are reentrant, so nested calls
        /// such as calcDamage into requestAction or tryOrder into setActive do not block
        /// themselves.
        /// </summary>
        private object LockObj = new object();
        private bool CurrentActivation = true;
        private bool IsVisible = true;

        private Queue <Order> OrderQueue = new Queue<Order>(QueueLimit);
        private SequenceTrackObject.Em8010Track Track = new SequenceTrackObject.Em8010Track();
        /// <summary>
        /// Set by the Start order and cleared by DeactivateWithDead; while false, processRun
        /// ignores the track's activation and visibility, so a deactivated object stays hidden.
        /// </summary>
        private bool IsApplySequenceParameter;

        protected override void doAwake()
        {
            base.doAwake();
            this.ObjectEffectManager = this.GameObject.getComponent<ObjectEffectManager>();
            this.Mesh = this.GameObject.getComponent<Mesh>();
            this.MyMotion = this.GameObject.getComponent<Motion>();
            this.MyMotionManager = this.GameObject.getComponent<MotionManager>();
            this.MySequenceController = this.GameObject.getComponent<SequenceController>();
        }

        protected override void doStart()
        {
            base.doStart();
            // If the parent has no GameObject, the method returns before the parent components are
            // resolved, the motion handlers are registered or the collider is touched.
            GameObject objParent = this.GameObject.Transform.Parent.GameObject;
            if( objParent == null ) { return; }
            this.ParentThink = objParent.getComponent<Em3000Think>();
            this.ParentActionController = objParent.getComponent<Em3000ActionController>();
            this.LostController = objParent.getComponent<Em8000LostController>();
            via.Joint jointParentRoot = objParent.Transform.getJointByName( Em8010Core.NameJointCopyRoot );
            via.Joint jointOwnRoot = this.GameObject.Transform.getJointByName( Em8010Core.NameJointCopyRoot );
            // Couples are built only when both Hip joints exist. The list is kept null if no named
            // pair was found, which makes copyParenteJoint do nothing.
            if( jointParentRoot != null && jointOwnRoot != null )
            {
                this.CopyJointRootCouple = new JointCopyCouple( jointParentRoot , jointOwnRoot );
                List<JointCopyCouple> couples = new List<JointCopyCouple>();
                Em8010Core.NameJointCopyList.ForEach( delegate( string jointName )
                {
                    via.Joint jointParent = objParent.Transform.getJointByName( jointName );
                    via.Joint jointOwn = this.GameObject.Transform.getJointByName( jointName );
                    if( jointParent == null || jointOwn == null ) { via.debug.errorLine( "[" + jointName + "]parentJoint == null || ownJoint == null" ); return; }
                    couples.Add( new JointCopyCouple( jointParent , jointOwn ) );
                } );
                if( couples.Count > 0 ) { this.CopyJointCoupleList = couples; }
            }
            if( this.MyMotionManager != null )
            {
                this.MyMotionManager.addOwnerDelegates( this.registerProcess );
                // On every task start, calls setExecute(0U, true) on the started task's motion
                // FSM.
                this.MyMotionManager.addOwnerTaskStarted( delegate( MotionManager.TaskChangeArg arg )
                {
                    arg.MotionFsm.setExecute( 0U , true );
                } );
            }
            // Starts with the skip id added; the first late update then syncs it to IsActive.
            this.setActivationCollider( false );
        }

        protected override void doStartNext()
        {
            base.doStartNext();
            // The Start order is queued here and runs on the first update, hiding and deactivating
            // the object.
            this.requestAction( Order.Start );
        }

        protected override void doUpdate()
        {
            base.doUpdate();
            // Accumulates every frame whatever the activation state.
            this.InvincivleTimeCount += Application.ElapsedSecond;
            // At most one order is processed per frame.
            if( this.OrderQueue.Count > 0 ) { this.updateOrder(); }
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            // The collider follows activation every late update, even while hidden.
            this.setActivationCollider( this.IsActive );
            if( !this.IsVisible ) { return; }
            this.copyParenteJoint();
        }

        /// <summary>
        /// Orders are not deduplicated, so each repeated Damage order takes its own frame to drain.
        /// </summary>
        public void requestAction( Order order )
        {
            lock( this.LockObj )
            {
                this.OrderQueue.Enqueue( order );
            }
        }

        /// <summary>
        /// Returns the damage to apply. With no battle directive, damage passes unchanged with no
        /// effect or order; inactive returns 0. Otherwise the effect plays and Damage is queued on
        /// every hit, but damage counts only after InvincibleTime: with 0.5, a hit 0.2s after the
        /// last reset returns 0, and one at 0.6s returns full damage and resets the counter to 0.
        /// </summary>
        public float calcDamage( HitController.DamageInfo info )
        {
            lock( this.LockObj )
            {
                if( this.ParentThink.Em8000BattleDirective == null ) { return info.Damage; }
                if( !this.IsActive ) { return 0.0f; }
                this.callEffect( info );
                this.requestAction( Order.Damage );
                if( this.InvincivleTimeCount < this.ParentThink.Em8000BattleDirective.Core.InvincibleTime ) { return 0.0f; }
                this.InvincivleTimeCount = 0.0f;
                return info.Damage;
            }
        }

        private void setActive( bool isActive )
        {
            lock( this.LockObj )
            {
                // Returning on no change keeps an already active object from resetting its
                // invincibility counter.
                if( isActive == this.CurrentActivation ) { return; }
                this.CurrentActivation = isActive;
                if( isActive == true ) { this.InvincivleTimeCount = 0.0f; }
            }
        }

        private void setVisible( bool isVisible )
        {
            lock( this.LockObj )
            {
                // The flag set here also stops joint copying in doLateUpdate.
                this.ObjectEffectManager.Enabled = isVisible;
                this.Mesh.Enabled = isVisible;
                this.IsVisible = isVisible;
            }
        }

        private void callEffect( HitController.DamageInfo info )
        {
            // When MathEx.isFrontDeg passes for the damaged joint and hit direction with 180
            // degrees, the Core_Damage_Back effect is requested; otherwise Core_Damage_Front.
            if( MathEx.isFrontDeg( info.DamageJointA , info.Direction , 180.0f ) )
            {
                this.ObjectEffectManager.requestEffect( Em8000EffectID.getEffectID( Em8000EffectID.Tag.Core_Damage_Back ) );
                return;
            }
            this.ObjectEffectManager.requestEffect( Em8000EffectID.getEffectID( Em8000EffectID.Tag.Core_Damage_Front ) );
        }

        private void copyParenteJoint()
        {
            if( this.CopyJointRootCouple == null || this.CopyJointCoupleList == null ) { return; }
            // The root is copied first so the local copies of the other joints sit on the matched
            // root.
            this.CopyJointRootCouple.jointCopyTarget.Position = this.CopyJointRootCouple.jointCopyBase.Position;
            this.CopyJointRootCouple.jointCopyTarget.Rotation = this.CopyJointRootCouple.jointCopyBase.Rotation;
            this.CopyJointCoupleList.ForEach( delegate( JointCopyCouple couple )
            {
                // Logged every frame a couple has a null joint; that couple is skipped and the
                // rest still copy.
                if( couple.jointCopyBase == null || couple.jointCopyTarget == null ) { via.debug.errorLine( "[" + this.GetType() + "]couple.jointCopyBase == null || couple.jointCopyTarget == null" ); return; }
                couple.jointCopyTarget.LocalPosition = couple.jointCopyBase.LocalPosition;
                couple.jointCopyTarget.LocalRotation = couple.jointCopyBase.LocalRotation;
            } );
        }

        /// <summary>
        /// Peek and dequeue only on success keeps order: a rejected head blocks later orders. With
        /// [Open, Damage] queued while State is Open, Open fails each frame and Damage waits until
        /// a loop state lets Open pass.
        /// </summary>
        private void updateOrder()
        {
            Order peepOrder;
            lock( this.LockObj )
            {
                if( this.OrderQueue.Count == 0 ) { return; }
                peepOrder = this.OrderQueue.Peek();
                if( this.tryOrder( peepOrder ) == true ) { this.OrderQueue.Dequeue(); }
            }
        }

        /// <summary>
        /// Returns true when the order is consumed and may be dequeued.
        /// </summary>
        private bool tryOrder( Order order )
        {
            lock( this.LockObj )
            {
                switch( order )
                {
                    case Order.Start:
                        {
                            // Hides and deactivates, then lets the sequence track drive activation
                            // and visibility again while the FSM is started through bStart.
                            this.setActive( false );
                            this.setVisible( false );
                            this.IsApplySequenceParameter = true;
                            this.MyMotionManager.setBoolToMotionFsmVariable( Em8010MotionData.Hash.bStart , true );
                            return true;
                        }

                    case Order.Open:
                        {
                            if( this.IsChangeAble == false ) { return false; }
                            // bOpen and bClose are always written as a pair with opposite values.
                            this.MyMotionManager.setBoolToMotionFsmVariable( Em8010MotionData.Hash.bOpen , true );
                            this.MyMotionManager.setBoolToMotionFsmVariable( Em8010MotionData.Hash.bClose , false );
                            return true;
                        }
                    case Order.Close:
                        {
                            if( this.IsChangeAble == false ) { return false; }
                            this.MyMotionManager.setBoolToMotionFsmVariable( Em8010MotionData.Hash.bOpen , false );
                            this.MyMotionManager.setBoolToMotionFsmVariable( Em8010MotionData.Hash.bClose , true );
                            return true;
                        }

                    // Unlike Start, this also stops the sequence track from turning the object
                    // back on.
                    case Order.DeactivateWithDead:
                        {
                            this.setActive( false );
                            this.setVisible( false );
                            this.IsApplySequenceParameter = false;
                            return true;
                        }

                    case Order.Damage:
                        {
                            // bDamage is true only in OpenLoop; in any other state false is
                            // written, clearing an earlier true. Damage is always consumed.
                            if( this.State == MotionFSMState.OpenLoop ) { this.MyMotionManager.setBoolToMotionFsmVariable( Em8010MotionData.Hash.bDamage , true ); }
                            else { this.MyMotionManager.setBoolToMotionFsmVariable( Em8010MotionData.Hash.bDamage , false ); }
                            return true;
                        }

                    case Order.CuttingFinal:
                        {
                            // Forces the FSM state by name rather than through a variable; the
                            // order is consumed even when no MotionFsm component is found.
                            MotionFsm motionFsm = this.GameObject.getComponent<MotionFsm>();
                            if( motionFsm != null ) { motionFsm.setCurrentState( "CuttingFinal" ); }
                            return true;
                        }
                }
                // Reached only for values outside the enum; the order is rejected.
                via.debug.errorLine( "[" + this.GetType().ToString() + "]wrong order input !!" );
                return false;
            }
        }

        /// <summary>
        /// Returns without change when the parent has no hit controller.
        /// </summary>
        private void setActivationCollider( bool isActive )
        {
            if( this.ParentActionController.hitController == null ) { return; }
            if( isActive == true ) { this.ParentActionController.hitController.delRequestSkipId( Em8010Core.SkipIDCore ); return; }
            this.ParentActionController.hitController.addRequestSkipId( Em8010Core.SkipIDCore );
        }

        /// <summary>
        /// Registers the seven state tags with enter and run handlers on the motion manager.
        /// </summary>
        private void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
            param.Hashes.Add( Em8010MotionData.Tag.Init );
            param.Hashes.Add( Em8010MotionData.Tag.Open );
            param.Hashes.Add( Em8010MotionData.Tag.OpenLoop );
            param.Hashes.Add( Em8010MotionData.Tag.Close );
            param.Hashes.Add( Em8010MotionData.Tag.CloseLoop );
            param.Hashes.Add( Em8010MotionData.Tag.Damage );
            param.Hashes.Add( Em8010MotionData.Tag.CuttingFinal );
            param.Enter = this.processEnter;
            param.Run = this.processRun;
        }

        /// <summary>
        /// Runs on entering any registered tagged state and records which one it is.
        /// </summary>
        private void processEnter( MotionDelegate.HandlerArg arg )
        {
            this.State = this.getState( arg );
        }

        /// <summary>
        /// Runs while a registered tagged state runs, acting on the highest-weight Em8010Track
        /// handed back by the sequence controller; tracks not set are ignored.
        /// </summary>
        private void processRun( MotionDelegate.HandlerArg arg )
        {
            this.MySequenceController.doSomethingFromHighestWeightTrackObj<Em8010Track>( 0 , this.Track , delegate ( Em8010Track obj )
            {
                if( obj.IsSet == false ) { return; }
                lock( this.LockObj )
                {
                    if( this.IsApplySequenceParameter == false ) { return; }
                    // Values are compared first so setActive and setVisible run only on a change.
                    if( obj.IsActive != this.CurrentActivation ) { this.setActive( obj.IsActive ); }
                    if( obj.IsVisible != this.IsVisible ) { this.setVisible( obj.IsVisible ); }
                }
                // When both flags are set, CoreLoopStart wins and CoreLoopEnd is not sent.
                if( obj.IsCoreOverrideStart == true ) { this.ParentActionController.Em8000OverrideController.setOverrideAction( Em8000OverrideController.OverrideActionArg.CoreLoopStart ); return; }
                if( obj.IsCoreOverrideEnd == true ) { this.ParentActionController.Em8000OverrideController.setOverrideAction( Em8000OverrideController.OverrideActionArg.CoreLoopEnd ); }
            } );
        }

        /// <summary>
        /// Maps the tag hash to a state. An unknown tag is logged and gives None, which makes
        /// IsChangeAble false.
        /// </summary>
        private MotionFSMState getState( MotionDelegate.HandlerArg arg )
        {
            if( arg.TagHash == Em8010MotionData.Tag.Init ) { return MotionFSMState.Init; }
            if( arg.TagHash == Em8010MotionData.Tag.CloseLoop ) { return MotionFSMState.CloseLoop; }
            if( arg.TagHash == Em8010MotionData.Tag.Open ) { return MotionFSMState.Open; }
            if( arg.TagHash == Em8010MotionData.Tag.OpenLoop ) { return MotionFSMState.OpenLoop; }
            if( arg.TagHash == Em8010MotionData.Tag.Close ) { return MotionFSMState.Close; }
            if( arg.TagHash == Em8010MotionData.Tag.Damage ) { return MotionFSMState.Damage; }
            if( arg.TagHash == Em8010MotionData.Tag.CuttingFinal ) { return MotionFSMState.CuttingFinal; }
            via.debug.errorLine( "[" + this.GetType().ToString() + "]unknown state !!" );
            return MotionFSMState.None;
        }
    }
}
