/*
 * Lets the player step a display brightness level from 0 to 10 with Left and Right. The level is
 * previewed live: a gamma derived from it is written to the renderer, and it drives the frame of a
 * gauge panel. The level is stored in the system save data when the player confirms or cancels.
 * onOpen loads the saved level and picks the guide icon, and onOpenUpdate reads input and calls
 * setGammaLv on every frame. In BootFlow mode, Decide saves the level and opens the next
 * first-boot menu, and Cancel returns to the language menu. In Normal mode only Cancel closes,
 * saving the level.
 */
namespace app
{
    /// <summary>
    /// メニュー画面
    /// </summary>
    public class AdjustBrightnessGUI : MenuBase
    {
        // モードの場合分け
        public enum ModeDef
        {
            BootFlow,//起動時の使用
            Normal,//ターン中使用
        }

        /// <summary>
        /// onOpen reads this for the guide icon, and onOpenUpdate reads it to choose which commands
        /// close the menu, so set it before the menu opens; if it is never set it is BootFlow, the
        /// enum's first value.
        /// </summary>
        public ModeDef Mode{get;set;}

        public static readonly uint STRG_BACK = via.str.makeHash("SND_DF_SYSTEM_ID_OPTION_BACK");
        public static readonly uint STRG_CURSOL = via.str.makeHash("SND_DF_SYSTEM_ID_OPTION_CURSOL");
        public static readonly uint STRG_DECIDE = via.str.makeHash("SND_DF_SYSTEM_ID_OPTION_SAVE_CURSOL");

        /// <summary>
        /// Number of levels, so valid levels run from 0 to 10; the centre level, 11 / 2 = 5, maps
        /// to the unmodified centre gamma.
        /// </summary>
        private const int _GammaLvNum = 11;
        private SystemData _saveData;
        /// <summary>
        /// Starts at the centre level 5, but onOpen replaces it with the saved value.
        /// </summary>
        private int _GammaLv = 5;
     
        private GUIElementCache<via.gui.Panel> _GaugePanel;

        //=============================================================================
        //! オープン開始時処理.
        //=============================================================================
        protected override void onOpen()
        {
            // セグメント移動
            setSegment(GUISegmentOrder.FirstBootMenu);
            _GaugePanel = new GUIElementCache<via.gui.Panel>("c_cutin/cutin/c_parts_gauge/c_gage", GUIControl);
            
            if (_GaugePanel != null) {
                // The gauge animation is stopped so that setGammaLv can set its frame directly
                // from the level.
                _GaugePanel.Element.Play = false;
            }
            _saveData = SingletonBehavior<SaveDataManager>.Instance._SystemSaveData;

            //セーブされている値を取得する
            _GammaLv = _saveData.Display_Brightness.getValue();

            GuideIcon.SettingData guideSetting;
            switch (Mode)
            {
                case ModeDef.BootFlow: guideSetting = new GuideIcon.SettingData("guide0", via.gui.MsgID.Display_Brightness_Comment); break;
                case ModeDef.Normal: guideSetting = new GuideIcon.SettingData("guide3", via.gui.MsgID.Display_Brightness_Comment); break;
                default: guideSetting = new GuideIcon.SettingData("guide3", via.gui.MsgID.Display_Brightness_Comment); break;
            }
            startGuideIcon(guideSetting);
            _GaugePanel = new GUIElementCache<via.gui.Panel>("c_cutin/cutin/c_parts_gauge/c_gage", GUIControl);
        }

        //=============================================================================
        //! クローズ開始時処理.
        //=============================================================================
        protected override void onClose()
        {
            endGuideIcon();
        }

        //=============================================================================
        //! クローズ完了時処理.
        //=============================================================================
        protected override void onClosed()
        {
        }

