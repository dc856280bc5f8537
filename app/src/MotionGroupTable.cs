/*
 * Holds serialized motion-group data: a motion bank path, a format version and a list of groups,
 * reached through the table's enumerator. Each group carries flags for start-frame adjustment,
 * repeat requests and loop use, a move type, connection candidates and optional loop motions. Each
 * candidate keeps an ordered list of MotionInfo entries fetched by index. A MotionInfo names a
 * motion either by bank ID, bank type and motion ID or by a state name, as its Type says, plus a
 * minimum start frame.
 */
using System;
using System.Collections.Generic;
using via;

namespace app
{

	//----------------------------------------
	/// Motion遷移テーブル.
	//----------------------------------------
	public class MotionGroupTable : via.UserData
	{
		[via.attribute.DataMember()]
		private    string  MotionBankPath;

		[via.attribute.DataMember()]
		private    uint    Version = 1;
		/// <summary>
		/// Version starts at 1 unless the data sets it, while CurrentVersion is 2 (EnableBankType);
		/// VersionNo has no member for 1.
		/// </summary>
		public uint version { get { return Version; } }
		/// <summary>
		/// Cast from the int-based VersionNo, so CurrentVersion is 2.
		/// </summary>
		public static readonly uint CurrentVersion = (uint)VersionNo.EnableBankType;

		[via.attribute.DataMember()]
		private    List< Group > Groups = new List<Group>();

		/// <summary>
		/// A public GetEnumerator is enough for C# foreach, so callers can loop over the table's
		/// groups directly without IEnumerable being implemented.
		/// </summary>
		public IEnumerator< Group > GetEnumerator()
		{
			return this.Groups.GetEnumerator();
		}

		public enum VersionNo : int
		{
			Initial		 = 0,
			EnableBankType = 2, // MotionInfoにbankType(どのバンクかを識別する) を追加したバージョン.
		}

		//----------------------------------------
		// グループを区別するタイプ.
		//----------------------------------------
		public enum GroupType : int
		{
			Other = 0,
			One,
			LeftRight,
			Strafe
		}

		//----------------------------------------
		// 移動の種類
		//----------------------------------------
		public enum MoveTypeEnum : int
		{
			Other = 0,
			Idle,
			Walk,
			Run,
		}

		//----------------------------------------
		// グループ.
		//----------------------------------------
		[System.Serializable]
		public class Group
		{
			[via.attribute.DataMember()] private MotionGroupID GroupID = new MotionGroupID(new Guid(), 0, 0);
			public MotionGroupID groupID { get { return this.GroupID; } }


			[via.attribute.DataMember()] private string Comment;
			[via.attribute.DataMember()] private string ProgramName;

			[via.attribute.DataMember()] private bool IsDisableAdjustStartFrame = false;
			public bool isDisableAdjustStartFrame { get { return this.IsDisableAdjustStartFrame; } }

			[via.attribute.DataMember()] private bool IsAlwaysStartFromNotLoopMotion = false;
			public bool isAlwaysStartFromNotLoopMotion { get { return this.IsAlwaysStartFromNotLoopMotion; } }

			[via.attribute.DataMember()] private bool IsAcceptSameRequest = false;
			public bool isAcceptSameRequest { get { return this.IsAcceptSameRequest; } }

			[via.attribute.DataMember()] private GroupType GroupType;

			[via.attribute.DataMember()] private MoveTypeEnum MoveType;
			public MoveTypeEnum moveType { get { return this.MoveType; } }

			[via.attribute.DataMember()] private List< Candidate > ConnectionCandidates = new List<Candidate>();
			/// <summary>
			/// Exposed as IEnumerable so callers iterate the candidates without the property
			/// offering Add or Remove.
			/// </summary>
			public IEnumerable< Candidate > connectionCandidates { get { return this.ConnectionCandidates; } }

			// ループモーション.
			[via.attribute.DataMember()] private bool IsUseLoopMotion = false;
			[via.attribute.DataMember()] private List< MotionInfo > LoopMotions = new List<MotionInfo>();

			public bool isUseLoopMotion { get { return this.IsUseLoopMotion; } }
			/// このグループに設定されているループモーションを取得する.
			public MotionInfo getLoopMotion(int loopType)
			{
				// The empty check comes first, so an empty list yields null even when
				// IsUseLoopMotion is true. Otherwise loopType indexes LoopMotions directly, e.g.
				// loopType 1 needs at least two entries.
				if (this.LoopMotions.Count <= 0) return null;
				else if (this.IsUseLoopMotion == false) return null;
				return this.LoopMotions[loopType];
			}


			public override string ToString()
			{
				// Gives ProgramName as the group's display text, which is null when none was set.
				return this.ProgramName;
			}
		}

		//----------------------------------------
		// 候補情報.
		//----------------------------------------
		[System.Serializable]
		public class Candidate
		{
			[via.attribute.DataMember()] private Guid GUID = new Guid();

			[via.attribute.DataMember()] private string Comment;

			[via.attribute.DataMember()] private List<MotionInfo> Motions = new List<MotionInfo>();

			public MotionInfo getMotion( int index )
			{
				// An index at or past Count yields null, e.g. with 3 motions index 3 returns null
				// rather than throwing.
				if (this.Motions.Count <= index) return null;
				return this.Motions[index];
			}
		}

		//----------------------------------------
		// モーション情報.
		//----------------------------------------
		[System.Serializable]
		public class MotionInfo
		{
			public enum InfoType : int
			{
				Motion = 0,
				State = 1,
			}
			/// どういう方式の断片モーション情報か.
			[via.attribute.DataMember( aliasName = "Type" )] private InfoType Type = InfoType.Motion;
			/// <summary>
			/// Both the bank and motion IDs and StateName are stored whatever the Type; readers
			/// pick which to use from it.
			/// </summary>
			public InfoType type { get { return this.Type; } }

			/// モーションバンクのバンクIDを指定する.
			[via.attribute.DataMember( aliasName = "BankID" )] private UInt32 BankID = 0;
			public UInt32 bankID { get { return this.BankID; } }

			/// どのモーションバンクかを識別するためのもの.
			[via.attribute.DataMember()]
			private UInt32 BankType = 0;
			/// <summary>
			/// Keeps its default 0 in data written before the EnableBankType version.
			/// </summary>
			public UInt32 bankType { get { return BankType; } }

			/// モーションバンクのモーションIDを指定する.
			[via.attribute.DataMember( aliasName = "MotionID" )] private UInt32 MotionID = 0;
			public UInt32 motionID { get { return this.MotionID; } }

			[via.attribute.DataMember( aliasName = "StateName" )] private string StateName;
			public string stateName { get { return this.StateName; } }

			/// モーション切り替え時の最小開始位置(この値以下だった場合、この値を利用する).
			[via.attribute.DataMember( aliasName = "MinStartFrame" )] private float MinStartFrame = -1;
			/// <summary>
			/// Defaults to -1.
			/// </summary>
			public float minStartFrame { get { return this.MinStartFrame; } }
		}
	}
} // namespace app
