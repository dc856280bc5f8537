/*
 * Makes a character walk to a navigation target once it notices it. update waits until the target
 * is within a distance and in front, then starts the NavigationSurface. The surface calls
 * naviUpdate to steer each step, complete to face the target and attack, and naviFail to log and
 * optionally retry. startNavigation first picks TurnLeft, TurnRight or Wait on the sibling
 * VanusFSMTest, and the end of an attack can restart navigation. Falling below the stage height
 * warps the object back above its start position.
 */
using System;
using via;
using via.attribute;
using via.navigation;
using via.fsm;
using via.physics;
using via.userdata;

namespace app
{
    [MenuCategory("Behavior/Test/vanus/")]
    public class VanusNavigationTest : Behavior
    {
        public bool StartNaviDetectDebugDraw = false;

        /// <summary>
        /// Start condition: the distance to the target is at most this value, and the dot of the
        /// facing with the target direction is above StartNaviDetectDot. A dot of 0.75 means within
        /// about 41 degrees of straight ahead.
        /// </summary>
        public float StartNaviDectectDistance = 5f;
        public float StartNaviDetectDot = 0.75f;
        /// <summary>
        /// Extra forward speed per second added in applyMoveDirection; at 0, that step adds no
        /// movement.
        /// </summary>
        public float IncreaseMoveSpeed = 0.0f;
        public float StuckDistance = 0.1f;
        public float StuckTime = 1.0f;
        public bool RestartNaviAfterAttack = false;
        public bool RestartNaviWhenFail = false;

        public NavigationSurface Navi => _navi;

        // 保持の必要があるもの(VanusFSMTestよりも後に初期化するため)
        VanusFSMTest _fsm = null;

        AIMap _aiMap = null;
        NavigationSurface _navi = null;

        /// <summary>
        /// The last final destination that naviUpdate acted on, so a restart happens only once per
        /// new final destination. It starts at zero.
        /// </summary>
        vec3 FinalDestinationOld = vec3.Zero;
        /// <summary>
        /// Set once detection succeeds. Nothing here clears it, so the detection check runs only
        /// until the first start.
        /// </summary>
        bool IsNaviStarted = false;
        private bool _IsAttacking = false;

        private float OutOfStageHeight = 50.0f;
        private vec3 StartPosition;
        public override void awake()
        {
            base.awake();
            _fsm = GameObject.getComponent<VanusFSMTest>();
            _aiMap = GameObject.getComponent<AIMap>();
            _navi = GameObject.getComponent<NavigationSurface>();

            if (_navi != null)
            {
                // Completion, failure and per-step updates from the surface arrive at complete,
                // naviFail and naviUpdate.
                _navi.DelegateHandle.NavigationCompleteDelegate = complete;
                _navi.DelegateHandle.NavigationFailDelegate = naviFail;
                _navi.DelegateHandle.NavigationUpdateDelegate = naviUpdate;
            }

            // Captured once in awake as the respawn point used by checkOutOfStage.
            StartPosition = GameObject.Transform.Position;
        }

        public override void update()
        {
            if (!IsNaviStarted)
            {
                if (StartNaviDetectDebugDraw)
                {
                    drawDebugDetection();
                }

                // Example: a target 4 units ahead and 10 degrees off (dot about 0.98) starts
                // navigation. At 6 units away, or at 60 degrees off (dot 0.5), it keeps waiting.
                if ((vector.length(GameObject.Transform.Position - getNaviTargetPos()) <= StartNaviDectectDistance &&
                    vector.dot(GameObject.Transform.AxisZ, vector.normalize(getNaviTargetPos() - GameObject.Transform.Position)) > StartNaviDetectDot))
                {
                    IsNaviStarted = true;
                    startNavigation();
                }
            }

            // セットした動きが終わったらナビゲーションを開始する
            updateAttacking();

            checkOutOfStage();
        }

        /// <summary>
        /// ナビゲーションの目的地を取得します
        /// </summary>
        /// <returns></returns>
        public vec3 getNaviTargetPos()
        {
            // A target object takes precedence over the fixed TargetPos, and its current position
            // is read on every call.
            if (_navi.TargetGameObject != null) return _navi.TargetGameObject.Transform.Position;

            return _navi.TargetPos;
        }

        /// <summary>
        /// 攻撃中かどうかを更新します
        /// </summary>
        private void updateAttacking()
        {
            // Latches when the FSM begins an attack. When that attack ends and
            // RestartNaviAfterAttack is set, navigation restarts and startNavigation clears the
            // latch; without that option the latch stays set.
            if (!_IsAttacking && _fsm != null && _fsm.IsAttacking())
            {
                _IsAttacking = true;
            }
            if (_IsAttacking && _fsm != null && !_fsm.IsAttacking() && RestartNaviAfterAttack)
            {
                startNavigation();
            }
        }

        /// <summary>
        /// ステージアウトしたかチェックする
        /// </summary>
        void checkOutOfStage()
        {
            // With the default height of 50, dropping below y = -50 puts the object back at
            // StartPosition raised by 1.
            if (GameObject.Transform.Position.y < -(OutOfStageHeight))
            {
                GameObject.Transform.Position = StartPosition + new vec3(0, 1, 0);
                debug.infoLine("NavigationTest: Return to start position");
            }

        }

