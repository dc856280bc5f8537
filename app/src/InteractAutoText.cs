/*
 * Shows a 2D text for this object through an InteractUtilDispText2D helper. setAutoInteract starts
 * it only when InteractManager has no current interaction object. Each frame, lateUpdate projects
 * the object to the screen and turns the text on or off by camera distance and the view check. It
 * then copies _AutoTextParam into the helper and updates it. The interaction ends once the helper
 * reports off or another interaction becomes current.
 */
namespace app
{
    /// <summary>
    /// オートで文章表示だけ行うデバッグ用インタラクト。
    /// </summary>
    public class InteractAutoText : InteractObjectBase      
    {
        [via.attribute.DataMemberAttribute]
        private InteractAutoText.Param _AutoTextParam = new InteractAutoText.Param();

        /// <summary>
        /// Runtime helper, not serialized. Its settings are overwritten from _AutoTextParam every
        /// frame in syncDispTextParam.
        /// </summary>
        [System.NonSerialized]
        private InteractUtilDispText2D _DispText = new InteractUtilDispText2D();
        public override void setAutoInteract(via.GameObject userObject)
        {
            // Does nothing while already showing or while another interaction is current, so
            // repeated calls neither restart nor stack the display.
            if (IsDetailSearch == false)
            {
                if(!isNowOtherInteract())
                {
                    IsDetailSearch = true;
                    _UserObject = userObject;
                    successInteract();
                    _DispText.on();
                }
            }
        }

        protected override void doAwake()
        {
            _InteractCategory = InteractObjectBase.Category.AutoInteract;
            base.doAwake();
        }

        protected void endInteract()
        {
            IsDetailSearch = false;
        }

        public override void lateUpdate()
        {
            if (IsDetailSearch)
            {
                //テキスト表示位置取得
                via.vec3 txtPos = GetTextPosition();
                // Only x and y are screen coordinates. The z from GetTextPosition is a flag, and a
                // negative value hides the text.
                _DispText.DispPos.x = txtPos.x;
                _DispText.DispPos.y = txtPos.y;
                _MainCamera = app.SingletonBehavior<app.CameraManager>.Instance.mainCamera;
                if (_MainCamera != null)
                {
                    via.vec3 pos = _MainCamera.GameObject.Transform.Position - GameObject.Transform.Position;
                    // Distance is measured from the main camera, not from the user object. With
                    // EndDispDistance 3, a camera 3.5 away switches the text off and coming back
                    // within 3 switches it on again. With no camera, the on or off state is left
                    // as it was.
                    float distance = via.vector.length(pos);
                    if (distance > _AutoTextParam.EndDispDistance || txtPos.z < 0)
                    {
                        _DispText.off();
                    }
                    else 
                    {
                        _DispText.on();
                    }
                }
                ////表示させたいテキストパラメーターをテキスト表示クラスへ送る
                syncDispTextParam();

                // Parameters are synced before update, so edits to _AutoTextParam apply in the
                // same frame.
                _DispText.update();
                // IsDetailSearch stays set across frames until the helper reports off or
                // InteractManager gets a current interaction object.
                if (_DispText.isOff() || isNowOtherInteract())
                {
                    IsDetailSearch = false;
                }
            }

            base.lateUpdate();
        }

        /// <summary>
        /// 他のインタラクトを表示しているか？
        /// </summary>
        private bool isNowOtherInteract()
        {
            if (InteractManager.NowInteractObject != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// テキスト表示位置取得
        /// </summary>
        /// <returns>画面座標</returns>
        private via.vec3 GetTextPosition()
        {
            // Stays all zero when there is no main camera, so z is 0 and the text is not hidden by
            // the view check.
            via.vec3 screenPos = via.vec3.Zero;
            _MainCamera = app.SingletonBehavior<app.CameraManager>.Instance.mainCamera;
            via.GameObject gobj = GameObject;
            if (_MainCamera != null)
            {
                via.vec2 v2 = via.math.worldPos2ScreenPos(gobj.Transform.Position,
                                        _MainCamera.ViewMatrix, _MainCamera.ProjectionMatrix, via.SceneManager.MainView.Size);
                screenPos.x = v2.x;
                screenPos.y = v2.y;
                screenPos.z = 0;
                //カメラに対して正面より前にあるか判定
                if (app.MathEx.isFrontDeg(_MainCamera.GameObject.Transform, gobj.Transform.Position, 180f))
                {
                    // z becomes -1 when isFrontDeg with a 180 degree range returns true for this
                    // object against the camera transform. lateUpdate then switches the text off.
                    screenPos.z = -1;
                }
            }
            return screenPos;
        }

        /// <summary>
        /// 表示させたいテキストパラメーターをテキスト表示クラスへ送る
        /// </summary>
        private void syncDispTextParam()
        {
            _DispText.DispString = _AutoTextParam.DispString;
            _DispText.FontSize = _AutoTextParam.FontSize;
            _DispText.FontColor = _AutoTextParam.FontColor;
            _DispText.IsCentering = _AutoTextParam.IsCentering;
            _DispText.IsVertical = _AutoTextParam.IsVertiacal;
            _DispText.FadeInSpeed = _AutoTextParam.FadeInSpeed;
            _DispText.FadeOutSpeed = _AutoTextParam.FadeOutSpeed;
        }

        /// <summary>
        /// インタラクト中の移動ポーズを利用するか
        /// </summary>
        public override bool isMoveInteractPause()
        {
            return true;
        }

        /// <summary>
        /// Authoring settings, copied into _DispText field by field every frame. IsVertiacal feeds
        /// the helper's IsVertical.
        /// </summary>
        [System.Serializable]
        public class Param
        {
            [via.attribute.DescriptionAttribute("縦書き？")]
            public bool IsVertiacal = false;

            [via.attribute.DescriptionAttribute("フェードインスピード")]
            public float FadeInSpeed = 1;

            [via.attribute.DescriptionAttribute("フェードアウトスピード")]
            public float FadeOutSpeed = 7;


            //表示制御系
            [via.attribute.DescriptionAttribute("非表示にする距離")]
            public float EndDispDistance = 3f;

            //文字列表示系
            [via.attribute.DescriptionAttribute("表示する文字列。MessageIDが指定されてたらこちらは無視される。")]
            public string DispString = "";

            [via.attribute.DescriptionAttribute("フォントサイズ")]
            public int FontSize = 14;

            [via.attribute.DescriptionAttribute("フォントカラー")]
            public via.Color FontColor = via.Color.White;

            [via.attribute.DescriptionAttribute("センタリングする？")]
            public bool IsCentering = true;
        }
    }
}/////////////// end of file
