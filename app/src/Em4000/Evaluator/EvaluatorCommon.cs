/*
 * Supplies the yes/no checks that the Em4000 goals register as evaluators, each reading state from
 * the owning game object. ConditionBase.setup caches the Em4000Status, Em4000Think and
 * Em4000ActionController components. Each condition() then reads flags, timers and thresholds from
 * them, so setup has to run before any condition is evaluated. Two checks read the shared
 * AIWorldBlackBoard singleton instead, whose interval timers are common to every reader, and one
 * of them also asks which player is active. Some classes take constructor arguments that choose
 * between variants of the same test.
 */
using app.AI;
using System;

namespace app.Em4000.Evaluator
{
    /// <summary>
    /// Common base for the checks below; subclasses override condition() and read the components
    /// cached here.
    /// </summary>
    public class ConditionBase : app.AI.CommonEvaluator.ConditionBase
    {
        protected Em4000Status myStatus { get; private set; }
        protected Em4000Think myThink { get; private set; }
        protected Em4000ActionController myActionController { get; private set; }

        public override void setup()
        {
            base.setup();
            // Looked up once per setup. Conditions that use these, other than SpecifiedLastAction,
            // do not null-check them, so the components must be present on the object.
            myStatus = Context.GameObject.getComponent<Em4000Status>();
            myThink = Context.GameObject.getComponent<Em4000Think>();
            myActionController = Context.GameObject.getComponent<Em4000ActionController>();
        }
    }

    /// <summary>
    /// 登場時(変貌)の情報が指定されているかどうかを判定します。
    /// </summary>
    public class IsAppearSpecified : ConditionBase
    {
        protected override bool condition()
        {
            // Passes for any appear type other than Default, so FromMimicry passes here too;
            // Appear pairs this with a not-yet-appeared check.
            return myActionController.battleCondition.appearType != ThinkAppearSet.Type.Default;
        }
    }

    /// <summary>
    /// 変身解除への擬態が指定されているかどうか
    /// </summary>
    public class IsReleaseSpecified : ConditionBase
    {
        protected override bool condition()
        {
            // Narrower than IsAppearSpecified: only FromMimicry passes, and Release combines it
            // with an already-appeared check.
            return myActionController.battleCondition.appearType == ThinkAppearSet.Type.FromMimicry;
        }
    }

    /// <summary>
    /// 懸垂中かどうか
    /// </summary>
    public class IsSuspending : ConditionBase
    {
        protected override bool condition()
        {
            return myStatus.isSuspending;
        }
    }

    /// <summary>
    /// 懸垂中に戻る場所が記録されているかどうか
    /// </summary>
    public class HasReturnPoint : ConditionBase
    {
        protected override bool condition()
        {
            // A return point is signalled only by a non-null targetPoint; Return reads the same
            // field as its move target.
            return myActionController.battleCondition.targetPoint != null;
        }
    }

    /// <summary>
    /// 前回のアクションで拘束に成功していればtrue
    /// </summary>
    public class IsSucceededAttackToGrapple : ConditionBase
    {
        protected override bool condition()
        {
            return myActionController.battleCondition.isSucceededAttackToGrapple;
        }
    }

    /// <summary>
    /// 捕食中かどうか
    /// </summary>
    public class IsBesieging : ConditionBase
    {
        protected override bool condition()
        {
            return myStatus.isBesieging;
        }
    }

    /// <summary>
    /// 有無を離すアクションが記録されいているかどうか
    /// </summary>
    public class SpecifiedLastAction : ConditionBase
    {
        protected System.Collections.Generic.List<int> actionNoList { get; set; }

        public SpecifiedLastAction(int actionNo)
        {
            // The single-ID form stores a one-entry list, so condition() behaves the same as with
            // the list form.
            this.actionNoList = new System.Collections.Generic.List<int>();
            actionNoList.Clear();
            actionNoList.Add(actionNo);
        }

        public SpecifiedLastAction(System.Collections.Generic.List<int> actionNo)
        {
            // Copies the caller's list, so later changes to that list do not alter which actions
            // match.
            actionNoList = new System.Collections.Generic.List<int>(actionNo);
        }
        
        protected override bool condition()
        {
            // Any link in the chain to lastAction may be absent, and any missing link yields false
            // rather than a match.
            if (myActionController == null)
            {
                return false;
            }

            if (myActionController.myCommandActionController == null)
            {
                return false;
            }

            if (myActionController.myCommandActionController.lastAction == null)
            {
                return false;
            }

            // True when the last action's ID is one of the stored actionNoList entries.
            return actionNoList.Contains(myActionController.myCommandActionController.lastAction.ID);
        }
    }