        void startNavigation()
        {
            vec3 f = vector.normalize(getNaviTargetPos() - GameObject.Transform.Position);
            // The signed angle tells the side the target lies on, so a turn of more than 90
            // degrees chooses TurnLeft or TurnRight by that side.
            float rad = MathEx.angle(GameObject.Transform.AxisZ, f, GameObject.Transform.AxisY);
            // Example: a target behind and to one side with rad = 2.5 exceeds π/2 (about 1.571)
            // and yields TurnLeft, and rad = -2.5 yields TurnRight. Within ±π/2 the FSM just
            // waits.
            if (rad > (float)Math.PI / 2f)
            {
                _fsm.applyCommand(VanusFSMTest.Command.TurnLeft, false);
            }
            else if (rad < -(float)Math.PI / 2f)
            {
                _fsm.applyCommand(VanusFSMTest.Command.TurnRight, false);
            }
            else
            {
                _fsm.applyCommand(VanusFSMTest.Command.Wait, false);
            }

            // The FSM command is issued before the surface starts. The attack latch is then
            // cleared, so a later attack is detected afresh.
            _navi.start();
            _IsAttacking = false;
            debug.infoLine("NavigationTest: Navigation started - Pos=" + GameObject.Transform.Position + " Target=" + getNaviTargetPos());
        }

        void doAttack()
        {
            if (_fsm != null)
            {
                // 向かうべきベクトルとの角度差を求める
                vec3 n = vector.normalize(getNaviTargetPos() - GameObject.Transform.Position);
                float rad = MathEx.angle(GameObject.Transform.AxisZ, n, GameObject.Transform.AxisY);

                // The signed angle turns toward the target about Y by the full difference.
                GameObject.Transform.rotateAxis(GameObject.Transform.AxisY, rad);
                // The attack follows a single-step turn to face the target, unlike the gradual
                // turning in applyMoveDirection.
                _fsm.applyCommand(VanusFSMTest.Command.Attack, false);
            }
        }

        /// <summary>
        /// The acos of the dot gives an unsigned angle from 0 to π, so perpendicular unit vectors
        /// give π/2. Unlike MathEx.angle, it does not tell which side.
        /// </summary>
        float vec3Rad(vec3 v1, vec3 v2)
        {
            float dot = MathEx.clampedDot(v1, v2);
            return (float)math.acos(dot);
        }

        void complete()
        {
            debug.infoLine("NavigationTest: Navigation completed");
            // Reaching the destination leads straight to facing the target and attacking.
            doAttack();
        }

        void naviUpdate(NavigationInfo navigation_info)
        {
            // Steering is skipped while the FSM reports that the current motion cannot be
            // interrupted.
            if(_fsm != null && !_fsm.CanInterruptMotion()) return;

            // When the last waypoint is current and the final destination is new, navigation is
            // stopped and restarted so the turn choice runs again. Recording the destination stops
            // this from repeating on every step; the first check compares against zero.
            if (navigation_info.FinalDestination == navigation_info.CurrentDestination && navigation_info.FinalDestination != FinalDestinationOld)
            {
                _navi.stop();
                startNavigation();
                FinalDestinationOld = navigation_info.FinalDestination;
                return;
            }

            // Otherwise the character steers along the surface's XZ direction for this step.
            vec3 nv = navigation_info.DirectionVectorXZ;
            applyMoveDirection(nv);
        }

        void naviFail(FailReport report)
        {
            debug.infoLine("ナビゲーション失敗");

            // Fail levels other than UpperLayer and LowerLayer print nothing here.
            switch (report.getFailLevel())
            {
                case FailReport.FailLevel.UpperLayer:
                    debug.infoLine("UpperLayer");
                    break;
                case FailReport.FailLevel.LowerLayer:
                    debug.infoLine("LowerLayer");
                    break;
            }

            // Each attribute is tested separately, so a report with several failures logs each of
            // them.
            if (report.isFailed(FailReport.FailAttribute.NoDestination))
                debug.infoLine("目的地未設定");
            if (report.isFailed(FailReport.FailAttribute.NoStartNode))
                debug.infoLine("開始ノードが見つからない");
            if (report.isFailed(FailReport.FailAttribute.NoDestNode))
                debug.infoLine("目的地ノードが見つからない");
            if (report.isFailed(FailReport.FailAttribute.NoWay))
                debug.infoLine("経路が見つからない from:" + report.StartNodeID.ToString() + " " + report.StartPos.ToString() + " to:" + report.DestNodeID.ToString() + " " + report.DestPos.ToString());

            if (RestartNaviWhenFail)
            {
                // Uses the target object when set, otherwise the fixed TargetPos.
                vec3 nv = vector.normalize(getNaviTargetPos() - GameObject.Transform.Position);
                // Turns and moves one step toward the target before retrying the route.
                applyMoveDirection(nv);
                startNavigation();
            }
        }

        private void applyMoveDirection(vec3 direction)
        {
            // The angle is scaled by frame time, so the body turns at most the full difference per
            // second, toward the side the direction lies on.
            float rad = MathEx.angle(GameObject.Transform.AxisZ, direction, GameObject.Transform.AxisY) * Application.ElapsedSecond;
            GameObject.Transform.rotateAxis(GameObject.Transform.AxisY, rad);
            // The forward displacement is the same in both branches; only the FSM branch also
            // commands Jog. For example, IncreaseMoveSpeed 2 at 0.016 s moves 0.032 along the
            // facing.
            if (_fsm != null)
            {
                _fsm.applyCommand(VanusFSMTest.Command.Jog, false);
                GameObject.Transform.Position += GameObject.Transform.AxisZ * IncreaseMoveSpeed * Application.ElapsedSecond;
            }
            else
            {
                GameObject.Transform.Position += GameObject.Transform.AxisZ * IncreaseMoveSpeed * Application.ElapsedSecond;
            }
        }

        private void drawDebugDetection()
        {
        }

    }
}
