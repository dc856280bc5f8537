/*
 * Leaves sneaking. request writes the end type into a motion variable and asks for the SneakEnd
 * tag, and nothing may replace the action before it has ended. It overrides neither start nor end,
 * so it changes no movement flags itself.
 */
namespace app.Em3600.Action
{
    using System;
    using app.Command;

    public class SneakEnd : Base
    {
        public override int ID => 26;
        public override uint commandID => Em3600CommandID.SneakEnd;
        public override bool isPermitToNext(ActionCode next) => isActionEnd;
        public override bool request(ActionCode actionCode)
        {
            MotionMgr.setIntegerToMotionVariable(Em3600Hash.Variables.iSneakEndTypeNo, actionCode.Type);
            RequestParam = new CommandAction.RequestActionParam
            {
                TagHash = Em3600ActionTag.SneakEnd,
                CommandID = commandID,
            };
            return requestAction();
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3600ActionTag.SneakEnd);
        }
    }
}
