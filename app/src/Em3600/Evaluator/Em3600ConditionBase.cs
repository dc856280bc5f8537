/*
 * Holds the condition nodes for the Em3600 AI evaluator. Each class overrides condition() to
 * return one boolean test, read from cached components, from the think's target and navigation
 * state, or from the object's transform. Em3600ConditionBase.setup caches the think (the evaluator
 * Context cast to Em3600Think), the action controller, the status and the navigation component, so
 * every condition that reads those fields depends on setup having run first. Parameterized
 * conditions store their thresholds, goals or targets from the constructor and compare against
 * them on every evaluation. The wall-up and wall-down checks also write a wall normal back into
 * the think when they pass.
 */
using app.Collision;
using app.Enemy.Evaluator;
using System;
using via;
using via.navigation;

namespace app.Em3600.Evaluator
{
    public abstract class Em3600ConditionBase : EnemyConditionBase
    {
        /// <summary>
        /// Per-instance caches that stay null until setup runs.
        /// </summary>
        protected Em3600Think MyThink;
        protected Em3600ActionController MyAction;
        protected IEm3600Status MyStatus;
        protected Navigation MyNavi;

        /// <summary>
        /// Must run before any condition(): fills the four cached references from the evaluator
        /// Context and its GameObject.
        /// </summary>
        public override void setup()
        {
            base.setup();
            // This is a direct cast, so a Context that is not an Em3600Think throws
            // InvalidCastException here rather than leaving MyThink null.
            MyThink = (Em3600Think)this.Context;
            MyAction = this.Context.GameObject.getComponent<Em3600ActionController>();
            // The status is fetched as Em3600Status but stored behind the IEm3600Status interface
            // that the conditions read.
            MyStatus = Util.getCharacterStatus<Em3600Status>(this.Context.GameObject);
            MyNavi = this.Context.GameObject.getComponent<Navigation>();
        }
    }
    //攻撃間隔判定：通常攻撃
    public class IsCheckNormalAttackInterval : Em3600ConditionBase
    {
        //条件
        protected override bool condition()
        {
            // Passes once the normal-attack interval timer on the think's current interval info
            // reports isOver; the grapple, ground and wall interval checks below do the same with
            // their own timers.
            return MyThink.currentAttackIntervalInfo.normalAttackIntervalTimer.isOver;
        }
    }

    //攻撃間隔判定：捕食
    public class IsCheckGrappleAttackInterval : Em3600ConditionBase
    {
        //条件
        protected override bool condition()
        {
            return MyThink.currentAttackIntervalInfo.grappleAttackIntervalTimer.isOver;
        }
    }

    //攻撃間隔判定：地上攻撃
    public class IsCheckGroundAttackInterval : Em3600ConditionBase
    {
        //条件
        protected override bool condition()
        {
            return MyThink.currentAttackIntervalInfo.groundAttackIntervalTimer.isOver;
        }
    }

    //攻撃間隔判定：壁捕食攻撃
    public class IsCheckWallAttackInterval : Em3600ConditionBase
    {
        //条件
        protected override bool condition()
        {
            return MyThink.currentAttackIntervalInfo.wallAttackIntervalTimer.isOver;
        }
    }

    /// <summary>
    /// Reports whether the goal given at construction is active; a null goal counts as inactive,
    /// whereas IsGoalSuccess treats a null goal as success.
    /// </summary>
    public class IsTargetGoalActive : Em3600ConditionBase
    {
        app.AI.Goal TargetGoal;

        public IsTargetGoalActive(app.AI.Goal targetGoal)
        {
            this.TargetGoal = targetGoal;
        }

        protected override bool condition()
        {
            if( TargetGoal == null )
            {
                return false;
            }

            return TargetGoal.isActive;
        }
    }

