/*
 * VR version of the guide display. setGuide and setGuideIconVRCallIcon fill the description and
 * guide texts from a GuideIcon.SettingData, select the tracking parameter on VrGuiBehavior, and
 * show the description element only when its text was set. onAwake creates the element caches and
 * the SettingData instance that setGuideIconVRCallIcon copies into, so it must run before either
 * setter.
 */
using via;
using via.gui;
using via.wwise;
using via.physics;



namespace app
{
    public class GuideIconVR : MenuBase {
        private GUIElementCache<Control> _DescElement;
        private GUIElementCache<Text> _DescTextElement;
        private GUIElementCache<Text> _GuideTextElement;

        /// <summary>
        /// 直近の表示リクエスト設定
        /// </summary>
        public GuideIcon.SettingData SettingData { get; private set; }

        /// <summary>
        /// A null setting hides the description. Otherwise visibility follows only whether the
        /// description text element exists, even when Desc_MessageID is empty. The guide text uses
        /// the newline-joined string and becomes null for an unknown ID.
        /// </summary>
        public void setGuide(GuideIcon.SettingData setting)
        {
            bool activeFlg = false;
            if (setting != null)
            {
                if (_DescTextElement.Element != null)
                {
                    _DescTextElement.Element.MessageId = setting.Desc_MessageID;
                    activeFlg = true;
                }
                if (_GuideTextElement.Element != null)
                {
                    string guideString = SingletonBehavior<MenuManager>.Instance.GuideIconSetting.getGuideStringVertical(setting.GuideID);
                    _GuideTextElement.Element.Message = guideString;
                }
                if (VrGuiBehavior != null)
                {
                    VrGuiBehavior.setActiveTrackingParam(setting.VrTrackParamIndex);
                }
            }
            _DescElement.Element.Visible = activeFlg;
        }

        /// <summary>
        /// Differs from setGuide in three ways: it shows the description only when
        /// VrShowGuideMessage is set, leaves the guide text alone, and keeps a copy of the setting
        /// in SettingData.
        /// </summary>
        public void setGuideIconVRCallIcon(GuideIcon.SettingData setting)
        {

            bool activeFlg = false;
            if (setting != null)
            {
                if (setting.VrShowGuideMessage && _DescTextElement.Element != null)
                {
                    _DescTextElement.Element.MessageId = setting.Desc_MessageID;
                    activeFlg = true;
                }
                if (VrGuiBehavior != null)
                {
                    VrGuiBehavior.setActiveTrackingParam(setting.VrTrackParamIndex);
                }
            }

            if (setting != null)
            {
                setting.copyTo(SettingData);
            }
            _DescElement.Element.Visible = activeFlg;
        }



        protected override void onAwake()
        {
            setSegment(GUISegmentOrder.GuideIconVR);
            _DescElement = new GUIElementCache<Control>("/c_guide/guide/description", GUIControl);
            _DescTextElement = new GUIElementCache<Text>("/c_guide/guide/description/m_description", GUIControl);
            _GuideTextElement = new GUIElementCache<Text>("/c_guide/guide/btn/m_btn", GUIControl);
            SettingData = new GuideIcon.SettingData();
        }
    }
}
