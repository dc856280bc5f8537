/*
 * When the action starts, adds AddNum to the rank points through GameManager and ends the action
 * at once; a negative AddNum subtracts.
 */
using via;
using via.fsm;
using via.attribute;
namespace app.fsm
{
    [DisplayName("appFsm.RankPointAdd")]
    [FsmDisplayName("RankPointAdd AddNum={AddNum}")]
    public class RankPointAdd : Action
    {
        [DescriptionAttribute("ランクポイントに加算する数(1000で1000加算。-1000で1000減算。)")]
        public int AddNum;

        public override void start(ActionArg arg)
        {
            setInit(arg);
        }

        private void setInit(ActionArg arg)
        {
            GameManager.Instance.addRankPointDirect(AddNum);
            arg.notifyActionEnd();
        }
    }
}
