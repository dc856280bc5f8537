using System.Collections.Generic;
using via.attribute;

namespace app.AI
{
	/// <summary>
	/// The intervals (seconds) a MoldedCommonBoard waits between threats, grapples and slashes of
	/// one enemy type.
	/// </summary>
	[System.Serializable]
	public class MoldedCommonRankParameter : via.UserData
	{
		[DataMember]
		[Description("威嚇の間隔(秒)")]
		public float ThreatIntervalTime = 0.0f;

		[DataMember]
		[Description("組み付きの間隔(秒)")]
		public float GrappleIntervalTime = 0.0f;

		[DataMember]
		[Description("斬りつけの間隔(秒)")]
		public float SlashIntervalTime = 0.0f;
	}

	/// <summary>
	/// MoldedCommonRankParameter per game rank.
	/// </summary>
	[System.Serializable]
	public class MoldedCommonRankParameterHolder : via.UserData
	{
		/// <summary>
		/// The unit with the highest Rank not above the current game rank (the later one on equal
		/// ranks), or null when none qualifies.
		/// </summary>
		public MoldedCommonRankParameter current
		{
			get {
				MoldedCommonRankParameter current = null;
				int maxRank = 0;
				int currentRank = GameManager.Instance.getGameRank();

				foreach(Unit unit in Units)
				{
					if( currentRank >= unit.Rank && maxRank <= unit.Rank )
					{
						maxRank = unit.Rank;
						current = unit.RankParameter;
					}
				}

				return current;
			}
		}

		[DataMember]
		private List<Unit> Units = new List<Unit>();

		[System.Serializable]
		public class Unit
		{
			[DataMember]
			[via.attribute.Slider( 0 , 9 )]
			public int Rank;

			[DataMember]
			public MoldedCommonRankParameter RankParameter;
		}
	}
}
