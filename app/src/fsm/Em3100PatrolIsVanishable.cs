/*
 * Keeps a patrol action running until Em3100's status says otherwise. start clears the owner FSM's
 * b_StateBack variable. Each update ends the action when IsVanishAble is set, or raises
 * b_StateBack when IsRunAwayEnd is set. IsVanishAble is checked first, so it wins when both are
 * set.
 */
using via.attribute;
using via.behaviortree;
using via.fsm;
using ContentArg = via.fsm.ContentArg;
using via.userdata;
using via;

namespace app.fsm
{
    /***********************************************************

    例えばBugHoleが発生させ不要になってから預けられている
    Enemyなどは、それをBackStateのFSMが持っている
    Bool型のVariableで検知し、Patrolを終了できる

    **********************************************************/

    public class Em3100PatrolIsVanishAble : Em3100FsmActionBase
    {
        #region field
        static readonly string VariableName = "b_StateBack";
        #endregion

        #region public method

        public override void start(via.fsm.ActionArg arg)
        {
            base.start(arg);

            var ownerFsm = arg.OwnerComponent as Fsm;
            var v = ownerFsm.findUserVariable().findVariable(Em3100PatrolIsVanishAble.VariableName);
            // Without the variable, start stops here, and update later finds nothing to set
            // either.
            if (v == null) return;

            // デフォルトfalse
            v.Bool = false;
        }

        public override void update(via.fsm.ActionArg arg)
        {
            base.update(arg);

            if (this.Status.IsVanishAble)
            {
                arg.notifyActionEnd();
                return;
            }

            // 普通のPatrol解除条件
            if (this.Status.IsRunAwayEnd)
            {
                // The variable is looked up again on each update; raising it does not end this
                // action.
                var ownerFsm = arg.OwnerComponent as Fsm;
                var v = ownerFsm.findUserVariable().findVariable(Em3100PatrolIsVanishAble.VariableName);
                if (v == null) return;

                // Patrolを終了させるフラグを立てる
                v.Bool = true;
            }
        }
        #endregion

    }


}
