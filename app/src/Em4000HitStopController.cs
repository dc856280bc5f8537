/*
 * Creates a hit-stop when the action controller reports a strike mark. The hand to pose is taken
 * from the first strike entry of the HitController. updateState runs CheckHit → SlowDown → Stop →
 * End → None, pulling motion speed to zero, then slightly negative, then back to 1, while
 * Transition fades the IK out. updateIK feeds HandMatrix, copied from a hand joint's world matrix
 * in checkHit, to the IK chain chosen by HandSide. doStart fills the IK and joint arrays that
 * checkHit and updateIK index.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using app;
using System;
using System.Runtime.CompilerServices;
using app.Collision;

namespace app
{
    // ヒット後の硬直状態を作る
    [UpdateOrder(40)]
    public class Em4000HitStopController : HitStopController
    {
        Em4000ActionController Em4000ActionController;
        /// <summary>
        /// Index 0 holds the right-hand IK and joint, index 1 the left; HandSide selects between
        /// them.
        /// </summary>
        IKMultiBone[] IkMultiHand = new IKMultiBone[2];
        via.Joint[] JointHand = new via.Joint[2];
        int HandSide = 0;

        protected override void doStart()
        {
            base.doStart();

            Em4000ActionController = GameObject.getComponent<Em4000ActionController>();

            // 手を取る
            IkMultiHand[0] = Util.getComponentInChildren<IKMultiBone>(GameObject, "IKHandR");
            IkMultiHand[1] = Util.getComponentInChildren<IKMultiBone>(GameObject, "IKHandL");
            JointHand[0] = GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Hand);
            JointHand[1] = GameObject.Transform.getJointByHash(HumanJoint.Hash.L_Hand);

        }

        protected override void updateState()
        {
            switch (State)
            {
                case HitStopState.CheckHit:
                    Transition *= 0.8f;
                    if (Transition < 0.01f) Transition = 0;
                    if (checkHit())
                    {
                        // 状態
                        Transition = 1.0f;
                        Speed = 1.0f;
                        Timer = 0;
                        State = HitStopState.SlowDown;
                    }
                    break;
                case HitStopState.SlowDown:
                    // Speed falls by 20 per second, clamped to [0, 1]. At 60 fps Timer passes 0.03
                    // s on the second call, leaving Speed at about 0.33.
                    Speed -= 20 * Application.ElapsedSecond;
                    Speed = via.math.clamp(Speed, 0.0f, 1.0f);
                    Motion.setMotionSpeed(Speed);
                    Timer += Application.ElapsedSecond;
                    if (Timer > 0.03f)
                    {
                        Timer = 0;
                        State = HitStopState.Stop;
                    }
                    break;
                case HitStopState.Stop:
                    // On the first Stop call Speed is clamped to 0, then it falls by 2 per second
                    // to the -0.5 floor after about 0.25 s, so the motion plays slowly backwards
                    // for the rest of the 0.8 s.
                    Speed -= 2f * Application.ElapsedSecond;
                    Speed = via.math.clamp(Speed, -0.5f, 0.0f);
                    Motion.setMotionSpeed(Speed);
                    Timer += Application.ElapsedSecond;
                    if (Timer > 0.8f)
                    {
                        Timer = 0;
                        State = HitStopState.End;
                    }
                    break;
                case HitStopState.End:
                    Motion.setMotionSpeed(1.0f);
                    // The IK weight fades by 0.9 per call: from 1.0 it falls below 0.01 after 44
                    // calls (0.9^44 ≈ 0.0097).
                    Transition *= 0.9f;
                    if (Transition < 0.01f) Transition = 0;
                    if (Transition <= 0)
                    {
                        State = HitStopState.None;
                    }
                    break;
            }
        }

        protected override void updateHistory()
        {
        }


        /// <summary>
        /// IKを更新する
        /// </summary>
        protected override void updateIK()
        {
            if (Transition > 0)
            {
                // Only the IK chain picked by HandSide is driven; the other is left untouched.
                IkMultiHand[HandSide].Transition = Transition;
                IkMultiHand[HandSide].Target.Position = MathEx.getPosition(HandMatrix);
                IkMultiHand[HandSide].Target.Rotation = MathEx.getRotation(HandMatrix);
                IkMultiHand[HandSide].EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
                IkMultiHand[HandSide].IsDebugDraw = true;
                IkMultiHand[HandSide].calc();

            }

        }


        /// <summary>
        /// あたり判定チェック
        /// </summary>
        /// <returns></returns>
        protected override bool checkHit()
        {

            // マークされたかチェック
            if (Em4000ActionController.isStrikeMarked())
            {
                HitController hitController = GameObject.getComponent<HitController>();
                if (hitController)
                {
                    // 現在打力のあるマークを取る
                    List<HitController.StrikeInfo> strikeInfoList = hitController.StrikeList;
                    if (strikeInfoList.Count > 0)
                    {
                        // 攻撃ジョイントから衝突ポジションを求める
                        Joint handJoint = strikeInfoList[0].AttackJoint;
                        if (handJoint)
                        {
                            // A joint name containing "R_" selects index 1 and one containing "L_"
                            // selects index 0. If both match, the "L_" check wins because it runs
                            // second. If neither matches, HandSide and HandMatrix keep their
                            // earlier values.
                            if (handJoint.Name.Contains("R_"))
                            {
                                HandSide = 1;
                                HandMatrix = JointHand[1].WorldMatrix;
                            }
                            if (handJoint.Name.Contains("L_"))
                            {
                                HandSide = 0;
                                HandMatrix = JointHand[0].WorldMatrix;
                            }
                        }
                    }
                }
                // Any strike mark counts as a hit, even when there is no HitController or no
                // strike entry; HandMatrix then keeps its previous value.
                return true;
            }

            return false;
        }
    }
}
