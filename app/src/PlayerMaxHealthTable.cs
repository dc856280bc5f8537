/*
 * Serialized table that maps a level to a maximum health value, read through getMaxHealth with
 * clamping and a fixed fallback.
 */
using System.Collections.Generic;
using System.ComponentModel;
using via;
using via.attribute;

namespace app
{
	using DescriptionAttribute = via.attribute.DescriptionAttribute;

	/// <summary>
	/// プレイヤー最大体力テーブルユーザーデータ
	/// </summary>
	public class PlayerMaxHealthTable : UserData
	{
		/// <summary>
		/// デフォルトの最大体力
		/// </summary>
		[Hide]
		public const float DefaultMaxHealth = 1000f;

		/// <summary>
		/// 最大体力の取得処理
		/// </summary>
		/// <param name="level">興奮剤使用レベル</param>
		/// <returns>最大体力</returns>
		public float getMaxHealth( int level )
		{
			float result = DefaultMaxHealth;

			// last is -1 for an empty list, so DefaultMaxHealth is returned. Otherwise level is
			// clamped: with 3 entries, level 7 reads index 2 and level -1 reads index 0.
			int last = MaxHealthList.Count - 1;
			if ( 0 <= last )
			{
				level	= math.clamp( level, 0, last );
				result	= MaxHealthList[ level ];
			}

			return	result;
		}

		[DataMember]
		[Description( "興奮剤使用レベルに対するプレイヤー最大体力値" )]
		List<float> MaxHealthList = new List<float>();
	}
}
