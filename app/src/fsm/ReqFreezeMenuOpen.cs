/*
 * Sends a request to freeze or unfreeze menu opening, chosen by isFreeze, to the menu manager and
 * ends the action at once in start. If there is no menu manager, no request is sent but the action
 * still ends.
 */
namespace app.fsm
{
    public class reqFreezeMenuOpen : via.fsm.Action
    {
        [via.attribute.DescriptionAttribute("メニューOpen系処理を封印するかどうか")]
        public bool isFreeze;

        public override void start(via.fsm.ActionArg arg)
        {
            if(MenuManager.Instance != null)
            {
                if(this.isFreeze) // 禁止リクエスト
                {
                    MenuManager.Instance.requestFreezeMenuOpen_FromSceneTransition();
                }
                else // 解除リクエスト
                {
                    MenuManager.Instance.requestUnfreezeMenuOpen_FromSceneTransition();
                }
            }
            
            arg.notifyActionEnd();
        }
    }
}