        //=============================================================================
        //! オープン中更新処理.
        //=============================================================================
        protected override void onOpenUpdate()
        {
            //入力処理
            int inputGamaLv = _GammaLv;
            // Right wins when both directions repeat. Clamping keeps the level within 0 to 10, so
            // Right at level 10 leaves it unchanged and plays no cursor sound.
            if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(app.Command.UICommandID.Right))
            {
                inputGamaLv = via.math.clamp(_GammaLv + 1, 0, _GammaLvNum - 1);
            }
            else if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(app.Command.UICommandID.Left))
            {
                inputGamaLv = via.math.clamp(_GammaLv - 1, 0, _GammaLvNum - 1);
            }
            // The cursor sound plays only when the clamped level actually differs from the current
            // one.
            if (inputGamaLv != _GammaLv)//ギャマレベルがが変わった時
            {
                //カーソル移動音
                MenuSound.triggerSystem(2219099867u);
            }
            //値設定
            setGammaLv(inputGamaLv);
            //コマンド処理
            if (Mode == ModeDef.BootFlow && SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Decide))
            {
                // The level is written to save data only here and in the two Cancel branches;
                // moving the cursor changes only the live renderer gamma.
                RequestClose = true;

                //決定音を鳴らす
                MenuSound.triggerSystem(STRG_DECIDE);

                //設定を反映して保存
                _saveData.Display_Brightness.setValue(inputGamaLv);

                // On both platforms, the first setting menu opens when the scene transition
                // controller's EnableBehavior is set. Otherwise PS4 continues to the ReNet menu,
                // and other platforms continue to screen area adjustment in boot-flow mode.
                if (OptionManager.isPlatformPS4())
                {
                    if ( AAASceneTransitionController.EnableBehavior )
                    { SingletonBehavior<MenuManager>.Instance.openFirstSettingMenu(FirstSettingMenu.ModeDef.Normal); }
                    else
                    { SingletonBehavior<MenuManager>.Instance.openFirstReNetMenu(FirstReNetMenu.ModeDef.Normal); }
                }
                else
                {
                    if ( AAASceneTransitionController.EnableBehavior )
                    { SingletonBehavior<MenuManager>.Instance.openFirstSettingMenu(FirstSettingMenu.ModeDef.Normal); }
                    else
                    { SingletonBehavior<MenuManager>.Instance.openScreenAreaAdjustGUI(app.ScreenAreaAdjustGUI.ModeDef.BootFlow); }
                }
            }
            //戻る
            else if (Mode == ModeDef.Normal && SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Cancel))
            {
                RequestClose = true;

                //戻るSE
                MenuSound.triggerSystem(STRG_BACK);

                //設定を反映して保存
                _saveData.Display_Brightness.setValue(inputGamaLv);
            }
            else if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Cancel))
            {
                // This branch is reached by Cancel in any mode other than Normal, that is
                // BootFlow, so cancelling during first boot saves the level and goes back to the
                // language menu.
                RequestClose = true;

                //戻るSE
                MenuSound.triggerSystem(STRG_BACK);

                //設定を反映して保存
                _saveData.Display_Brightness.setValue(inputGamaLv);

                SingletonBehavior<MenuManager>.Instance.openFirstLanguageGUI(FirstLanguageGUI.ModeDef.Back);
            }
        }

        //=============================================================================
        //! ギャマレベルを設定する
        //=============================================================================
        private void setGammaLv(int gammaLv)
        {
            _GammaLv = gammaLv;

            // setGammaLv runs on every update frame, so this reasserts the renderer gamma each
            // frame while the menu is open.
            via.render.Renderer.Gamma = getGammaValue(gammaLv);

            //ゲージ
            if (_GaugePanel != null)
            {
                // The gauge frame equals the level: frame 0 at level 0, frame 10 at level 10.
                _GaugePanel.Element.PlayFrame = gammaLv;
            }
        }

        //=============================================================================
        //! ギャマレベルからギャマの値を返す
        //=============================================================================
        private float  getGammaValue(int gammaLv)
        {
            // Maps the level linearly around the centre. rate runs from -1 at level 0 to +1 at
            // level 10, and GammaValAmountChange scaled by rate is subtracted from GammaValCenter.
            // For example, level 7 gives diff 2 and rate 2 / 5 = 0.4, so the result is
            // GammaValCenter - 0.4 * GammaValAmountChange; level 0 gives GammaValCenter +
            // GammaValAmountChange.
            int centerLv = _GammaLvNum / 2;
            int diff = gammaLv - centerLv;
            if (diff == 0)
            {
                // Level 5 returns the centre value directly, without the subtraction.
                return SingletonBehavior<OptionManager>.Instance.GammaValCenter;
            }

            float rate = (float)diff / centerLv;//-1~1
    
            float gammaValue = SingletonBehavior<OptionManager>.Instance.GammaValCenter - SingletonBehavior<OptionManager>.Instance.GammaValAmountChange *  rate;
    
            return gammaValue;
        }
    }
}
