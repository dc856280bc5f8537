/*
 * On start, writes Param into the owner object's FsmParamSave if it has one, then ends at once. A
 * missing component is skipped silently.
 */
using app;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// FSM内で使用するパラメータをセットするFsm
    /// </summary>
    [DisplayName("appFsm.FsmParamSet")]
    public class FsmParamSet : via.fsm.Action
    {
        /// 対象のFsmParam
        FsmParamSave Target;

        [Description("FSMの外部参照用パラメータ")]
        public FsmParam Param;


        // =================================================
        /// スタート時に呼ばれる関数
        /// @param arg アクション情報
        public override void start(via.fsm.ActionArg arg)
        {
            // arg.OwnerGameObject is dereferenced without a null check.
            Target = arg.OwnerGameObject.getComponent<FsmParamSave>();
            if (Target != null)
            {
                Target.setParam(Param);
            }

            arg.notifyActionEnd();
        }
    }
}
