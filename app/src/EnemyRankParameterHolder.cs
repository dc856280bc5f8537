/*
 * Serializable data that picks the enhancement parameters for the game's current rank from a list
 * of per-rank units. EnemyRankParameter holds animation speed rates together with damage, stun and
 * rank-point multipliers.
 */
using System.Collections.Generic;
using via.attribute;

namespace app
{
	//　敵の強化パラメータ
	[System.Serializable]
	public class EnemyRankParameterHolder : via.UserData
	{
		/// <summary>
		/// Every read scans all units and returns the parameters of the highest rank not above the
		/// game rank. For example, units ranked 0, 3 and 6 at game rank 5 give rank 3's parameters.
		/// It returns null when the list is empty or no unit qualifies. Because the test uses
		/// &lt;=, the later of two equal-rank units wins.
		/// </summary>
		public EnemyRankParameter currentRankParameter
		{
			get{
				EnemyRankParameter currentRankParameter = null;
				int maxRank = 0;

				int currentRank = GameManager.Instance.getGameRank();

				foreach(Unit unit in Units)
				{
					if( currentRank >= unit.Rank && maxRank <= unit.Rank )
					{
						maxRank = unit.Rank;
						currentRankParameter = unit.RankParameter;
					}
				}

				return currentRankParameter;
			}
		}


		[DataMember]
		private List<Unit> Units = new List<Unit>();	//ランクごとの強化パラメータの設定

		[System.Serializable]
		public class Unit
		{
			/// <summary>
			/// The editor slider limits Rank to 0 through 9.
			/// </summary>
			[DataMember]
			//強化ランク設定
			[via.attribute.Slider( 0 , 9 )]
			public int Rank;

			[DataMember]
			//パラメーター設定
			public EnemyRankParameter RankParameter;
		}
	}


	[System.Serializable]
	public class EnemyRankParameter : via.UserData
	{
		//　アニメーション再生レートのタイプ
		public enum SpeedRateType
		{
			None = 0,		//　設定しないのであれば、デフォルトスロット設定を使用
			Attack = 1,		//　攻撃再生レート
			Damage = 2,		//　被弾再生レート
			Move = 3,		//　移動再生レート
		}

		/// <summary>
		/// These three rates default to 0.0, while the multipliers below default to 1.0.
		/// </summary>
		[Description("敵のアニメーション移動系再生レート")]
		public float AnimationSpeedRateForMove = 0.0f;
		[Description("敵のアニメーション攻撃系再生レート")]
		public float AnimationSpeedRateForAttack = 0.0f;
		[Description("敵のアニメーション被弾系再生レート")]
		public float AnimationSpeedRateForDamage = 0.0f;
		
		[Description("プレイヤーが与えるダメージ倍率")]
		public float AttackRate = 1.0f;
		[Description("プレイヤーが与えるひるみ倍率")]
		public float StunRate = 1.0f;

		[Description("プレイヤーが受けるダメージ倍率")]
		public float DamageRate = 1.0f;
		

		[Description("プレイヤーから攻撃された際のランクポイント加算率")]
		public float AddRankPointForDamage = 1.0f;
		[Description("プレイヤーが攻撃された際のランクポイント加算率")]
		public float AddRankPointForAttack = 1.0f;
	}
}
