namespace app.wwise
{
    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_SYSTEM_HIGHLIGHT : TRIGGER_BASE
	{
        /// <summary>ファイルハイライト</summary>
        public const uint SND_DF_HIGHLIGHT_FILE = 3297131164u;

        /// <summary>会話ハイライト</summary>
        public const uint SND_DF_HIGHLIGHT_TEXT = 1198300189u;

        /// <summary>絆ハイライト</summary>
        public const uint SND_DF_HIGHLIGHT_INTERACT_ICON = 4214559043u;
    }

}
