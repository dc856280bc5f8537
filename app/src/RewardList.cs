/*
 * An editor-authored table that maps a reward ID to a RewardData asset and to the game mode it
 * belongs to. getData searches the list in order and returns the first entry whose ID matches, or
 * null. With duplicate IDs, later entries are never returned. Data.getRewardString builds the
 * cut-in text: one line per reward entry, then a blank line and any explanatory info lines.
 */
using System;
using System.Collections.Generic;
using via;
using via.gui;
using via.attribute;
using via.userdata;

namespace app
{
	/// <summary>
	/// リワードリスト
	/// </summary>
	[Serializable]
	public class RewardList : UserData
	{
		/// <summary>
		/// 個々のデータ
		/// </summary>
		[Serializable]
		[DynamicDisplayName("RewardID")]
		public class Data
		{
			/// <summary>
			/// ID
			/// </summary>
			[Description("RewardID")]
			[DataMember]
			string _RewardID = "";

			/// <summary>
			/// どのゲームモードに対するリワードか
			/// </summary>
			[Description("どのゲームモードに対するリワードかを設定")]
			[DataMember]
			RewardData.GameMode _UnlockTarget;

			/// <summary>
			/// リワードの中身
			/// </summary>
			[Description("リワード内容を設定したUserData")]
			[DataMember]
			RewardData _Reward;

			[MultilineTextBox]
			[DataMember]
			string _Comment = "";

			#region Getter

			[IgnoreDataMember]
			[Browsable(false)]
			public string RewardID { get { return _RewardID; } }

			[IgnoreDataMember]
			[Browsable(false)]
			public RewardData.GameMode UnlockTarget { get { return _UnlockTarget; } }

			[IgnoreDataMember]
			[Browsable(false)]
			public RewardData Reward { get { return _Reward; } }

			#endregion
			#region Getter

			[IgnoreDataMember]
			[Browsable(false)]
			public string Comment { get { return _Comment; } }

			#endregion

			/// <summary>
			/// 報酬名称取得
			/// </summary>
			public string getRewardString()
			{
				var strs = new List<string>();
				var infoStrs = new List<string>();

				bool gotItem = false;
				foreach (var reward in Reward.Datas)
				{
					strs.Add(reward.getRewardString());

					switch (reward.Type)
					{
						case RewardData.RewardType.GameMode:
							// An extra info line is added only when a main-game reward unlocks the
							// birthday mode.
							if (UnlockTarget == RewardData.GameMode.Main && reward.GameMode == RewardData.GameMode.BirthdayGame)
							{
								infoStrs.Add(message.get(MsgID.Cutin_Result_02));
							}
							break;

						case RewardData.RewardType.Weapon:			gotItem = true; break;
						case RewardData.RewardType.Item:			gotItem = true; break;
						case RewardData.RewardType.SkillItem:		gotItem = true; break;
					}
				}

				// Item-type rewards add their info lines once, however many item entries there
				// are, and UnlockTarget decides which lines.
				if (gotItem)
				{
					switch (UnlockTarget)
					{
						case RewardData.GameMode.Main:
							infoStrs.Add(message.get(MsgID.Cutin_Result_03));
							break;

						case RewardData.GameMode.BirthdayGame:
							infoStrs.Add(message.get(MsgID.Cutin_Result_04));
							infoStrs.Add(message.get(MsgID.Cutin_Result_05));
							break;
					}
				}

				// For example, rewards "A" and "B" with one info line "I" give "A\nB\n\nI"; with
				// no info lines the result is "A\nB".
				String str = join("\n", strs);

				if (infoStrs.Count > 0)
				{
					str += "\n\n";
					str += join("\n", infoStrs);
				}
				return str;
			}

			string join(string separator, List<string> strs)
			{
				string result = "";
				for (int i = 0; i < strs.Count; ++i)
				{
					result += strs[i];
					// A separator goes after every element but the last: ["a","b","c"] gives
					// "a\nb\nc", one element gives "a", and an empty list gives "".
					if (strs.Count > 1 && i < strs.Count - 1) { result += separator; }
				}
				return result;
			}
		}

		/// <summary>
		/// リワードデータ
		/// </summary>
		[IgnoreDataMember]
		[Browsable(false)]
		public List<Data> Datas { get { return _Datas; }}
		[DataMember]
		List<Data> _Datas = new List<Data>();

		/// <summary>
		/// リワードデータ取得
		/// </summary>
		public Data getData(string rewardID)
		{
			foreach (Data data in _Datas)
			{
				// IDs are compared with ordinal string equality, and null comes back if nothing
				// matches.
				if (data.RewardID == rewardID) { return data; }
			}
			return null;
		}
	}
}
