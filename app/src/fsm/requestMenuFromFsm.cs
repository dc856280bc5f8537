/*
 * Opens or closes one of two trial menus through the menu manager, then ends the action either at
 * once or after an opened menu closes. execute runs once from start and, for Open, keeps the
 * returned MenuHandle. Update checks that handle only when isWaitOpenMenuClose is set. Close
 * requests never store a handle and end in start whenever the menu manager exists.
 */
namespace app.fsm
{
    public class requestMenuFromFsm : via.fsm.Action
    {
        /// <summary> 開閉を指示できるメニュー </summary>
        public enum RequestTargetMenuEnum
        {
            AmbassadorTrialInGameTitle, // アンバサトライアルメニュー内で使われるチャプタータイトル
            AmbassadorTrialObjective,
        }
        /// <summary> リクエストタイプ </summary>
        public enum RequestTypeEnum
        {
            Open,
            Close,
        }

        public RequestTargetMenuEnum RequestTargetMenu;
        public RequestTypeEnum RequestType;

        [via.attribute.DescriptionAttribute("OpenリクエストしたメニューのCloseをまってActionEndを発行するか")]
        public bool isWaitOpenMenuClose;

        /// <summary>
        /// Stays null until an Open request returns a handle, and update ends the action only when
        /// this is non-null.
        /// </summary>
        private MenuHandle requestMenuHandle = null; // メニューへのリクエストハンドル


        public override void start(via.fsm.ActionArg arg)
        {
            execute(arg);
        }

        public override void update(via.fsm.ActionArg arg)
        {
            if(arg.DoneAction)
            {
                return; // 既に終了している
            }

            if (!isWaitOpenMenuClose)
            {
                return; // Openメニューの終了を待たないなら何もしない
            }

            // Checked on each frame, so the action ends on the first update after the menu reports
            // that it is closed.
            if (this.requestMenuHandle != null && this.requestMenuHandle.isClosed())
            {
                arg.notifyActionEnd(); // 開いていたメニューが終了したのを見て終了
            }
        }

        // start()から呼ぶ前提な処理
        private void execute(via.fsm.ActionArg arg)
        {
            if (MenuManager.Instance == null)
            {
                return;
            }
            switch (RequestTargetMenu)
            {
                case RequestTargetMenuEnum.AmbassadorTrialInGameTitle:

                    if (RequestType == RequestTypeEnum.Open)
                    {
                        // On VR the title opens with the InGame_VR type, and otherwise with
                        // InGame.
                        if (app.vr.VrManager.IsEnableVRWithInstanceCheck)
                        {
                            this.requestMenuHandle = MenuManager.Instance.openAmbassadorTrialInGameTitle(AmbassadorTrialInGameTitle.TypeEnum.InGame_VR);
                        }
                        else
                        {
                            this.requestMenuHandle = MenuManager.Instance.openAmbassadorTrialInGameTitle(AmbassadorTrialInGameTitle.TypeEnum.InGame);
                        }
                    }
                    else
                    {
                        MenuManager.Instance.closeAmbassadorTrialInGameTitle();
                    }
                    break;
                case RequestTargetMenuEnum.AmbassadorTrialObjective:

                    if (RequestType == RequestTypeEnum.Open)
                    {
                        this.requestMenuHandle = MenuManager.Instance.openAmbassadorTrialObjective();
                    }
                    else
                    {
                        MenuManager.Instance.closeAmbassadorTrialObjective();
                    }
                    break;
            }

            // Open with waiting is the only combination left running. For example, Open with
            // isWaitOpenMenuClose false ends here, while true moves the end to update.
            if((RequestType == RequestTypeEnum.Open && !isWaitOpenMenuClose) || 
                RequestType == RequestTypeEnum.Close)
            {
                // Closeはリクエストしたら必ず終わり 
                arg.notifyActionEnd(); 
            }
        }
    }
}
