namespace app.wwise
{
    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_SYSTEM_FF : TRIGGER_BASE
	{
        /// <summary>カラーバー開始音</summary>
        public const uint SND_DF_SYSTEM_ID_FF_START_COLOR_BAR = 897642217u;

        /// <summary>カラーバーTV起動音</summary>
        public const uint SND_DF_SYSTEM_ID_FF_START_COLOR_BAR_END = 2171333926u;

        /// <summary>カラーバー終了音</summary>
        public const uint SND_DF_SYSTEM_ID_FF_END_COLOR_BAR = 1028442118u;

        /// <summary>カラーバーTV起動音</summary>
        public const uint SND_DF_SYSTEM_ID_FF_END_COLOR_BAR_END = 2864855277u;
    }

}
