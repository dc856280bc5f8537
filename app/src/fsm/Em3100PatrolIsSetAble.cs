/*
 * Sets the owner FSM's b_Start and b_Skip bool variables to opposite values based on
 * Status.IsAlreadyPatrolDash, then ends the action at once.
 */
using via.attribute;
using via.behaviortree;
using via.fsm;
using ContentArg = via.fsm.ContentArg;
using via.userdata;
using via;


namespace app.fsm
{
    /***********************

    条件を見て、Refへを使う行動(SelectPatrolまで来てるか、DashPatrolにする)を
    選び、Patrolするか決める
    率先してaction.notifyActionEndを呼んでほしい
    Think番号 -190

    ***********************/

    public class Em3100PatrolIsSetAble : Em3100FsmActionBase
    {
        #region field
        static readonly string VariableNameStart = "b_Start";
        static readonly string VariableNameSkip = "b_Skip";
        #endregion

        #region method
        public override void start(via.fsm.ActionArg arg)
        {
            base.start(arg);
            // The owning Fsm must define both variables; if either is missing, an error is logged
            // and start returns without ending the action.
            var ownerFsm = arg.OwnerComponent as Fsm;
            var vStart = ownerFsm.findUserVariable().findVariable(Em3100PatrolIsSetAble.VariableNameStart);
            if (vStart == null)
            {
                debug.errorLine("b_Start is not found !!");
                return;
            }

            var vSkip = ownerFsm.findUserVariable().findVariable(Em3100PatrolIsSetAble.VariableNameSkip);
            if (vSkip == null)
            {
                debug.errorLine("b_Skip is not found !!");
                return;
            }

            // If the patrol dash has already happened, b_Start becomes false and b_Skip true;
            // otherwise it is the reverse.
            if (this.Status.IsAlreadyPatrolDash)
            {
                vStart.Bool = false;
                vSkip.Bool = true;
            }
            else
            {
                vStart.Bool = true;
                vSkip.Bool = false;
            }
            
            arg.notifyActionEnd();

        }

        #endregion
    }



} //end namespace app.fsm