    /// <summary>
    /// 攻撃のインターバルかどうか
    /// </summary>
    public class IsAttackInterval : ConditionBase
    {
        protected override bool condition()
        {
            // Strictly positive: a timer at exactly 0 counts as the interval being over, which
            // Follow needs before it can be chosen.
            return myActionController.battleCondition.attackIntervalTimer > 0.0f;
        }
    }
    
    /// <summary>
    /// 部位欠損
    /// </summary>
    public class LostArm : ConditionBase
    {
        private bool isBoth { get; set; }
        public LostArm(bool isboth)
            :base()
        {
            isBoth = isboth;
        }
        protected override bool condition()
        {
            // With isBoth, both individual arm flags must be set; otherwise the status's single
            // isLostArm flag decides.
            if (isBoth)
            {
                return myStatus.isLostLeftArm && myStatus.isLostRightArm;
            }
            else
            {
                return myStatus.isLostArm;
            }
        }
    }
    /// <summary>
    /// 部位欠損
    /// </summary>
    public class LostLeg : ConditionBase
    {
        private bool isBoth { get; set; }
        public LostLeg(bool isboth)
            :base()
        {
            isBoth = isboth;
        }
        protected override bool condition()
        {
            // Same split as LostArm: both leg flags when isBoth, otherwise the single isLostLeg
            // flag.
            if (isBoth)
            {
                return myStatus.isLostLeftLeg && myStatus.isLostRightLeg;
            }
            else
            {
                return myStatus.isLostLeg;
            }
        }
    }
    /// <summary>
    /// 敵に狙われているかどうか
    /// </summary>
    public class AimedAtMeEvaluator : ConditionBase
    {
        protected override bool condition()
        {
            // Inclusive threshold: with aimingTime 1.5 and aimedTimer at 1.5, the result is
            // already true.
            return myThink.battleDirective.dodge.aimingTime <= myStatus.aimedTimer;
        }
    }
    /// <summary>
    /// 拘束攻撃権
    /// </summary>
    public class HasGrappleRight : ConditionBase
    {
        protected override bool condition()
        {
            // Reads a world-wide blackboard rather than this enemy's own state, so a running
            // interval blocks the right for every evaluator that reads it until it drops to 0 or
            // below.
            return SingletonBehavior<AIWorldBlackBoard>.Instance.moldedCommonBoard.intervalOfMoldedGrapple <= 0.0f;
        }
    }
    /// <summary>
    /// 振り上げ攻撃権
    /// </summary>
    public class HasSlashRight : ConditionBase
    {
        protected override bool condition()
        {
            PlayerID? id = ObjectManager.getPlayerID(GameManager.getPlayer());
            // Any player other than Pl0000, or no resolvable ID, denies the right.
            if (id != PlayerID.Pl0000 || id == null)
            {
                return false;
            }
            // Once past the player check, the shared slash interval must have run down to 0 or
            // below, as in HasGrappleRight.
            return SingletonBehavior<AIWorldBlackBoard>.Instance.moldedCommonBoard.intervalOfMoldedSlash <= 0.0f;
        }
    }
    /// <summary>
    /// ターゲットと自身の間に遮蔽物がなければtrue
    /// </summary>
    public class IsFoundSightToTarget : ConditionBase
    {
        protected override bool condition()
        {
            return myActionController.battleCondition.isFoundSightToTarget;
        }
    }
    /// <summary>
    /// 中顎の噛みつき
    /// </summary>
    public class MiddleBite : ConditionBase
    {
        protected override bool condition()
        {
            // Inclusive test: with stayTime 0.5 and the middle-range stay timer at 0.5, the bite
            // is allowed.
            return myActionController.battleCondition.middleBiteRangeStayTimer >= myThink.battleDirective.middleBiteTry.stayTime;
        }
    }
    /// <summary>
    /// 近顎の噛みつき
    /// </summary>
    public class NearBite : ConditionBase
    {
        protected override bool condition()
        {
            // Same inclusive stay-time test as MiddleBite, but against the near-range timer and
            // threshold.
            return myActionController.battleCondition.nearBiteRangeStayTimer >= myThink.battleDirective.nearBiteTry.stayTime;
        }
    }
    /// <summary>
    /// 刀を持っているかどうか
    /// </summary>
    public class HasBlade : ConditionBase
    {
        protected override bool condition()
        {
            // Losing the right arm overrides isUseBlade, so the blade counts as held only while
            // that arm remains.
            return myActionController.battleCondition.isUseBlade && !myStatus.isLostRightArm;
        }
    }
    /// <summary>
    /// 余韻が終了しているかを判定します。
    /// </summary>
    public class IsFinishedExtraWait : ConditionBase
    {
        protected override bool condition()
        {
            return myActionController.battleCondition.isFinishedExtraWait;
        }
    }
}
