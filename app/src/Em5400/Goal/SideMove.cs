/*
 * Circles sideways around the target at a kept distance. Each step it steers along the owner's
 * local X axis, adds a forward or backward push when the XZ distance leaves the band Dist ±
 * RangeWidth/2, and smooths the result into CurrentVec. It also layers a random sine-wave up/down
 * input. The random ranges come from the current directive, so activateOwn must find one before
 * processOwn runs. The goal fails when the target is lost or the target ray-cast flag is false,
 * and never reports success itself.
 */
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Command;
using app.Collision;
using System;
using via;

namespace app.Em5400.Goal
{
    public class SideMove : Base
    {
        private CommandActionController CommandAction;
        private CommandRequester CommandRequester;
        private ActionCode ActionCode;
        public enum MoveDirect
        {
            Left,
            Right,
        };
        /// <summary>
        /// Preferred horizontal distance to the target.
        /// </summary>
        private float Dist = 1.0f;
        /// <summary>
        /// Width of the accepted distance band centred on Dist.
        /// </summary>
        private float RangeWidth = 1.0f;
        /// <summary>
        /// Smoothed steering vector. It starts at zero, so movement ramps up over the first steps.
        /// </summary>
        private via.vec3 CurrentVec;
        private float UpDownValue;
        /// <summary>
        /// Sine phase, advanced by SinCurveNum per second.
        /// </summary>
        private float SinCurveCnt;
        private float SinCurveNum;
        /// <summary>
        /// Random front-angle limit for checkTargetBack. It is re-rolled each time the owner enters
        /// the target's 10-degree front.
        /// </summary>
        private float DirectChangeAngle;
        private MoveDirect Direct;
        private TinyTimer UpDownMoveChangeTimer = new TinyTimer();
        private Em5400Directive.CommonParam CurrentParam;
        /// <summary>
        /// Latch so the angle is re-rolled once per entry into the front cone rather than on every
        /// step.
        /// </summary>
        private bool IsSetDirectChange;
        public float distRange { get { return Dist; } set { Dist = value; } }
        public float rangeWidth { get { return RangeWidth; } set { RangeWidth = value; } }
        public MoveDirect direct { get { return Direct; } set { Direct = value; } }

