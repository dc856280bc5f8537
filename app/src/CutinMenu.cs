/*
 * Hosts a cutin driven by a CutinProcBase object taken from a cutin handle. Call setCutinHandle
 * before the menu opens: it stores the proc, sets the display segment and VR tracking index, and
 * picks the list input handler by category. onOpen passes the GUI controller to the proc's setup.
 * Each update closes the menu as soon as the proc's update returns true, which the base proc does
 * on its first update. For two-choice procs, the cursor sound plays on selection changes except
 * the first one after opening.
 */
namespace app
{
    public class CutinMenu : MenuBase
    {
        /// <summary>
        /// カットインメニューのカテゴリ
        /// </summary>
        public enum Category
        {
            Normal,    //通常テキスト用
            VR     //スコープ用
        }

        private app.cutin.CutinProcBase _Proc;
        private via.gui.SimpleList ChoiceSimpleList;
        private bool IsSkipFirstCursolSound;

        /// <summary>
        /// カットインメニューのカテゴリから、メニュー名を取得するメソッド
        /// MenuManager用。
        /// </summary>
        /// <param name="cat">対象のカテゴリ</param>
        /// <param name="menuHolderName">取得するメニューホルダー名</param>
        /// <param name="menuName">取得するメニュー名</param>
        public static void getMenuName(Category cat, out string menuHolderName, out string menuName)
        {
            // Normal and VR both use the Common holder with their own menu names; any other value
            // logs an error and falls back to CutinMenu.
            switch (cat)
            {
                case Category.Normal:
                    menuHolderName = "Common";
                    menuName = "E3CutinMenu";
                    break;

                case Category.VR:
                    menuHolderName = "Common";
                    menuName = "CutinMenuVR";
                    break;

                default:
                    via.debug.errorLine("CutinMenu.getMenuName:対応していないカテゴリが指定されました。デフォルトのカットインが使用されます。");
                    menuHolderName = "Common";
                    menuName = "CutinMenu";
                    break;
            }
        }

        /// <summary>
        /// カットインメニューのカテゴリから、表示Segmentをセットするメソッド
        /// MenuManager用。
        /// </summary>
        /// <param name="cat">対象のカテゴリ</param>
        public void setSegment(Category cat)
        {
            GUISegmentOrder segment;
            // Every category, including unknown ones, lands on the Cutin segment; only unknown
            // values also log an error.
            switch (cat)
            {
                case Category.Normal:
                    segment = GUISegmentOrder.Cutin;
                    break;

                case Category.VR:
                    segment = GUISegmentOrder.Cutin;
                    break;

                default:
                    via.debug.errorLine("CutinMenu.setSegment:対応していないカテゴリが指定されました。デフォルトのカットインのSegmentが使用されます。");
                    segment = GUISegmentOrder.Cutin;
                    break;
            }
            base.setSegment(segment);
        }

        /// <summary>
        /// 自処理
        /// </summary>
        protected override void onStart()
        {
            // Segment指定
            base.setSegment(GUISegmentOrder.Cutin);

            //リストを取得
            ChoiceSimpleList = GUIControl.getObject<via.gui.SimpleList>("c_cutin/cutin0");
            if (ChoiceSimpleList != null)
            {
                //カーソル用SE
                ChoiceSimpleList.SelectionChanged = onSelectionChanged;
            }
        }

        /// <summary>
        /// パラメータを設定
        /// </summary>
        /// <param name="cutinHandle"></param>
        public void setCutinHandle(app.cutin.CutinHandleBase cutinHandle)
        {
            _Proc = cutinHandle.Proc;
            //表示Segmentをセット
            setSegment(_Proc.Category);

            //VR時のトラッキングパラメータをセット
            if (VrGuiBehavior != null)
            {
                VrGuiBehavior.setActiveTrackingParam(_Proc.VrTrackParamIndex);
            }

            //VR用カットインはStick左右を無効に（明示的にVRカットイン用コマンドハンドラを利用する）
            via.gui.SimpleList list = GUIControl.getObject<via.gui.SimpleList>("c_cutin/cutin0");
            // VR cutins use the menu manager's VR cutin input handler and all others use the
            // default list handler; nothing is set when the list is not found.
            if (_Proc.Category == Category.VR)
            {
                if (list != null)
                {
                    list.InputCheckEvent = SingletonBehavior<MenuManager>.Instance.Command.defaultListInputEvent_VrCutin;
                }
            }
            else
            {
                if (list)//VR用だとnullが入るので
                {
                    list.InputCheckEvent = SingletonBehavior<MenuManager>.Instance.Command.defaultListInputEvent;
                }
            }
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        protected override void onOpen()
        {
            // Re-armed on each open, so the first selection change after opening plays no cursor
            // sound.
            IsSkipFirstCursolSound = true;
            // If setCutinHandle was never called, _Proc is null, and the menu neither sets the
            // proc up nor closes itself from onOpenUpdate.
            if (_Proc != null)
            {
                _Proc.setup(GUIControl);
            }
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        protected override void onOpenUpdate()
        {
            if (_Proc != null)
            {
                bool isEnd = _Proc.update();
                if (isEnd)
                {
                    RequestClose = true;
                }
            }
        }

        /// <summary>
        /// リスト選択変更イベント
        /// </summary>
        void onSelectionChanged()
        {
            //選択肢カットインの場合、カーソル移動音
            if (_Proc is app.cutin.CutinProc2Choice)
            {
                //最初の１回は音を再生しない
                if (IsSkipFirstCursolSound)
                {
                    IsSkipFirstCursolSound = false;
                    return;
                }

                MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Cursol);
            }
        }
    }
}
