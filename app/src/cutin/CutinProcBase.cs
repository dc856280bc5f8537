namespace app.cutin
{
    /// <summary>
    /// カットイン(選択肢表示)の処理
    /// </summary>
    public class CutinProcBase
    {
        /// <summary>
        /// GUIコントロール
        /// </summary>
        private via.gui.GUIController _GUICtrl;
        /// <summary>
        /// カットインを識別するためのカテゴリ情報
        /// </summary>
        private CutinMenu.Category _Category;
        /// <summary>
        /// VR時のカットインのトラックパラメータの参照Index
        /// </summary>
        private int _VrTrackParamIndex;

        /// <summary>
        /// VR用のカットインかを判断する
        /// </summary>
        public bool isVrCutin { get { return _Category == CutinMenu.Category.VR; } }

        /// <summary>
        /// カットインを識別するためのカテゴリ情報
        /// </summary>
        public CutinMenu.Category Category { get { return _Category; } }

        /// <summary>
        /// VR時のカットインのトラックパラメータの参照Index
        /// </summary>
        public int VrTrackParamIndex { get { return _VrTrackParamIndex; } }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="category">カテゴリ</param>
        public CutinProcBase(CutinMenu.Category category, int vrTrackParamIndex)
        {
            // The category decides isVrCutin and, through CutinMenu, which menu layout and input
            // handler are used; the track index is only read when a VrGuiBehavior exists.
            _Category = category;
            _VrTrackParamIndex = vrTrackParamIndex;
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        /// <param name="guiControl">対象のGUIコントロール</param>
        public virtual void setup(via.gui.GUIController guiControl)
        {
            // Derived procedures that override this should call the base so the stored controller
            // is set before update runs.
            _GUICtrl = guiControl;
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <returns>終了するか</returns>
        public virtual bool update()
        {
            // The base procedure reports finished on its first update, so a bare cutin closes on
            // the frame after it opens.
            return true;
        }
    }
}
