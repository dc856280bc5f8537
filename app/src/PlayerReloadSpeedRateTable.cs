/*
 * Serialized table that maps a level to a reload speed ratio. getReloadSpeedRate clamps the level
 * into range and returns 1 when the table is empty.
 */
using System.Collections.Generic;
using System.ComponentModel;
using via;
using via.attribute;

namespace app
{
	using DescriptionAttribute = via.attribute.DescriptionAttribute;

	/// <summary>
	/// プレイヤーリロード速度比率テーブルユーザーデータ
	/// </summary>
	public class PlayerReloadSpeedRateTable : via.UserData
	{
		/// <summary>
		/// デフォルトのリロード速度比率
		/// </summary>
		[Hide]
		public const float DefaultReloadSpeedRate = 1f;

		/// <summary>
		/// リロード速度比率の取得処理
		/// </summary>
		/// <param name="level">抑制剤使用レベル</param>
		/// <returns>リロード速度比率</returns>
		public float getReloadSpeedRate( int level )
		{
			// The literal 1f equals DefaultReloadSpeedRate and is returned unchanged when the list
			// is empty, because last is then -1.
			float result = 1f;

			int last = ReloadSpeedRateList.Count - 1;
			if ( 0 <= last )
			{
				level	= math.clamp( level, 0, last );
				result	= ReloadSpeedRateList[ level ];
			}

			return	result;
		}

		[DataMember]
		[Description( "抑制剤使用レベルに対するプレイヤーリロード速度比率" )]
		List<float> ReloadSpeedRateList = new List<float>();
	}
}
