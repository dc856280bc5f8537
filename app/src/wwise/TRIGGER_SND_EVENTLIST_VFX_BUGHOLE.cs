namespace app.wwise
{
    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_VFX_BUGHOLE : TRIGGER_BASE
	{
        /// <summary>穴破壊SE（主に着弾音）</summary>
        public const uint SND_FSM_CH3_LVD_SE_EM3100_BUGHOLE1 = 3567719602u;

        /// <summary>穴破壊環境音SE</summary>
        public const uint SND_FSM_CH3_LVD_SE_EM3100_BUGHOLE1_LP = 3770234589u;

        /// <summary>穴破壊SE（主に着弾音）</summary>
        public const uint SND_FSM_CH3_LVD_SE_EM3100_BUGHOLE2 = 2846869468u;

        /// <summary>穴破壊環境音SE</summary>
        public const uint SND_FSM_CH3_LVD_SE_EM3100_BUGHOLE2_LP = 3474549058u;

        /// <summary>穴破壊SE（主に着弾音）</summary>
        public const uint SND_FSM_CH3_LVD_SE_EM3100_BUGHOLE3 = 3978669957u;

        /// <summary>穴破壊環境音SE</summary>
        public const uint SND_FSM_CH3_LVD_SE_EM3100_BUGHOLE3_LP = 2903342914u;

        /// <summary>穴破壊SE（主に着弾音）</summary>
        public const uint SND_FSM_CH3_LVD_SE_EM3100_BUGHOLE4 = 3631043614u;

        /// <summary>穴破壊環境音SE</summary>
        public const uint SND_FSM_CH3_LVD_SE_EM3100_BUGHOLE4_LP = 641413292u;

        /// <summary>穴の環境音SEを停止（BUGHOLE1）</summary>
        public const uint SND_FSM_STOP_CH3_LVD_SE_EM3100_BUGHOLE1_LP = 4108493534u;

        /// <summary>穴の環境音SEを停止（BUGHOLE2）</summary>
        public const uint SND_FSM_STOP_CH3_LVD_SE_EM3100_BUGHOLE2_LP = 3264540438u;

        /// <summary>穴の環境音SEを停止（BUGHOLE3）</summary>
        public const uint SND_FSM_STOP_CH3_LVD_SE_EM3100_BUGHOLE3_LP = 2902410083u;

        /// <summary>穴の環境音SEを停止（BUGHOLE4）</summary>
        public const uint SND_FSM_STOP_CH3_LVD_SE_EM3100_BUGHOLE4_LP = 2604548006u;
    }

}
