/*
 * Moves an Em4000 enemy to a warp point in two clips. When WarpStart ends, Run requests WarpEnd
 * and warps to warpToTarget, or to the point returned by DecideWarpPointHandler when an order work
 * supplies one. When WarpEnd ends, Run restores press adjustment, ends the action and reports
 * completion to the order work. Exit clears both warp fields of the battle condition.
 */
using System;
namespace app
{
    namespace Em4000
    {
        namespace Action
        {
            public class Warp : Base
            {
                public override int ID { get { return 29; } }
                public override int Category { get { return 0; } }
                public override bool request(ActionCode actionCode)
                {
                    IsAutoActionEnd = false;
                    return requestEasyAction(Em4000ActionTag.WarpStart);
                }
                public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
                {
                    param.Hashes.Add(Em4000ActionTag.WarpStart);
                    param.Hashes.Add(Em4000ActionTag.WarpEnd);
                    param.Enter = (arg) =>
                    {
                        enemyActionController.setPushBackNormal(false);
                    };
                    param.Run = (arg) =>
                    {
                        // Press adjustment stays on during the clips only when terrain is not
                        // ignored, and it is forced back on when WarpEnd finishes.
                        myActionController.setAdjustPress(myActionController.isIgnoreTerrain == false);
                        if (MotionMgr.isMotionEnd(arg.LayerIndex))
                        {
                            if (arg.TagHash == Em4000ActionTag.WarpStart)
                            {
                                requestEasyAction(Em4000ActionTag.WarpEnd);
                                var target = myActionController.battleCondition.warpToTarget;
                                // A handler on the order work takes precedence over warpToTarget,
                                // and the chosen target's position and rotation are read only
                                // after that choice.
                                if (myActionController.battleCondition.warpOrderWork != null &&
                                    myActionController.battleCondition.warpOrderWork.DecideWarpPointHandler != null)
                                {
                                    target = myActionController.battleCondition.warpOrderWork.DecideWarpPointHandler(myActionController.GameObject);
                                }
                                myOrder.warp(target.Transform.Position, target.Transform.Rotation);
                            }
                            else
                            {
                                myActionController.setAdjustPress(true);
                                isActionEnd = true;
                                if (myActionController.battleCondition.warpOrderWork != null)
                                {
                                    myActionController.battleCondition.warpOrderWork.CompletedWarpHandler(myActionController.GameObject);
                                }
                            }
                        }
                    };
                    param.Exit = (arg) =>
                    {
                        // Because both fields are cleared on exit, each warp needs its target or
                        // order work set again before the next request.
                        myActionController.battleCondition.warpOrderWork = null;
                        myActionController.battleCondition.warpToTarget = null;
                    };
                }
            }
        }
    }
}
