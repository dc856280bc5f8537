/*
 * Shows the satiety gauge by using the panel's animation frame as a meter. Playback is stopped on
 * open, and the frame is set to the service's CurrentSatietyLevelRate then and on every open
 * update, so a rate of 50 puts the panel at frame 50.
 */
using via;

namespace app
{
    /// <summary>
    /// 満腹度ゲージ
    /// </summary>
    public class SatietylevelGage : MenuBase
    {
        #region メソッド

        /// <summary>
        /// 開始時初期化
        /// </summary>
        protected override void onAwake()
        {
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        protected override void onStart()
        {
        }

        /// <summary>
        /// 表示する際の処理
        /// </summary>
        protected override void onOpen()
        {
            this.PanelElement.Play = false;
            // With no satiety service, the frame keeps its previous value.
            if (BirthdayGameMaster.SatietyLevelService != null)
            {
                this.PanelElement.PlayFrame = BirthdayGameMaster.SatietyLevelService.CurrentSatietyLevelRate;
            }
        }

        /// <summary>
        /// 閉じる際の処理
        /// </summary>
        protected override void onClose()
        {
        }

        /// <summary>
        /// 閉じた際の処理
        /// </summary>
        protected override void onClosed()
        {
        }

        /// <summary>
        /// Open時 更新
        /// </summary>
        protected override void onOpenUpdate()
        {
            if (BirthdayGameMaster.SatietyLevelService != null)
            {
                this.PanelElement.PlayFrame = BirthdayGameMaster.SatietyLevelService.CurrentSatietyLevelRate;
            }
        }

        #endregion
    }
}