        protected override void doSetup()
        {
            base.doSetup();
            CommandAction = Context.GameObject.getComponent<CommandActionController>();
            CommandRequester = Context.GameObject.getComponent<CommandRequester>();
            ActionCode = new ActionCode(ActionType.Movement, Em5400.Movement.Type.NormalMove);
        }
        public override bool precondition() {
            return hasTarget();
        }
        protected override void activateOwn() {
            base.activateOwn();

            var directive = Context.CurrentDirective;
            // Without a directive the random parameter ranges cannot be read, so the goal fails
            // immediately.
            if (directive == null)
            {
                sendFailEvent();
                return;
            }

            CurrentParam = directive.MyCommonParam;

            // Both navigation systems are stopped so they do not compete with the direct stick
            // input below.
            Context.navigation.stop();
            Context.volumeSpaceNavigation.stop();
            setRandomTimer();
            setSinCurveNum();
            setDirectChangeAngle();

            // The starting side is picked at random.
            if (Util.getRandI(0,2) == 0)
            {
                Direct = MoveDirect.Left;
            }
            else
            {
                Direct = MoveDirect.Right;
            }
        }
        protected override bool processOwn()
        {
            // Checked first because updateMoveAngle dereferences the target.
            if (Context.Target == null)
            {
                sendFailEvent();
                return true;
            }
            if (!checkRayCastTarget())
            {
                sendFailEvent();
                return true;
            }

            updateMoveAngle();

            CommandAction.requestCommandActionStickTargetDir(ActionCode, 1, CurrentVec);
            CommandRequester.addRequestWithStickTargetDir(CommonID.MoveDirection, 1, CurrentVec);

            // updateMoveOffset samples the sine before advancing its phase, so this step uses the
            // phase from the previous step.
            updateMoveOffset();
            if(UpDownValue > 0)
            {
                CommandRequester.addRequestWithAnalogButton(Em5400CommandID.MoveUp, UpDownValue);
            }
            else if(UpDownValue < 0)
            {
                CommandRequester.addRequestWithAnalogButton(Em5400CommandID.MoveDown, via.math.abs(UpDownValue));
            }
            if (MyStatus.IsLookTarget)
            {
                if (Context.Target)
                {
                    CommandRequester.addRequestWithStickTargetPos(CommonID.BodyDirection, 1.0f, Context.Target.Transform.Position);
                }
            }
            return false;
        }
        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
        private void updateMoveAngle()
        {
            // A wall on the current side flips the direction. The front-angle check below can
            // still override this flip in the same step.
            if (checkMoveDirectWall())
            {
                if (Direct == MoveDirect.Left)
                {
                    Direct = MoveDirect.Right;
                }
                else
                {
                    Direct = MoveDirect.Left;
                }
            }

            var target = Context.Target;
            var myTrans = Context.GameObject.Transform.Position;
            // Outside the target's DirectChangeAngle front cone, the side is re-chosen from
            // isLeftDeg, overriding the wall flip.
            if (checkTargetBack(DirectChangeAngle))
            {
                if(MathEx.isLeftDeg(target.Transform, myTrans, 180.0f))
                {
                    Direct = MoveDirect.Left;
                }
                else
                {
                    Direct = MoveDirect.Right;
                }
            }

            if (MathEx.isFrontDeg(target.Transform, myTrans, 10.0f))
            {
                if (!IsSetDirectChange)
                {
                    IsSetDirectChange = true;
                    setDirectChangeAngle();
                }
            }
            else
            {
                IsSetDirectChange = false;
            }

            // Left moves along the owner's +X axis and Right along −X.
            var directVec = Context.GameObject.Transform.AxisX;
            if (Direct == MoveDirect.Right) directVec *= -1.0f;

            float dist = MathEx.distanceXZSq(Context.GameObject, Context.Target);
            // Squared band limits. With Dist 1 and RangeWidth 1, min is 0.25 and max is 2.25. So
            // XZ distances between 0.5 and 1.5 add no push; nearer backs off along −Z and farther
            // moves along +Z.
            float max = MathEx.sq(Dist + (RangeWidth * 0.5f));
            float min = MathEx.sq(Dist - (RangeWidth * 0.5f));

            var distVec = via.vec3.Zero;
            if (dist < min)
            {
                distVec = -Context.GameObject.Transform.AxisZ;
            }
            else if(dist > max)
            {
                distVec = Context.GameObject.Transform.AxisZ;
            }

            var checkVec = directVec + distVec;
            var currentVec = MathEx.normalize(checkVec);
            // CurrentVec closes 3 × frame time of the gap each step, e.g. 0.05 at 60 fps. It is
            // not renormalized, so its length can exceed 1 when a side and a push combine.
            CurrentVec = via.vector.lerp(CurrentVec, checkVec, 3.0f * via.Application.ElapsedSecond);
        }
        /// <summary>
        /// True only when a target exists and the owner lies outside the target's checkAngle front
        /// cone.
        /// </summary>
        private bool checkTargetBack(float checkAngle = 180.0f)
        {
            if (!hasTarget())
            {
                return false;
            }
            if (!MathEx.isFrontDeg(Context.Target.Transform, Context.GameObject.Transform.Position, checkAngle))
            {
                return true;
            }
            return false;
        }
        private bool checkMoveDirectWall()
        {
            if(Direct == MoveDirect.Left)
            {
                return MyAction.IsLeftWall;
            }
            return MyAction.IsRightWall;
        }
        private bool checkRayCastTarget()
        {
            return MyAction.IsTargetRayCast;
        }
        private void updateMoveOffset()
        {
            // Amplitude 0.3, so the up/down input stays within −0.3 to 0.3.
            UpDownValue = via.math.sinf(SinCurveCnt) * 0.3f;
            SinCurveCnt += via.Application.ElapsedSecond * SinCurveNum;
            // When the timer fires, a new duration and frequency are rolled. SinCurveCnt is kept,
            // so the wave continues without a jump.
            if(UpDownMoveChangeTimer.checkUpdate(false))
            {
                setRandomTimer();
                setSinCurveNum();
            }
        }
        private void setSinCurveNum()
        {
            SinCurveNum = Util.getRandF(CurrentParam.SinCurveMin, CurrentParam.SinCurvecMax);
        }
        private void setDirectChangeAngle()
        {
            DirectChangeAngle = Util.getRandF(CurrentParam.DirectChangeAngleMin, CurrentParam.DirectChangeAngleMax);
        }
        private void setRandomTimer()
        {
            UpDownMoveChangeTimer.set(Util.getRandF(CurrentParam.SinCurveChengeSecMin, CurrentParam.SinCurveChengeSecMax));
        }
    }
}
