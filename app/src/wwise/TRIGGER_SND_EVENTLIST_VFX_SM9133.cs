namespace app.wwise
{
    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_VFX_SM9133 : TRIGGER_BASE
	{
        /// <summary>【急所攻撃できるSM9133破撃時】カビールに当たる音</summary>
        public const uint EFF_START_2F103A1C5BE44AB1B2EC0F23F54A37D5 = 1229198378u;
    }

}
