namespace app.wwise
{
    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_VFX_EPV_CAVE_ROCK_FALL : TRIGGER_BASE
	{
        /// <summary>岩崩れ落ちる地面に着地するSE</summary>
        public const uint SND_EFX_VFX_CAVE_ROCK_FALL = 2151811913u;
    }

}
