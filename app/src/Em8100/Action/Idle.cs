using via;

namespace app.Em8100.Action
{
    /// <summary>
    /// Wait in the current facing. The type picks the idle of the facing (Front, Right, Left), and
    /// after the tremors the standing idle of that facing. It runs until another action takes over.
    /// </summary>
    public class Idle : Base
    {
        public enum Type
        {
            Front,
            Right,
            Left,
            StandFront,
            StandRight,
            StandLeft,
        }

        private static readonly uint[] TypeTags =
        {
            Em8100ActionTag.Idle,
            Em8100ActionTag.IdleR,
            Em8100ActionTag.IdleL,
            Em8100ActionTag.IdleStand,
            Em8100ActionTag.IdleStandR,
            Em8100ActionTag.IdleStandL,
        };

        //---------------------------------------------------//
        public override int ID
        {
            get
            {
                return (int)ActionNo.Idle;
            }
        }

        //---------------------------------------------------//
        public override bool isPermitToNext(ActionCode next)
        {
            return true;
        }

        //---------------------------------------------------//
        public override bool request(ActionCode actionCode)
        {
            // Any type outside the six is refused.
            if (actionCode.Type < 0 || actionCode.Type >= TypeTags.Length)
            {
                return false;
            }
            IsAutoActionEnd = false;
            RequestParam.TagHash = TypeTags[actionCode.Type];
            RequestParam.CommandID = commandID;
            RequestParam.RotateSpeed = 200.0f;
            return requestAction();
        }

        //---------------------------------------------------//
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.AddRange(TypeTags);
        }
    }
}
