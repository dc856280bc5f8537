/*
 * Settings that limit attack rights for each permit group. For each group they hold how many
 * rights can be held at once and how long re-granting waits after a right is returned, with
 * optional overrides by return reason. find returns the settings for one group, falling back to
 * Default.
 */
namespace app.AI
{
	//-----------------------------------------------------------
	/// <summary>
	/// 攻撃権の数を制限するための設定
	/// </summary>
	[System.Serializable]
	public class AttackPermitUserData : via.UserData
	{
		//-----------------------------------------------------------
		/// <summary>
		/// 攻撃権単位のパラメータ
		/// </summary>
		[System.Serializable]
		public class Unit
		{
			/// <summary>
			/// 攻撃権の返却理由別パラメータ
			/// </summary>
			[System.Serializable]
			public class IntervalUnit
			{
				public AttackPermitReturnReason Reason;
				/// <summary>
				/// Seconds to wait when a right is returned for this reason; it is used in place of
				/// the group's Interval.
				/// </summary>
				public float					Interval = 1.0f;
			}


			[via.attribute.DataMember]
			[via.attribute.Description("割当グループ指定")]
			public AttackPermitGroup    Group;

			/// <summary>
			/// The most rights the group may hold at once, between 1 and 5 in the editor.
			/// </summary>
			[via.attribute.Slider(1, 5)]
			[via.attribute.DataMember]
			[via.attribute.Description("割当可能回数")]
			public int                  Count = 1;

			[via.attribute.DataMember]
			[via.attribute.Description("再割当て可能になるまでの時間 (default)")]
			public float			    Interval = 1.0f;

			[via.attribute.Description("攻撃権の返却理由別パラメータ指定")]
			[via.attribute.DataMember]
			public System.Collections.Generic.List<IntervalUnit> IntervalUnits = new System.Collections.Generic.List<IntervalUnit>();
		}


		[via.attribute.DataMember]
		private Unit Default = new Unit();


		[via.attribute.DataMember]
		private System.Collections.Generic.List<Unit> Units = new System.Collections.Generic.List<Unit>();

		//-----------------------------------------------------------
		/// <summary>
		/// 該当するパラメータの発見
		/// </summary>
		/// <param name="group">指定パラメータグループ</param>
		/// <returns></returns>
		public Unit find(AttackPermitGroup group)
		{
			foreach (var item in this.Units)
			{
				// The first entry with a matching group wins, so a later duplicate for the same
				// group is never read.
				if (item.Group == group) return item;
			}
			// Groups with no entry share the Default settings.
			return Default;
		}
	}
}
