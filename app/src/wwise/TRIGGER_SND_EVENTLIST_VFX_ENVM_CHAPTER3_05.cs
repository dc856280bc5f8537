namespace app.wwise
{
    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_VFX_ENVM_CHAPTER3_05 : TRIGGER_BASE
	{
        /// <summary>S0805（船）波音SE開始</summary>
        public const uint EFF_START_05ECA62F703245CEB64ABC1516949CA2 = 415232556u;

        /// <summary>S0805（船）波音SE停止</summary>
        public const uint EFF_STOP_05ECA62F703245CEB64ABC1516949CA2 = 4236713675u;
    }

}
