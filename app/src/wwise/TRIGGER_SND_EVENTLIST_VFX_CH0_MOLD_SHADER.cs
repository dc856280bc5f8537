namespace app.wwise
{
    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_VFX_CH0_MOLD_SHADER : TRIGGER_BASE
	{
        /// <summary>カビシェーダー制御（床面）</summary>
        public const uint SND_DF_MOLD_SPREAD_FLOOR = 2020935678u;

        /// <summary>カビシェーダー制御（天面）</summary>
        public const uint SND_DF_MOLD_SPREAD_CEILING = 1432101569u;

        /// <summary>カビシェーダー制御（壁面１）</summary>
        public const uint SND_DF_MOLD_SPREAD_WALL_1 = 2469023099u;

        /// <summary>カビシェーダー制御（壁面２）</summary>
        public const uint SND_DF_MOLD_SPREAD_WALL_2 = 2978107209u;

        /// <summary>カビシェーダー制御（床面中央部）</summary>
        public const uint SND_DF_MOLD_SPREAD_CENTER = 1610525108u;
    }

}
