/*
 * Shows a floating bonus-time popup. setupParam stores the bonus, passes it through
 * MathEx.decimalPlace with 2, adds it to the shared timer service, and keeps it for the time text.
 * Once the menu is open, each frame counts DrawSec down while the object drifts upward, and the
 * object is destroyed when the countdown passes zero.
 */
namespace app
{
using System;

    public class BirthdayBonusGUI : MenuBase
    {
        public Single DrawSec;
        
        public Single Speed;
        
        private Boolean isSetup;
        
        private SetupParamClass SetupParam;
        
        private via.gui.Text TimeText;
        
        private UIWorldPosAttach ConvertMat;
        
        protected override void onAwake()
        {
            ConvertMat = GameObject.getComponent<UIWorldPosAttach>();
            if (ConvertMat != null)
            {
                ConvertMat.setTarget(GameObject);
            }
        }
        
        protected override void onStart()
        {
            open();
        }
        
        protected override void onOpen()
        {
        TimeText = getGUIElement<via.gui.Text>("/main/time_get/m_time");
            // The text is filled only when setupParam ran before open. Because onStart opens the
            // menu, setupParam must be called before this object's start for the bonus to appear.
            if (TimeText != null && isSetup)
            {
        TimeText.Message = SetupParam.BonusSec.ToString();
            }
        }
        
        protected override void onClose()
        {
        }
        
        protected override void onClosed()
        {
        }
        
        protected override void onOpenUpdate()
        {
        drawProc();
        }
        
        public void setupParam(SetupParamClass param)
        {
            SetupParam = param;
            isSetup = true;
            param.BonusSec = (System.Single)MathEx.decimalPlace(param.BonusSec, 2);
            if (BirthdayGameMaster.TimerService != null)
            {
                BirthdayGameMaster.TimerService.addBonusTime(param.BonusSec);
            }
        }
        
        private void drawProc()
        {
        // With the defaults, 0.8 s of countdown at 0.2 units per second lifts the popup about 0.16
        // units. MenuBase holds off onOpenUpdate for the first 0.2 s after open, so the popup
        // lives about one second in all.
        DrawSec -= via.Application.ElapsedSecond;
            if (DrawSec < 0)
            {
                if (ConvertMat != null)
                {
                    ConvertMat.setTarget(null);
                }
                via.GameObject.destroy(GameObject);   
            }
        GameObject.Transform.Position += via.vec3.AxisY * via.Application.ElapsedSecond * Speed;
        }

        public BirthdayBonusGUI()
        {
            this.DrawSec=0.8f;
            this.Speed=0.2f;
        }
        
        public class SetupParamClass
        {
            public SetupParamClass(System.Single sec = 1.0f)
            {
                BonusSec = sec;
            }
            
            public Single BonusSec;
        }
    }
}
