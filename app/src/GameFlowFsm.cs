/*
 * Two flow-machine actions drive the game flow. GameFlowNode sends its CurrentNo to the owner's
 * GameFlowActiveControl on start. It then checks its package's global bool flags on each update
 * and ends once enough of them are true. GameFlowEndNode calls the control's eventEndProc and ends
 * at once.
 */
using System;
using System.Collections.Generic;
using via.fsm;
using via.attribute;
using via.userdata;
using Action = via.fsm.Action;

namespace app
{
    /// <summary>
    /// 終了ノード
    /// </summary>
    public class GameFlowEndNode : Action
    {
        public override void start(ActionArg arg)
        {
            var gfac = arg.OwnerGameObject.getComponent<GameFlowActiveControl>();
            if (gfac != null)
            {
                gfac.eventEndProc();
            }

            arg.notifyActionEnd();
        }
    }
    
    /// <summary>
    /// ゲームフローの進行を待つノード
    /// </summary>
    public class GameFlowNode : Action
    {
        public GameFlowFlagPkg Pkg;
        public int PassingFlagNum = 0;
        public int CurrentNo = -1;
        private List<Variable> Vals = new List<Variable>();

        public override void start(ActionArg arg)
        {
            // PassingFlagNum is the number of true flags needed to pass. A value of 0, or any
            // value at or above the flag count, means all flags are needed: for example, 5 with 3
            // flags becomes 3.
            if(PassingFlagNum == 0 || PassingFlagNum >= Pkg.UseFlags.Count)
            {
                // インデックスを指定していないか、上限だったら最大値に補正
                PassingFlagNum = Pkg.UseFlags.Count;
            }

            // Vals is cleared first, so an extra start does not add the flags again or count
            // them twice in update.
            Vals.Clear();
            foreach (var flag in Pkg.UseFlags)
            {
                var val = GlobalUserData.VariablesHub.findVariable(flag);
                Vals.Add(val);
            }

            //使用のインデックスを送る
            var gfac = arg.OwnerGameObject.getComponent<GameFlowActiveControl>();
            if (gfac != null)
            {
                gfac.sendNo(CurrentNo);
            }
        }

        public override void update(ActionArg arg)
        {
            int count = 0;

            foreach(var val in Vals)
            {
                if (val.Bool == true)
                {
                    count++;
                }
            }

            // An empty flag list gives PassingFlagNum 0 and count 0, and the count != 0 check then
            // keeps the node waiting instead of passing.
            if (this.PassingFlagNum <= count)
            {
                if (count != 0)
                {
                    arg.notifyActionEnd();
                }
            }
        }
    }
}
