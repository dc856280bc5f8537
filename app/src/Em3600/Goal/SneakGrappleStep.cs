/*
 * Carries out a grab from a sneak hole once the enemy is drawn, in its Sneak action, and within 1
 * unit of UseHole. On activation it plays a discovery line, marks first discovery and sets the
 * enemy sneak-attackable. It then queues a waiting grab and, when both IsAppear and the hole's
 * IsUseAppear are set, an appear action. Interrupts record the hole for ToGrapple and, for
 * appear-capable holes, chain an after-warp appear that waits on ToGrapple's success. Each path
 * sets the mode back to Normal only when no appear follows, so exactly one handler ends the sneak.
 * terminateOwn clears sneak-attack eligibility.
 */
using System;
using app.Command;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3600.Evaluator;
using app.Em3600.Action;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 掴みを行う。掴むところまでが終点なので、バックは考えていない
    /// </summary>
    public class SneakGrappleStep : Base
    {
        /// <summary>
        /// GrappleType, UseHole and IsAppear are set by whoever creates this goal; UseHole must be
        /// non-null before activation, since activateOwn reads it unchecked.
        /// </summary>
        public app.Em3600.Action.GrappleAttack.Type GrappleType;

        public MotherHolePoint UseHole;

        public bool IsAppear;

        /// <summary>
        /// Holds a distance; doSetup squares it for comparison with squared distances. With 1 the
        /// value stays 1.
        /// </summary>
        private float SuccessDistSq = 1f;

        protected override void doSetup()
        {
            base.doSetup();
            SuccessDistSq = MathEx.sq(SuccessDistSq);
        }

        public override bool precondition()
        {
			// The distance check needs all three conditions to hold; otherwise the goal cannot be
			// chosen.
			if (Context.GameObject.DrawSelf 
                && UseHole!=null
                && MyAction.myCommandActionController.currentActionNo == (int)app.Em3600.Action.ActionNo.Sneak)
			{
				float dist = MathEx.distanceSq(UseHole.GameObject, Context.GameObject);

				//一定距離に入ったら、終了
				if (dist < SuccessDistSq)
				{
					return true;
				}
			}
            return false;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            var messageList = MyAction.messageListPack.SneakDiscoveryMessage;
            // The "up" discovery line is dropped unless the sneak is the roof type. The list is a
            // reference taken from the pack, so removal may change the stored list.
            if (!MyAction.myCommandActionController.isCurrentAction((int)app.Em3600.Action.ActionNo.Sneak, (int)app.Em3600.Action.Sneak.Type.roof))
            {
                messageList.Remove(Em3600Message.MessageTag.SneakDiscoveryUp);
            }
            MyAction.setRandomMessage(ref messageList, true, false);

            //最初の発見なのか判定
            if (Context.IsFirstDiscovery == false)
            {
                // After the first activation the flag is true and stays true here.
                Context.IsFirstDiscovery = true;
            }

            // Raised while this goal runs and lowered in terminateOwn.
            MyStatus.IsSneakAttackable = true;

            //ゴール設定
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            //掴みを実行
            SneakGrappleStartWaitAttack sneakGrappleAttackStep = new SneakGrappleStartWaitAttack() {GrappleType = GrappleType };

            sneakGrappleAttackStep.SuccessHandler += () =>
            {
                //掴みが終わったら、潜伏を辞める
                if (!IsAppear || !UseHole.IsUseAppear)
                {
                    Context.currentMode = Em3600Think.Mode.Normal;
                    sendSuccessEvent();
                }
            };

            SubGoalUpdater.addBasicGoal(sneakGrappleAttackStep);

            //掴むと同時に出現するなら、出現コマンドを追加
            if (IsAppear && UseHole.IsUseAppear)
            {
                //出現
                app.AI.CommonGoal.Action appear = new app.AI.CommonGoal.Action() { DoWaitPermitted = true };
                // The appear type is the hole's first AppearList entry, so the list must not be
                // empty.
                appear.ActionCode = new ActionCode((int)ActionNo.Appear, (int)UseHole.AppearList[0]);
                // The appear runs only while the mode is still Sneak.
                appear.evaluation.addEvaluator(new ModeCheck(Em3600Think.Mode.Sneak));
                appear.SuccessHandler += () =>
                {
                    //出現が終わったら、潜伏を辞める
                    Context.currentMode = Em3600Think.Mode.Normal;
                    sendSuccessEvent();
                };

                SubGoalUpdater.addBasicGoal(appear);
            }

            //割り込み
            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.Step;

            //掴みの割り込み
            ToGrapple toGrapple = new ToGrapple();
            toGrapple.ActivateHandler += () =>
            {
                // Records which hole the grab came from before the grab runs.
                Context.currentMotherHoleInfo.currentSneakAttackHole = UseHole;
            };
            toGrapple.SuccessHandler += () =>
            {
                //つかみ攻撃が終わったら、作り出して抜ける。作り出しコマンドでも、潜伏を止める
                if (!UseHole.IsUseAppear)
                {
                    Context.currentMode = Em3600Think.Mode.Normal;
                    sendSuccessEvent();
                }
            };
            SubGoalUpdater.addInterruptGoal(toGrapple);
            

            //出てくる可能性があるなら、ワープ後に出現攻撃にする
            if (UseHole.IsUseAppear)
            {
                LerpAfterAppear afterAppear = new LerpAfterAppear() { useHole = UseHole};
                // Fires only after ToGrapple has succeeded.
                afterAppear.evaluation.addEvaluator(new IsGoalSuccess(toGrapple));
                afterAppear.SuccessHandler += () =>
                {
                    //出現が終わったら、潜伏を辞める
                    Context.currentMode = Em3600Think.Mode.Normal;
                    sendSuccessEvent();
                };

                SubGoalUpdater.addInterruptGoal(afterAppear);
            }
        }

        protected override bool processOwn()
        {
            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            MyStatus.IsSneakAttackable = false;
        }
    }
}
