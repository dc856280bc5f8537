using app.Command;
using via;

namespace app.Em8100.Action
{
    /// <summary>
    /// Turn toward the target. The type is the turn the Turn goals ask for from the current facing:
    /// from Front right, left, back (0-2); from Right right, left, back (3-5); from Left left,
    /// right, back (6-8); and after the tremors, standing, the turns that stay in front (9-14, half
    /// the angle). At the sequence end the think takes the facing the turn ends in; a turn that
    /// ends facing away counts as Front again, since there is no back facing.
    /// </summary>
    public class Turn : Base
    {
        private struct TurnInfo
        {
            public uint Tag;
            public Em8100Think.Status EndStatus;
            public TurnInfo(uint tag, Em8100Think.Status endStatus) { Tag = tag; EndStatus = endStatus; }
        }

        private static readonly TurnInfo[] TypeInfos =
        {
            new TurnInfo(Em8100ActionTag.TurnR, Em8100Think.Status.Right),
            new TurnInfo(Em8100ActionTag.TurnL, Em8100Think.Status.Left),
            new TurnInfo(Em8100ActionTag.Turn180, Em8100Think.Status.Front),
            new TurnInfo(Em8100ActionTag.TurnRR90, Em8100Think.Status.Front),
            new TurnInfo(Em8100ActionTag.TurnRL90, Em8100Think.Status.Front),
            new TurnInfo(Em8100ActionTag.TurnRL180, Em8100Think.Status.Left),
            new TurnInfo(Em8100ActionTag.TurnLL90, Em8100Think.Status.Front),
            new TurnInfo(Em8100ActionTag.TurnLR90, Em8100Think.Status.Front),
            new TurnInfo(Em8100ActionTag.TurnLR180, Em8100Think.Status.Right),
            new TurnInfo(Em8100ActionTag.StandTurnR, Em8100Think.Status.Right),
            new TurnInfo(Em8100ActionTag.StandTurnL, Em8100Think.Status.Left),
            new TurnInfo(Em8100ActionTag.StandTurnRL45, Em8100Think.Status.Front),
            new TurnInfo(Em8100ActionTag.StandTurnRL90, Em8100Think.Status.Left),
            new TurnInfo(Em8100ActionTag.StandTurnLR45, Em8100Think.Status.Front),
            new TurnInfo(Em8100ActionTag.StandTurnLR90, Em8100Think.Status.Right),
        };

        private int _Type;

        //---------------------------------------------------//
        public override int ID
        {
            get
            {
                return (int)ActionNo.Turn;
            }
        }

        //---------------------------------------------------//
        public override uint commandID
        {
            get
            {
                return EnemyCommonID.Turn;
            }
        }

        //---------------------------------------------------//
        public override bool request(ActionCode actionCode)
        {
            // Any type outside the fifteen is refused.
            if (actionCode.Type < 0 || actionCode.Type >= TypeInfos.Length)
            {
                return false;
            }
            _Type = actionCode.Type;
            RequestParam.TagHash = TypeInfos[_Type].Tag;
            RequestParam.CommandID = commandID;
            RequestParam.RotateSpeed = 200.0f;
            return requestAction();
        }

        //---------------------------------------------------//
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            foreach (var info in TypeInfos)
            {
                param.Hashes.Add(info.Tag);
            }

            //------------//
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                if (!isActionEnd && isSeqEnd(arg.LayerIndex))
                {
                    MyThink.BattleStatus = TypeInfos[_Type].EndStatus;
                    isActionEnd = true;
                }
            };
        }
    }
}
