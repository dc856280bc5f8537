/*
 * Steers a full-body IK attack toward a joint on a target object, giving FBIKAttackController a
 * new target position each late update while its Ratio is above zero. setup must succeed first: it
 * caches the controller's Motion and FBIKAttackController components, the target joint named by
 * the IK parameter, and the delay frame count. setupAttackData then copies guide, limit and
 * rotation settings from motion append data onto the attack controller. The target's height is
 * delayed through a queue, and a target more than 90 degrees off the character's forward axis is
 * replaced using MathEx.reflectionVec.
 */
using via;
using via.motion;
using app.Em8000;
using System.Collections.Generic;

namespace app.Em3000.IK
{
    public class
        ProcessFullbody
    {
        internal bool
            IsSuccessSetup
        {
            get { return MyIsSuccessSetup; }

            private set { MyIsSuccessSetup = value; }
        }

        internal void
            lateUpdate()
        {
            // Until a setup call succeeds, nothing is written to the attack controller.
            if (!IsSuccessSetup)
                return;

            // The queue only advances in frames where Ratio is positive, so a nonzero delay counts
            // active frames rather than elapsed ones.
            if (0.0f < MyFBIKAttackController.Ratio)
                MyFBIKAttackController.TargetPosition = getTargetPosition();
        }

        internal bool
            setup(Em8000FBIKController ikController, GameObject targetObject)
        {
            // Cleared first so that a failed repeat of setup also stops lateUpdate and
            // setupAttackData from using stale references.
            IsSuccessSetup
                = false;

            if (null == ikController)
                return false;

            MyController
                = ikController;

            MyParameter
                = MyController.FullbodyIKParameter;

            if (null == MyParameter)
                return false;

            if (null == targetObject)
                return false;

            MyTargetJoint
                = targetObject.Transform.getJointByName(MyParameter.TargetJointName);

            if (null == MyTargetJoint)
                return false;

            // Motion and FBIKAttackController are both taken from the controller's own GameObject,
            // not from the target.
            MyMotion
                = MyController.GameObject.getComponent<Motion>();

            if (null == MyMotion)
                return false;

            MyFBIKAttackController
                = MyController.GameObject.getComponent<FBIKAttackController>();

            if (null == MyFBIKAttackController)
                return false;

            // The delay is read here and again in setupAttackData, so a changed attack parameter
            // takes effect at the next attack setup.
            MyDelayFrame
                = MyController
                    .Think
                    .Em8000BattleDirective
                    .BattleScissors
                    .AttackParameter
                    .FBIKDelayFrame;

            // Queued heights belong to the previous target, so they are dropped.
            MyTargetPositionQueue.Clear();

            IsSuccessSetup
                = true;

            return true;
        }

        internal bool
            setupAttackData(uint? delayFrame = null)
        {
            if (!IsSuccessSetup)
                return false;

            // Fills MyFBIKAttackData in place; the same object is reused across attacks and also
            // supplies GuidePlanePos to getPositonAdjustZ.
            if (MotionExtension.getHighestWeightMotionNodeAppendDataByID(MyMotion,
                                                                         0,
                                                                         1U,
                                                                         MyFBIKAttackData))
            {
                MyFBIKAttackController.AttackMode
                    = MyFBIKAttackData.AttackMode;

                MyFBIKAttackController.GuideLinePos0
                    = MyFBIKAttackData.GuideLinePos0;

                MyFBIKAttackController.GuideLinePos1
                    = MyFBIKAttackData.GuideLinePos1;

                MyFBIKAttackController.GuideMode
                    = MyFBIKAttackData.GuideMode;

                MyFBIKAttackController.GuidePlaneNrm
                    = MyFBIKAttackData.GuidePlaneNrm;

                MyFBIKAttackController.GuidePlanePos
                    = MyFBIKAttackData.GuidePlanePos;

                MyFBIKAttackController.HandMode
                    = MyFBIKAttackData.HandMode;

                MyFBIKAttackController.IsBothHand
                    = MyFBIKAttackData.IsBothHand;

                MyFBIKAttackController.LimitLineDegXMax
                    = MyFBIKAttackData.LimitLineDegXMax;

                MyFBIKAttackController.LimitLineDegXMin
                    = MyFBIKAttackData.LimitLineDegXMin;

                MyFBIKAttackController.LimitLineDegYMax
                    = MyFBIKAttackData.LimitLineDegYMax;

                MyFBIKAttackController.LimitLineDegYMin
                    = MyFBIKAttackData.LimitLineDegYMin;

                MyFBIKAttackController.LimitPlaneDegMax
                    = MyFBIKAttackData.LimitPlaneDegMax;

                MyFBIKAttackController.LimitPlaneDegMin
                    = MyFBIKAttackData.LimitPlaneDegMin;

                MyFBIKAttackController.RotateAxis
                    = MyFBIKAttackData.RotateAxis;

                MyFBIKAttackController.RotateDeg
                    = MyFBIKAttackData.RotateDeg;

                MyFBIKAttackController.RotatePos
                    = MyFBIKAttackData.RotatePos;

                MyDelayFrame
                    = MyController
                        .Think
                        .Em8000BattleDirective
                        .BattleScissors
                        .AttackParameter
                        .FBIKDelayFrame;

                // With IsKeepDelayFrame set, heights queued during the previous attack carry over,
                // so the new attack keeps its current lag instead of starting again from the
                // latest position.
                if (!MyController.ActionController.Em8000ActionStatus.IsKeepDelayFrame)
                    MyTargetPositionQueue.Clear();

                return true;
            }

            // When no append data is found, the queue is cleared but the attack controller keeps
            // its previous settings.
            MyTargetPositionQueue.Clear();
            return false;
        }

        internal void
            forceResetQueue()
        {
            MyTargetPositionQueue.Clear();
        }
        #region private methods

        private vec3
            getTargetPosition()
        {
            // A zero delay uses the joint's current position directly and never touches the queue.
            if (0 == MyDelayFrame)
                return getPositonAdjustZ(MyTargetJoint.Position);
            
            else
            {
                // Every call pushes the current position, but only the oldest entry's y is used; x
                // and z always come from the joint's current position.
                MyTargetPositionQueue.Enqueue(MyTargetJoint.Position);

                // Example with MyDelayFrame 3: the first two calls peek the first sample's y; from
                // the third call on, each call dequeues after enqueuing, so the queue stays at two
                // entries and call n uses the y from call n-2.
                if (MyTargetPositionQueue.Count >= MyDelayFrame)
                {
                    vec3 pos
                        = MyTargetJoint.Position;
                    pos.y
                        = MyTargetPositionQueue.Dequeue().y;

                    return getPositonAdjustZ(pos);
                }
                
                else
                {
                    vec3 pos
                        = MyTargetJoint.Position;
                    // Peek leaves the entry in place, so the queue grows until it reaches the
                    // delay count.
                    pos.y
                        = MyTargetPositionQueue.Peek().y;

                    return getPositonAdjustZ(pos);
                }
            }
        }

        // z軸が反対向いてたら対象の位置を調整するだけ
        // Y軸は地形とかで上下するから残す
        private vec3
            getPositonAdjustZ(vec3 pos)
        {
            // The matrix carries the character's position and rotation with unit scale, taking
            // GuidePlanePos from character space into world space.
            mat4
                m
                    = MathEx.makeMatrixTRS(MyController.GameObject.Transform.Position,
                                           MyController.GameObject.Transform.Rotation,
                                           vec3.One);

            vec3
                local
                    = MathEx.multiply(m, MyFBIKAttackData.GuidePlanePos);

            vec3
                diff
                    = pos - local;

            vec3
                vZ
                    = diff;

            // Height is removed so the angle test measures only the horizontal direction to the
            // target.
            vZ.y
                = 0.0f;

            // Angle from the character's forward axis to the flattened offset, measured around its
            // up axis and converted to degrees.
            float degZ
                = math.rad2deg(MathEx.angle(
                                MyController.GameObject.Transform.AxisZ,
                                vZ, MyController.GameObject.Transform.AxisY));

            // Beyond 90 degrees either way the target lies behind the guide point; the full
            // offset, y included, goes through MathEx.reflectionVec with the forward axis and is
            // added back to that point. Within 90 degrees the position is returned unchanged.
            if (math.abs(degZ) > 90.0f)
            {
                vec3 ref_diff
                    = MathEx.reflectionVec(diff, MyController.GameObject.Transform.AxisZ);
                return local + ref_diff;
            }
            
            else
                return pos;
        }

        #endregion

        #region private parameters

        private Em8000FBIKController
            MyController;

        private Em8000FullbodyIKParameter
            MyParameter;

        private Joint
            MyTargetJoint;

        private bool
            MyIsSuccessSetup;

        private Motion
            MyMotion;

        private FBIKAttackController
            MyFBIKAttackController;

        private vec3
            MyTargetPosition
                = vec3.Zero;

        private uint
            MyDelayFrame;

        private FBIKAttackData
            MyFBIKAttackData
                = new FBIKAttackData();

        private Queue<vec3>
            MyTargetPositionQueue
                = new Queue<vec3>();

        #endregion
    }
}
