/*
 * Shows a region-dependent logo slideshow, then hands off to a first-language menu and then to the
 * next scene folder. start picks the Japan or other logo object and subscribes requestEnd to the
 * slide component's fade event, so ShowIndex always holds the id of the last fade. update lets the
 * skip button skip slides, except canSkip blocks skipping while Japan's rating slide is showing.
 * Once the logo GUI disables itself, update opens the language menu once. After that menu closes,
 * update requests the next folder once.
 */
using System;
using via;
using via.attribute;
using via.gui;
using via.hid;
using Debug = via.debug;
using app;
using app.vr;

namespace AppE3
{
    public class E3LogoControl : VrBehavior
    {
        /// <summary>
        /// Ordered like the slide ids: canSkip compares the fade-event id against Cero's numeric
        /// value, 3.
        /// </summary>
        private enum E3UILogoJP
        {
            None,
            FennefenLogo,
            SoftLogo,
            Cero,
            ReEngineLogo
        }

        private enum E3UILogoESRB
        {
            None,
            FennefenLogo,
            SoftLogo,
            ESRB,
            ReEngineLogo
        }

        //ロゴ表示用のオブジェクト
        public GameObjectRef LogoObjectJP;
        public GameObjectRef LogoObjectOther;
        public GameObjectRef LogoObjectESRB;

        public GameObjectRef BGObject;

        //アニメ用のコンポーネント
        private via.gui.GUI LogoGUICommponent;
        private via.gui.SystemImageSlide SystemImageSlideComponent;
        /// <summary>
        /// Call counter for onStereoMode, used to act on every second call.
        /// </summary>
        private int WaitRequest;

        private app.MenuHandle firstLanguageHandle;

        private GameObjectRef LogoObject;


        override public void start()
        {
            base.start();

            if (RegionRecognizer.region == RegionType.Japan)
            {
                LogoObject = LogoObjectJP;
            }
            else
            {
                LogoObject = LogoObjectOther;
            }

            // update reads LogoGUICommponent.Enabled every frame, so start must run first and the
            // chosen object must carry a GUI component.
            LogoGUICommponent = LogoObject.Target.getComponent<via.gui.GUI>();
            SystemImageSlideComponent = LogoObject.Target.getComponent<via.gui.SystemImageSlide>();

            var Instance = SystemImageSlideComponent;
            // Each fade event passes a slide id; requestEnd stores it for canSkip.
            Instance.FadeEvent += requestEnd;

            LogoObject.Target.UpdateSelf = true;
            LogoObject.Target.DrawSelf = true;

            BGObject.Target.DrawSelf = false;
        }

        uint ShowIndex = 0;
        bool nextRequestCall = false;

        public override void update()
        {
            base.update();

            // Skipping is only tried while the slide object is still updating.
            Boolean isLogolUpdate = SystemImageSlideComponent != null && SystemImageSlideComponent.GameObject.Update;

            if (isLogolUpdate && isButtonInputSkip() && canSkip() )
            {
                SystemImageSlideComponent.skip();
            }

            // A disabled logo GUI marks the end of the slideshow; the null handle makes the
            // language menu open only once, and the return skips the rest of this frame.
            if (!LogoGUICommponent.Enabled && firstLanguageHandle == null)
            {
                firstLanguageHandle = SingletonBehavior<MenuManager>.Instance.openE3FirstLanguageGUI(E3FirstLanguageGUI.ModeDef.Normal);
                return;
            }
            else if (firstLanguageHandle != null && firstLanguageHandle.isClosed() && nextRequestCall == false)
            {
                // nextRequestCall keeps this from firing again on later frames while the closed
                // handle is still held.
                SingletonBehavior<E3SceneManager>.Instance.requestNextFolder();
                nextRequestCall = true;
            }
        }

        public override void onDestroy()
        {
            base.onDestroy();
        }

        private void requestEnd(via.gui.FadeMode mode, uint id)
        {
            ShowIndex = id;
        }

        protected override void onStereoModeEnter()
        {
            
        }

        protected override void onStereoMode()
        {
            // Post-increment: the first call sees 0 and sets 1, the second sees 1, resets to 0 and
            // requests 2D, so the request goes out on every second call.
            if (WaitRequest++ > 0)
            {
                WaitRequest = 0;
                SingletonBehavior<E3SceneManager>.Instance.request2DVr(VrSystemService.Request2DVRTypeEnum.TitleScreen);
            }
        }

        protected override void onScreenModeEnter()
        {

        }


        protected override void onScreenMode()
        {
            base.onScreenMode();
        }

        private Boolean isButtonInputSkip()
        {
            if (SingletonBehavior<PadManager>.Instance.checkSkipButtonDown(false))
            {
                return true;
            }
            return false;
        }

        private Boolean canSkip()
        {
            // ShowIndex is uint; the int cast still compares numerically, so a Japan id of 3
            // returns false.
            if(RegionRecognizer.region == RegionType.Japan && ShowIndex == (int)E3UILogoJP.Cero )
            {
                return false;
            }

            return true;
        }
    }
}
