namespace app.wwise
{
    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_SYSTEM_BIRTHDAY : TRIGGER_BASE
	{
        /// <summary>ディッシュ設置音</summary>
        public const uint SND_FSM_SYSTEM_PLACE_DISH = 1286189499u;

        /// <summary>扉アンロック音</summary>
        public const uint SND_DF_SYSTEM_ID_BIRTHDAY_UNLOCK_DOOR = 937698706u;

        /// <summary>決定音/退室音</summary>
        public const uint SND_DF_SYSTEM_ID_BIRTHDAY_EXIT = 237788312u;

        /// <summary>カーソル移動</summary>
        public const uint SND_DF_SYSTEM_ID_BIRTHDAY_CURSOR = 1842034387u;

        /// <summary>プレイゲーム</summary>
        public const uint SND_DF_SYSTEM_ID_BIRTHDAY_PLAYGAME = 833607764u;

        /// <summary>ステージセレクト</summary>
        public const uint SND_DF_SYSTEM_ID_BIRTHDAY_STAGE_SELECT_CHOOSE = 2490057151u;

        /// <summary>ステージ決定/ステージ退室</summary>
        public const uint SND_DF_SYSTEM_ID_BIRTHDAY_STAGE_SELECT_EXIT = 3162921607u;

        /// <summary>ステージスタート</summary>
        public const uint SND_DF_SYSTEM_ID_BIRTHDAY_STAGE_SELECT_GAMESTART = 1242883678u;
    }

}
