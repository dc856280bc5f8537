/*
 * Drives a multi-hit melee combo whose progress lives in MyAction rather than in this goal. Each
 * activation picks one attack variant, advances MyAction.ComboState and queues one Action
 * sub-goal, and the next activation continues the count. The variant comes from attackAfterTremors
 * when MyAction.IsTremorsEnd is set. Otherwise attack chooses it from beam overlap, distance, side
 * and combo step. When the count reaches MyAction.ComboCount, the state is reset and a delay timer
 * starts.
 */
using System;
using via;
using via.navigation;
using via.behaviortree;
using app.Em8100.Evaluator;

namespace app.Em8100.Goal
{
    public class Combo : Base
    {
        /// <summary>
        /// Set by attack or attackAfterTremors during activateOwn and handed to the Action
        /// sub-goal; as a field it keeps its last value between activations.
        /// </summary>
        private ActionCode _ActionCode;

        /////////////////////////////////

        // 前提条件
        public override bool precondition()
        {
            // 移動
            if(MyAction.ActionDelayTimer.isMove)
            {
                // タメのコンボ
                if (MyAction.ComboState == 1)
                {
                    // A charged first strike may not start while MyAction reports movement; later
                    // combo steps ignore the move state.
                    return false;
                }
            }

            return hasTarget();
        }

        // 活性かの最初のフレーム
        protected override void activateOwn()
        {
            base.activateOwn();

            ///////////////////

            // ゴールセレクトの設定
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;

            //// アクションのコード

            // 攻撃１撃目
            if (MyAction.ComboState == 1)
            {
                // The variant must be chosen before ComboState is incremented, because attack uses
                // ComboState <= 1 to pick the first-strike beam variants 4 or 5.
                if(MyAction.IsTremorsEnd)
                {
                    attackAfterTremors();
                }
                else
                {
                    attack();
                }

                // デフォルトのタメ1撃
                MyAction.ComboState++;
                // デフォルトコンボ中はtrue
                MyAction.IsCombo = true;
            }
            // 攻撃連続中
            else
            if (MyAction.ComboState < MyAction.ComboCount)
            {
                // Covers middle hits, and also state 0 when ComboCount is positive. With
                // ComboCount 3, state 2 attacks and becomes 3, and the next activation then lands
                // in the final branch.
                if (MyAction.IsTremorsEnd)
                {
                    attackAfterTremors();
                }
                else
                {
                    attack();
                }
                MyAction.ComboState++;
            }
            else
            // 攻撃コンボ上限
            if (MyAction.ComboState >= MyAction.ComboCount)
            {
                // 攻撃しておいてから最大数感知
                if (MyAction.IsTremorsEnd)
                {
                    // The last hit is still performed before the reset. So with ComboCount 3 there
                    // are three attacks, at states 1, 2 and 3.
                    attackAfterTremors();
                }
                else
                {
                    attack();
                }
                // Resetting to 0 and clearing IsCombo and IsPreCombo ends the combo. The timer
                // below then counts up for BattleDirective.battle.ComboDelay.
                MyAction.ComboState = 0;
                MyAction.IsCombo = false;
                MyAction.IsPreCombo = false;

                MyAction.ComboDelayTimer.set(
                    MyThink.BattleDirective.battle.ComboDelay,
                    false,
                     TinyTimer.Mode.Up);
            }

            // ゴールセット
            AI.CommonGoal.Action ActionGoal = new AI.CommonGoal.Action();
            // Every branch above called one of the two picker methods, so _ActionCode holds this
            // activation's choice.
            ActionGoal.ActionCode = _ActionCode;
            SubGoalUpdater.addBasicGoal(ActionGoal);
        }

        // 活性と非活性を繰り返さない場合のみ
        // 非活性かの最後のフレーム処理
        protected override void terminateOwn()
        {
            // 非活性
            base.terminateOwn();
        }



        /////////////////////////////////

