/*
 * Copies two inspector flags into static fields during awake so other code can read them through
 * the static getters without holding a reference to this behavior. It then rebuilds the caption
 * language list and resets the main-menu system save data items. The statics are assigned before
 * those two manager calls, so anything they read through the getters already sees this instance's
 * values.
 */
using via;
using via.attribute;
using via.motion;
using via.fsm;
using app;

namespace app
{
    public class AAAOptionSettings : Behavior
    {
        /// <summary>
        /// These statics are shared by all instances and hold whatever the last awakened instance
        /// wrote; nothing in this class sets IsBehaviorEnabled back to false.
        /// </summary>
        static bool IsBehaviorEnabled;
        static bool IsDisableAimOptions;
        static bool IsDisableNonJEFIGS;

        public static bool isBehaviorEnabled
        {
            get { return IsBehaviorEnabled; }
        }

        public static bool isDisableAimOptions
        {
            get { return IsDisableAimOptions; }
        }

        public static bool isDisableNonJEFIGS
        {
            get { return IsDisableNonJEFIGS; }
        }

        [Description("照準アシスト、表示、色の設定項目をグレーアウト")]
        public bool DisableAimOptions;
        [Description("JEFIGS言語以外を選択できないようにする")]
        public bool DisableNonJEFIGS;

        public override void awake()
        {
            IsBehaviorEnabled = true;
            IsDisableAimOptions = DisableAimOptions;
            IsDisableNonJEFIGS = DisableNonJEFIGS;

            // Each manager call is skipped when its singleton is absent, while the static flags
            // above are still set.
            if (SingletonBehavior<OptionManager>.Instance != null)
            {
                SingletonBehavior<OptionManager>.Instance.createCaptionLanguageList();
            }
            if (SingletonBehavior<SaveDataManager>.Instance != null)
            {
                SingletonBehavior<SaveDataManager>.Instance._SystemSaveData.setDefaultAllItem(OptionMenu.ModeDef.MainMenu, false);
            }
        }


    }
}
