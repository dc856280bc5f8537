/*
 * Answers state questions about this enemy for other components. Most flags forward to the action
 * controller or think component fetched in doAwake, so none of those may be read before doAwake
 * runs. Several others read the highest-weight Em3600Track from the sequence controller, and a few
 * are plain stored flags. The grapple-hit and grapple-aim-fail flags are writable and store
 * straight into the action controller.
 */
namespace app
{
    using via.attribute;

    [MenuCategory("Behavior/Enemy/Em3600/")]
    public class Em3600Status : EnemyStatus, IEm3600Status, IEnemyStatus, ICharacterStatus
    {
        private Em3600Think MyThink;
        private Em3600ActionController MyAction;
        private SequenceTrackObject.Em3600Track MySequenceTrack = new SequenceTrackObject.Em3600Track();

        protected override void doAwake()
        {
            base.doAwake();
            this.MyAction = base.GameObject.getComponent<Em3600ActionController>();
            this.MyThink = base.GameObject.getComponent<Em3600Think>();
        }

        public override bool isSpoutRisotto =>  false; 

        /// <summary>
        /// Feeds the base class's idle check from the action controller's idle state.
        /// </summary>
        protected override bool IsIdleFromDerived =>  this.MyAction.IsIdle; 

        public override bool IsMove =>  this.MyAction.IsMove; 

        public bool IsTwoLegMove =>  this.MyAction.IsTwoLegMove; 

        public bool IsFourLegMove =>  this.MyAction.IsFourLegMove; 

        public bool IsStrafe =>  this.MyAction.IsStrafe; 

        /// <summary>
        /// Read from the think component's current up-down info, not from the action controller.
        /// </summary>
        public bool IsInClimbArea =>  this.MyThink.currentUpDownObjInfo.isInClimbArea; 

        public bool IsInDescendArea =>  this.MyThink.currentUpDownObjInfo.isInDescendArea; 

        public bool IsNearVerticalEdge =>  this.MyThink.currentVerticalEdgeNodes.isNearVerticalEdge; 

        /// <summary>
        /// Counts wall attacks as attacks, so IsAttack is true whenever IsWallAttack is.
        /// </summary>
        public override bool IsAttack =>  (this.MyAction.IsAttack || this.MyAction.IsWallAttack); 

        public bool IsGrappleAttack =>  this.MyAction.IsGrappleAttack; 

        public bool IsGrappleAttackHit
        {
            get => 
                this.MyAction.IsGrappleAttackHit;
            set => 
                this.MyAction.IsGrappleAttackHit = value;
        }

        public bool IsWallAttack =>  this.MyAction.IsWallAttack;

        public bool IsSneak =>  this.MyAction.IsSneak; 

        /// <summary>
        /// Plain stored flag, false until something sets it; IsForbidFall and IsMenace work the
        /// same way.
        /// </summary>
        public bool IsSneakAttackable { get; set; }

        /// <summary>
        /// Decided by the current action number alone; IsAppear and IsDeadAction compare the same
        /// number against 0x17 and 0x11.
        /// </summary>
        public bool IsHide =>  this.MyAction.myCommandActionController.currentActionNo == 0x16;

        public bool IsAppear =>  this.MyAction.myCommandActionController.currentActionNo == 0x17;

        public bool IsGrappleLerp
        {
            get
            {
                bool isGrappleLerp = false;
                // The sequence controller passes the highest-weight Em3600Track objects across all
                // layers to the callback. Only a set track writes the result, so it stays false
                // when none is set, and otherwise the last set track called decides.
                base._SequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers<SequenceTrackObject.Em3600Track>(this.MySequenceTrack, delegate (SequenceTrackObject.Em3600Track obj) {
                    if(obj.IsSet)
                    {
                        isGrappleLerp = obj.GrappleLerp;
                    }
                });
                return isGrappleLerp;
            }
        }

        public bool IsAdjustRevived
        {
            get
            {
                bool isAdjustRevived = false;
                // Same track lookup as IsGrappleLerp; IsWallStickEnable, IsCommonLerp and
                // IsMoveMotionSpeedChange reuse it for their own fields.
                base._SequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers<SequenceTrackObject.Em3600Track>(this.MySequenceTrack, delegate (SequenceTrackObject.Em3600Track obj) {
                    if(obj.IsSet)
                    {
                        isAdjustRevived = obj.AdjustRevived;
                    }
                });
                return isAdjustRevived;
            }
        }

        public bool IsWallStickEnable
        {
            get
            {
                bool isWallStickEnable = false;
                base._SequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers<SequenceTrackObject.Em3600Track>(this.MySequenceTrack, delegate (SequenceTrackObject.Em3600Track obj) {
                    if(obj.IsSet)
                    {
                        isWallStickEnable = obj.WallStickEnable;
                    }
                });
                return isWallStickEnable;
            }
        }

        public bool IsCommonLerp
        {
            get
            {
                bool isCommonLerp = false;
                base._SequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers<SequenceTrackObject.Em3600Track>(this.MySequenceTrack, delegate (SequenceTrackObject.Em3600Track obj) {
                    if(obj.IsSet)
                    {
                        isCommonLerp = obj.CommonLerp;
                    }
                });
                return isCommonLerp;
            }
        }

        public bool IsGroundStay
        {
            get
            {
                if(this.MyAction.movementController.IsFoundGround)
                {
                    // For unit axes, the dot of the body's up axis with world up is the cosine of
                    // its tilt. If WallCheckRate were 0.7, a body tilted 30° (0.87) would count as
                    // standing on ground, while one at 60° (0.5) would be treated as on a wall and
                    // return false.
                    float upDot = MathEx.clampedDot(base.GameObject.Transform.AxisY, via.vec3.AxisY);
                    return (upDot >= Em3600ActionController.WallCheckRate);
                }
                return false;
            }
        }

        public override bool IsDeadAction =>  this.MyAction.myCommandActionController.currentActionNo == 0x11;

        public bool IsFireSlip =>  this.MyAction.IsFireSlip;

        public bool IsLastMode
        {
            get
            {
                // Both the Angry and Last phases count as last mode; any other phase returns
                // false.
                Em3600Think.Phase phase = this.MyThink.currentPhase;
                return ((phase == Em3600Think.Phase.Angry) || (phase == Em3600Think.Phase.Last));
            }
        }

        public bool IsCanSideStep =>  this.MyThink.currentSideStepActionInfo.IsCanSideStep; 

        public bool IsCanAttackInterval =>  this.MyThink.currentAttackIntervalInfo.IsCanAttackInterval; 

        public bool IsForbidFall { get; set; }

        public bool IsGrappleAimDamageFail
        {
            get => 
                this.MyAction.IsGrappleAimDamageFail;
            set => 
                this.MyAction.IsGrappleAimDamageFail = value;
        }

        /// <summary>
        /// Cancelable when any of the base cancel-to-action, cancel-to-attack or cancel-to-move
        /// flags is set.
        /// </summary>
        public override bool IsActionCancelable =>  ((base.IsCancelToAction || base.IsCancelToAttack) || base.IsCancelToMove); 

        public bool IsMenace { get; set; }

        public bool IsMoveMotionSpeedChange
        {
            get
            {
                bool isMoveMotionSpeedChange = false;
                base._SequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers<SequenceTrackObject.Em3600Track>(this.MySequenceTrack, delegate (SequenceTrackObject.Em3600Track obj) {
                    if(obj.IsSet)
                    {
                        isMoveMotionSpeedChange = obj.IsMoveMotionSpeedChange;
                    }
                });
                return isMoveMotionSpeedChange;
            }
        }
    }
}