    //前方床接近
    public class IsFowardFloor : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsFowardFloor;
        }
    }

    //前方壁接近
    public class IsFowardWall : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsFowardWall;
        }
    }

    //左壁接近
    public class IsNearWallLeft : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsLeftWall;
        }
    }

    //右壁接近
    public class IsNearWallRight : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsRightWall;
        }
    }


    /// <summary>
    /// Matches when the think's currentMode equals the mode fixed at construction; ThinkTypeCheck
    /// does the same with currentThinkState.
    /// </summary>
    public class ModeCheck : Em3600ConditionBase
    {
        Em3600Think.Mode Mode;

        public ModeCheck( Em3600Think.Mode mode )
        {
            this.Mode = mode;
        }

        protected override bool condition()
        {
            return MyThink.currentMode == Mode;
        }
    }

    public class ThinkTypeCheck : Em3600ConditionBase
    {
        ThinkState Type;

        public ThinkTypeCheck(ThinkState type)
        {
            this.Type = type;
        }

        protected override bool condition()
        {
            return MyThink.currentThinkState == Type;
        }
    }

    public class IsHealthRate : Em3600ConditionBase
    {
        float Rate;

        public IsHealthRate(float rate)
        {
            this.Rate = rate;
        }

        protected override bool condition()
        {
            // Inclusive test: with Rate 0.3, a normalizedHealth of 0.3 or 0.25 passes and 0.31
            // fails. Health is read from the action controller's enemyDamageController, not from
            // the status.
            return MyAction.enemyDamageController.normalizedHealth <= Rate;
        }
    }


    //移動中
    public class IsMove : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsMove;
        }
    }

    //攻撃以外
    public class IsNotAttack : Em3600ConditionBase
    {
        protected override bool condition()
        {
            // True only when none of the three attack flags (normal, grapple, wall) is set; any
            // one of them makes this false.
            return !MyStatus.IsAttack && !MyStatus.IsGrappleAttack && !MyStatus.IsWallAttack;
        }
    }

    //捕食以外
    public class IsNotGrapple : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return !MyStatus.IsGrapple;
        }
    }

    //潜伏以外
    public class IsNotHide : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return !MyStatus.IsHide;
        }
    }

    //登場中以外
    public class IsNotAppear : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return !MyStatus.IsAppear;
        }
    }


    //投擲攻撃中以外
    public class IsNotThrow : Em3600ConditionBase
    {
        protected override bool condition()
        {
            // The action is treated as throwing only when both the action number and the action
            // type match the forward throw (GrappleAttack ThrowF).
            if( MyAction.myCommandActionController.currentActionNo == (int)app.Em3600.Action.ActionNo.GrappleAttack && MyAction.myCommandActionController.currentActionType == (int)app.Em3600.Action.GrappleAttack.Type.ThrowF )
            {
                return false;
            }

            // Every other action, including other GrappleAttack types, counts as not throwing.
            return true;
        }
    }

    public class IsGoalSuccess : Em3600ConditionBase
    {
        app.AI.Goal TargetGoal;

        public IsGoalSuccess(app.AI.Goal targetGoal)
        {
            this.TargetGoal = targetGoal;
        }

        protected override bool condition()
        {
            // A missing goal is treated as already successful, so this check passes when no goal
            // is given.
            if (TargetGoal == null)
            {
                return true;
            }

            return TargetGoal.isSuccess;
        }
    }

    public class InRangeXZ : Em3600ConditionBase
    {
        app.AI.AITarget Target;
        float Dist;

        public InRangeXZ( app.AI.AITarget target,float dist )
        {
            this.Target = target;
            this.Dist = dist;
        }

        protected override bool condition()
        {
            // Compares squared XZ distances so no square root is needed, and height difference is
            // ignored. Example: Dist 3 gives 9, so distSq 8 passes and exactly 9 fails.
            float distSq = MathEx.distanceXZSq(Target.getPosition(), this.Context.GameObject.Transform.Position);
            if (distSq < MathEx.sq(Dist))
            {
                return true;
            }
            return false;
        }
    }

    public class OutRangeXZ : Em3600ConditionBase
    {
        app.AI.AITarget Target;
        float Dist;

        public OutRangeXZ(app.AI.AITarget target, float dist)
        {
            this.Target = target;
            this.Dist = dist;
        }

        protected override bool condition()
        {
            float distSq = MathEx.distanceXZSq(Target.getPosition(), this.Context.GameObject.Transform.Position);
            // Strict greater-than: with Dist 3, a distSq of exactly 9 fails both here and in
            // InRangeXZ, so a target on the boundary is neither in range nor out of range.
            if (distSq > MathEx.sq(Dist))
            {
                return true;
            }
            return false;
        }
    }


    //ターゲットステータス基本クラス
    public abstract class IsTargetConditionBase : Em3600ConditionBase
    {
        /// <summary>
        /// Returns the think's cached targetStatus when it is set, otherwise looks up
        /// ICharacterStatus on the target object. Returns null when the think has no target, so
        /// callers must null-check the result.
        /// </summary>
        protected ICharacterStatus getTargetStatus()
        {
            if (MyThink.Target)
            {
                var status = MyThink.targetStatus;
                if( status == null )
                {
                    status = Util.getInterface<ICharacterStatus>(MyThink.Target);
                }
                return status;
            }
            return null;
        }
    }

    //ターゲットはしご検査
    public class IsTargetLadder : IsTargetConditionBase
    {
        protected override bool condition()
        {
            // The as-cast yields null for any status that is not a PlayerStatus, so this is false
            // for non-player targets as well as for no target.
            var status = getTargetStatus() as PlayerStatus;
            if (status != null && status.isOnLadder)
            {
                return true;
            }
            return false;
        }
    }

    //ターゲット直立検査
    public class IsTargetStand : IsTargetConditionBase
    {
        protected override bool condition()
        {
            var status = getTargetStatus();
            // Standing means none of crouch, supine or prone; a missing target status gives false.
            if (status != null && !status.isCrouch && !status.isSupine && !status.isProne)
            {
                return true;
            }
            return false;
        }
    }

    //ターゲットと同じ高さ検査
    public class IsTargetSameHeight : Em3600ConditionBase
    {
        app.AI.AITarget Target;
        float PermitDist;

        public IsTargetSameHeight( app.AI.AITarget target,float permitDist = 0.5f )
        {
            this.Target = target;
            this.PermitDist = permitDist;
        }

        protected override bool condition()
        {
            // Only the vertical gap counts: with the default 0.5, a target 0.4 above or below
            // passes and one exactly 0.5 away fails (strict).
            float height = via.math.abs(this.Context.GameObject.Transform.Position.y - Target.getPosition().y);

            if (height < PermitDist)
            {
                return true;
            }

            return false;
        }
    }



    /// <summary>
    /// This and the six direction checks after it compare the think's cached directionForMe against
    /// one DirectionType value each; they compute no direction themselves.
    /// </summary>
    public class IsNoMoveTarget : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyThink.directionForMe == EnemyThinkBase.DirectionType.NoMove;
        }
    }

    public class IsFowardToTarget : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyThink.directionForMe == EnemyThinkBase.DirectionType.ForwardTo;
        }
    }

    public class IsBackFromTarget : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyThink.directionForMe == EnemyThinkBase.DirectionType.BackFrom;
        }
    }

    public class IsRightToTarget : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyThink.directionForMe == EnemyThinkBase.DirectionType.RightTo;
        }
    }

    public class IsLeftToTarget : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyThink.directionForMe == EnemyThinkBase.DirectionType.LeftTo;
        }
    }

    public class IsRightFromTarget : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyThink.directionForMe == EnemyThinkBase.DirectionType.RightFrom;
        }
    }

    public class IsLeftFromTarget : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyThink.directionForMe == EnemyThinkBase.DirectionType.LeftFrom;
        }
    }


    /// <summary>
    /// Tests whether the target lies within a cone of Angle degrees centred on baseDir. Subclasses
    /// set baseDir from the current transform just before calling base.condition, so it reflects
    /// the pose at that call.
    /// </summary>
    public abstract class CheckAngleBase : Em3600ConditionBase
    {
        app.AI.AITarget Target;
        float Angle;
        protected vec3 baseDir;

        public CheckAngleBase(app.AI.AITarget target, float angle)
        {
            this.Target = target;
            this.Angle = angle;
        }

        protected override bool condition()
        {
            var ownTrans = this.Context.GameObject.Transform;
            vec3 targetPos = Target.getPosition();
            vec3 toTargetVec = targetPos - ownTrans.Position;

            // The angle between baseDir and the vector to the target is converted to degrees
            // before the comparison.
            float cosSita = MathEx.angle(baseDir, toTargetVec);
            cosSita = via.math.rad2deg(cosSita);

            // Angle is the full cone width, so half of it is the limit on each side. With the
            // default 180, checkAngle is 90, and the target passes when it is less than 90 degrees
            // off baseDir; exactly 90 fails.
            float checkAngle = Angle * 0.5f;
            if (checkAngle > cosSita)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// IsBack, IsFront, IsLeft and IsRight differ only in baseDir, which is -AxisZ, AxisZ, AxisX
    /// and -AxisX respectively.
    /// </summary>
    public class IsBack : CheckAngleBase
    {
        public IsBack(app.AI.AITarget target, float angle = 180) : base(target, angle)
        {
        }

        protected override bool condition()
        {
            baseDir = -this.Context.GameObject.Transform.AxisZ;

            return base.condition();
        }
    }

    public class IsFront : CheckAngleBase
    {
        public IsFront(app.AI.AITarget target, float angle = 180) : base(target, angle)
        {
        }

        protected override bool condition()
        {
            baseDir = this.Context.GameObject.Transform.AxisZ;

            return base.condition();
        }
    }

    public class IsLeft : CheckAngleBase
    {
        public IsLeft(app.AI.AITarget target, float angle = 180) : base(target, angle)
        {
        }

        protected override bool condition()
        {
            baseDir = this.Context.GameObject.Transform.AxisX;

            return base.condition();
        }
    }

    public class IsRight : CheckAngleBase
    {
        public IsRight(app.AI.AITarget target, float angle = 180) : base(target, angle)
        {
        }

        protected override bool condition()
        {
            baseDir = -this.Context.GameObject.Transform.AxisX;

            return base.condition();
        }
    }

    //ナビゲーション有効
    public class IsNavValid : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return Context.navigation.valid;
        }

        public IsNavValid ()
        {
        }
    }

    //ナビゲーション更新
    public class IsNavUpdate : Em3600ConditionBase
    {
        protected override bool condition()
        {
            // Passes only on the Update result of AINavigationHelper; any other result type fails.
            return Context.navigation.result == AI.AINavigationHelper.ResultType.Update;
        }

        public IsNavUpdate()
        {
        }
    }

    //ウォールアップ
    public class IsWallUp : Em3600ConditionBase
    {
        protected override bool condition()
        {
            // Requires valid navigation and the status flag for being near a vertical edge. Then
            // directionCheck runs first, and rayCheck, which writes the wall-up normal into the
            // think, runs only when directionCheck passes, because && short-circuits.
            if( Context.navigation.valid && MyStatus.IsNearVerticalEdge )
            {
                if (directionCheck() && rayCheck())
                {
                    return true;
                }
            }
            return false;
        }

        bool directionCheck()
        {
            if( MyThink.currentVerticalEdgeNodes != null )
            {
                var nextNode = MyThink.currentVerticalEdgeNodes.nextNode;
                vec3 toEdgeDir = MathEx.normalizeFast(nextNode.Pos - this.Context.GameObject.Transform.Position);
                // The next vertical-edge node must lie above the body (positive dot with AxisY)
                // and in front within 180 degrees.
                if ( MathEx.clampedDot(this.Context.GameObject.Transform.AxisY, toEdgeDir) > 0 && MathEx.isFrontDeg(this.Context.GameObject.Transform, nextNode.Pos, 180.0f))
                {
                    // The reversed node normal, adjusted against AxisY and renormalized, gives the
                    // heading into the wall. It must lie within about 78 degrees of the forward
                    // axis (a dot above 0.2 for unit vectors).
                    toEdgeDir = -nextNode.Normal;
                    toEdgeDir = MathEx.normalize(toEdgeDir - (toEdgeDir * this.Context.GameObject.Transform.AxisY));
                    float dot = MathEx.clampedDot(this.Context.GameObject.Transform.AxisZ, toEdgeDir);
                    if (dot > 0.2f)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        bool rayCheck()
        {
            if( MyThink.currentVerticalEdgeNodes != null )
            {
                var nextNode = MyThink.currentVerticalEdgeNodes.nextNode;

                var targetPos = MyThink.navigation.currentDestination;
                vec3 posVec = targetPos - this.Context.GameObject.Transform.Position;
                vec3 posVec_n = MathEx.normalizeFast(posVec);
                float length = 2.0f;

                // The segment starts at the node position shifted back by the full vector to the
                // navigation destination and runs 2 units toward it. Example: a destination 5
                // units along +Z gives a segment from nodePos - 5Z to nodePos - 3Z, which is then
                // tested against the node.
                vec3 position = nextNode.Pos - posVec;
                vec3 ray = position + (posVec_n * length);

                vec3 outHitPos = new vec3();
                if (nextNode.findIntersection(ref outHitPos, new LineSegment(position, ray)))
                {
                    // Side effect: a hit stores the node normal as the wall-up target normal on
                    // the think's wall info.
                    MyThink.currentMotherWallInfo.currentTargetWallUpNormal = nextNode.Normal;
                    return true;
                }
            }
            return false;
        }
    }

    //ウォールダウン
    public class IsWallDown : Em3600ConditionBase
    {
        public override void setup()
        {
            base.setup();
        }

        protected override bool condition()
        {
            if (Context.navigation.valid && MyStatus.IsNearVerticalEdge )
            {
                if( directionCheck() && rayCheck() )
                {
                    return true;
                }
            }

            return false;
        }

        bool directionCheck()
        {
            if( MyThink.currentVerticalEdgeNodes != null )
            {
                var nextNode = MyThink.currentVerticalEdgeNodes.nextNode;
                vec3 toEdgeDir = MathEx.normalizeFast(nextNode.Pos - this.Context.GameObject.Transform.Position);
                // Mirror of the wall-up test: the next node must lie below the body (negative dot
                // with AxisY) and in front within 180 degrees.
                if ( MathEx.clampedDot(this.Context.GameObject.Transform.AxisY, toEdgeDir) < 0 && MathEx.isFrontDeg( this.Context.GameObject.Transform,nextNode.Pos, 180.0f ))
                {
                    // Here the node normal itself, not its reverse, must point forward with any
                    // positive dot, meaning within 90 degrees of AxisZ.
                    toEdgeDir = nextNode.Normal;
                    float dot = MathEx.clampedDot(this.Context.GameObject.Transform.AxisZ, toEdgeDir);
                    if (dot > 0.0f)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        bool rayCheck()
        {
            if( MyThink.currentVerticalEdgeNodes != null )
            {
                var nextNode = MyThink.currentVerticalEdgeNodes.nextNode;

                var targetPos = MyThink.navigation.currentDestination;
                vec3 posVec = targetPos - this.Context.GameObject.Transform.Position;
                vec3 posVec_n = MathEx.normalizeFast(posVec);
                // Same segment construction as wall-up but 1.9 units long; a hit stores the normal
                // as the wall-down target normal instead.
                float length = 1.9f;

                vec3 position = nextNode.Pos - posVec;
                vec3 ray = position + (posVec_n * length);

                vec3 outHitPos = new vec3();
                if (nextNode.findIntersection(ref outHitPos, new LineSegment(position, ray)))
                {
                    MyThink.currentMotherWallInfo.currentTargetWallDownNormal = nextNode.Normal;
                    return true;
                }
            }
            return false;
        }
    }

    //接地
    public class IsGroundStay : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsGroundStay;
        }
    }

    //Y軸が垂直
    public class IsAxisYUp : Em3600ConditionBase
    {
        protected override bool condition()
        {
            // Dot of the body's up axis with world up; passes at WallCheckRate or above.
            float dot = MathEx.clampedDot(this.Context.GameObject.Transform.AxisY, vec3.AxisY);
            if (dot >= Em3600ActionController.WallCheckRate)
            {
                return true;
            }

            return false;
        }
    }

    //Y軸が水平
    public class IsWallStay : Em3600ConditionBase
    {
        protected override bool condition()
        {
            float dot = MathEx.clampedDot(this.Context.GameObject.Transform.AxisY, vec3.AxisY);
            // Passes while the up axis is within WallCheckRate of horizontal on either side. When
            // WallCheckRate is non-negative, a dot exactly equal to it satisfies both this check
            // and IsAxisYUp.
            if (dot >= -Em3600ActionController.WallCheckRate && dot <= Em3600ActionController.WallCheckRate)
            {
                return true;
            }

            return false;
        }
    }

    //掴み攻撃ヒット
    public class IsGrappleAttackHit : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsGrappleAttackHit;
        }
    }

    //待機timer
    public class WaitTimer : Em3600ConditionBase
    {
        /// <summary>
        /// Each WaitTimer instance owns one TinyTimer, armed with sec in the constructor, so its
        /// countdown carries over between evaluations of that instance. IsReset is passed to
        /// checkUpdate on every call.
        /// </summary>
        TinyTimer Timer = new TinyTimer();
        bool IsReset;

        public WaitTimer(float sec, bool isReset = false)
        {
            this.Timer.set(sec);
            this.IsReset = isReset;
        }

        protected override bool condition()
        {
            if (Timer.checkUpdate(this.IsReset))
            {
                return true;
            }

            return false;
        }
    }

    //2足移動中
    public class IsTwoLegMode : Em3600ConditionBase
    {
        protected override bool condition()
        {
            // The MyThink truth test makes this false before setup has assigned the think; the two
            // leg-mode checks below do the same.
            return MyThink && MyThink.currentLegState == Em3600Think.LegState.TwoLeg;
        }
    }

    //4足移動中
    public class IsFourLegMode : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyThink && MyThink.currentLegState == Em3600Think.LegState.FourLeg;
        }
    }

    //4足逆方向移動中
    public class IsFourLegRevMode : Em3600ConditionBase
    {
        protected override bool condition()
        {
            return MyThink && MyThink.currentLegState == Em3600Think.LegState.FourLegRev;
        }
    }

    //ターゲットのタグ判定 Player
    public class hasTargetPlayer : Em3600ConditionBase
    {
        protected override bool condition()
        {
            // Requires a target whose Tag is exactly "Player"; having no target gives false.
            if (MyThink.Target && MyThink.Target.Tag == "Player")
            {
                return true;
            }

            return false;
        }
    }


    //ドロップ捕食可能
    public class IsDropGrappleEnable : Em3600ConditionBase
    {
        protected override bool condition()
        {
            // Delegates the whole decision to the think's grapple zone info, passing this object,
            // the target, the current leg state and the drop-grapple interval timer.
            return MyThink.currentMotherGrappleZoneInfo.IsDropGrappleEnable(this.Context.GameObject, MyThink.Target, MyThink.currentLegState, MyThink.currentAttackIntervalInfo.dropGrappleIntervalTimer);
        }
    }

    //レイキャスト
    public class IsRayCheckPlayer : Em3600ConditionBase
    {
        protected override bool condition()
        {
            CollisionSystem.HitResult hitPoint = new CollisionSystem.HitResult();
            // Passes only when the ray holder singleton exists and reports no hit for the Target
            // ray registered under this spawner's GUID. A missing holder or a hit both give false.
            if (SingletonBehavior<EnemyRayCastHolder>.Instance != null)
            {
                if (!SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.Target, MyAction.spawnerGUID, ref hitPoint))
                {
                    return true;
                }
            }

            return false;
        }
    }

}
