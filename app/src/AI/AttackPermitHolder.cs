/*
 * Chooses which AttackPermitUserData asset applies at the current game rank. current starts from
 * the default asset and scans the rank entries, returning the asset of the highest-ranked entry
 * whose Rank does not exceed the game rank.
 */
namespace app.AI
{
	//-----------------------------------------------------------
	/// <summary>
	/// AttackPermitUserDataのホルダー
	/// </summary>
	[System.Serializable]
	public class AttackPermitHolder : via.UserData
	{
		/// <summary>
		/// ランク毎の具象AttackPermitアセット管理
		/// </summary>
		[System.Serializable]
		public class Unit
		{

			/// <summary>
			/// The rank threshold from which this entry applies, between 0 and 9 in the editor.
			/// </summary>
			[via.attribute.DataMember]
			[via.attribute.Slider(0, 9)]
			[via.attribute.Description("ランク指定")]
			public int Rank;


			[via.attribute.DataMember]
			[via.attribute.Description("AttackPermitUserData アセット指定")]
			public AttackPermitUserData	AttackPermit;
		}

		[via.attribute.DataMember]
		[via.attribute.Description("デフォルトのAttackPermitUserDat アセット指定")]
		private AttackPermitUserData defaultAttackPermit;

		//-----------------------------------------------------------
		/// <summary>
		/// 現在アクティブなアセットを取得
		/// </summary>
		public AttackPermitUserData current
		{
			get
			{
				// デフォルトの設定
				AttackPermitUserData tempAttackPermit = this.defaultAttackPermit;
				// Starts at 0, so an entry with Rank 0 replaces the default at every rank of 0 or
				// above.
				int maxRank = 0;
				int rank = GameManager.Instance.getGameRank();
				foreach (var unit in this.Units)
				{
					// 当該ランクで最も優先されるAttackPermitを探す
					if (rank >= unit.Rank && maxRank <= unit.Rank)
					{
						maxRank = unit.Rank;
						tempAttackPermit = unit.AttackPermit;
					}
				}
				return tempAttackPermit;
			}
		}

		// ランク単位の設定値
		[via.attribute.DataMember]
		private System.Collections.Generic.List<Unit> Units = new System.Collections.Generic.List<Unit>();
	}
}