        // 通常の攻撃
        private void attack()
        {
            // ビームにかぶるかいなか
            if (MyAction.isTargetGroundEnemyBeam())
            {
                // 左回りかどうか
                if (MathEx.isRightDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180))
                {
                    // ComboState 1 or less means a first strike, giving 4 here or 5 on the other
                    // side; later strikes get 6 or 7.
                    if (MyAction.ComboState <= 1)
                    {
                        // 左回り
                        MyAction.ComboKind = 4;
                    }
                    else
                    {
                        MyAction.ComboKind = 6;
                    }
                }
                else
                {
                    if (MyAction.ComboState <= 1)
                    {
                        // 右回り
                        MyAction.ComboKind = 5;
                    }
                    else
                    {
                        MyAction.ComboKind = 7;
                    }
                }
                // On the beam path the chosen kind is sent as is, with no repeat avoidance, and
                // recorded as the previous kind.
                MyAction.PreComboKind = MyAction.ComboKind;
            }
            else
            {
                // 近いかどうか
                float TargetDist = MathEx.distance(Context.GameObject.Transform.Position, Context.Target.Transform.Position);
                // At or inside DistanceShort the close variants 12 and 13 are used. Farther away
                // the variants are 0 and 1, or 2 and 3 when MyAction.IsBeam is set.
                if (TargetDist <= MyThink.BattleDirective.battle.DistanceShort)
                {
                    // 左回りかどうか
                    if (MathEx.isRightDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180))
                    {
                        // 左回り
                        MyAction.ComboKind = 12;
                    }
                    else
                    {
                        // 右回り
                        MyAction.ComboKind = 13;
                    }
                }
                else
                {
                    // 左回りかどうか
                    if (MathEx.isRightDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180))
                    {
                        // 左回り
                        MyAction.ComboKind = 0;
                        if (MyAction.IsBeam)
                        {
                            MyAction.ComboKind = 2;
                        }
                    }
                    else
                    {
                        // 右回り
                        MyAction.ComboKind = 1;
                        if (MyAction.IsBeam)
                        {
                            MyAction.ComboKind = 3;
                        }
                    }
                }


                // 前アクションと一緒の攻撃を避ける
                if (MyAction.PreComboKind == MyAction.ComboKind)
                {
                    // PreComboKind is both the remembered kind and the code actually sent. When
                    // the new pick repeats it, the other range is used: 12 becomes 0 or 2, 13
                    // becomes 1 or 3, 0 or 2 becomes 12, and 1 or 3 becomes 13. Example: three
                    // close picks on the same side send 12, then 0, then 12 again, because the
                    // third pick no longer matches 0.
                    if (MyAction.ComboKind == 12)
                    {
                        MyAction.PreComboKind = 0;
                        if (MyAction.IsBeam)
                        {
                            MyAction.PreComboKind = 2;
                        }
                    }
                    if (MyAction.ComboKind == 13)
                    {
                        MyAction.PreComboKind = 1;
                        if (MyAction.IsBeam)
                        {
                            MyAction.PreComboKind = 3;
                        }
                    }
                    if (MyAction.ComboKind == 0 || MyAction.ComboKind == 2)
                    {
                        MyAction.PreComboKind = 12;
                    }
                    if (MyAction.ComboKind == 1 || MyAction.ComboKind == 3)
                    {
                        MyAction.PreComboKind = 13;
                    }
                }
                else
                {
                    MyAction.PreComboKind = MyAction.ComboKind;
                }
            }

            //// アクションのコード
            _ActionCode = new ActionCode(Action.Kind.AttackNear, MyAction.PreComboKind);
        }

        // 攻撃あとの揺れ攻撃
        private void attackAfterTremors()
        {
            // 左回りかどうか
            if (MathEx.isRightDeg(Context.GameObject.Transform, Context.Target.Transform.Position, 180))
            {
                // 左回り
                MyAction.ComboKind = 10;
            }
            else
            {
                // 右回り
                MyAction.ComboKind = 11;
            }

            // 前アクションと一緒の攻撃を避ける
            if (MyAction.PreComboKind == MyAction.ComboKind)
            {
                // Same alternation with only two kinds: a repeated 10 sends 11 and a repeated 11
                // sends 10.
                if (MyAction.ComboKind == 10)
                {
                    MyAction.PreComboKind = 11;
                }
                if (MyAction.ComboKind == 11)
                {
                    MyAction.PreComboKind = 10;
                }
            }
            else
            {
                MyAction.PreComboKind = MyAction.ComboKind;
            }


            //// アクションのコード
            _ActionCode = new ActionCode(Action.Kind.AttackNear, MyAction.PreComboKind);
        }



    }
}
