/*
 * Links message IDs to speakers and facial motions through a list of Data entries, each with a
 * search string. A message name matches an entry when it contains that string after its first
 * character. findMotionListName cuts the name after the match to get a motion list name, then
 * reads the four characters that follow the next character as a motion ID. getCharacter returns
 * the first target of the first matching entry whose Update is true, or falls back to the player.
 */
using System.Collections.Generic;

using app;
using via;
using via.attribute;

namespace app
{
	public class FacialObjectLinkData : UserData
	{
		/// <summary>
		/// DynamicDisplayName refers to the Comment field, so each entry is labelled with its
		/// comment text.
		/// </summary>
		[DynamicDisplayName("Comment")]
		[System.Serializable]
		public class Data
		{
			[DataMember]
			private string Comment = "コメント";

			[Description("MessageID文字列中のどれを検索して紐付けるか（c32_em3450なら、em3450をEm3400ゾイに紐付ける）")]
			public string SearchFromMessageID = "";

			[Description("優先的に紐付ける対象（話す人のオブジェクト）")]
			public List<ObjectID> TargetIDList = new List<ObjectID>();

			[Description("対象がなければ現在プレイヤーを紐付ける")]
			public bool IsUsePlayerWhenNotFound = false;
		}

		/// <summary>
		/// リンクデータ
		/// </summary>
		public System.Collections.Generic.List<Data> linkData
		{
			// Returns the serialized list itself, so any change made through it changes LinkData.
			get { return LinkData; }
		}

		/// <summary>
		/// メッセージIDの検索に当てはまるモーションリスト名とモーションIDを取得する
		/// </summary>
		public bool findMotionListName(string msgName, out string motlistName, out int motID)
		{
			// Entries are tried in list order. An entry whose ID cannot be parsed falls through to
			// the next one, but an ID out of range ends the search.
			foreach (var LinkData in linkData)
			{
				string tmpName = LinkData.SearchFromMessageID;
				if (string.IsNullOrEmpty(tmpName) == false && msgName.Contains(tmpName))
				{
					int idx = msgName.IndexOf(tmpName);
					// A match at index 0 is skipped, and the next entry is tried.
					if (idx > 0)
					{
						// Example: msgName "c32_em3100_0300" with search "em3100". IndexOf returns
						// 4, so idx becomes 10 and tmp becomes "c32_em3100".
						idx += LinkData.SearchFromMessageID.Length; // c32_em3100の300は、em3100の末尾3文字目から
						string tmp = msgName.Substring(0, idx);
						int motionID = -1;
						// idx is now 11, and 11 + 4 = 15 fits the 15-character name, so
						// Substring(11, 4) gives "0300", which parses to 300.
						++idx; // _ をスキップ
						if (idx + 4 <= msgName.Length)
						{
							// モーションID
							if (System.Int32.TryParse(msgName.Substring(idx, 4), out motionID))
							{
								// TryParse accepts a leading minus sign, so four characters can
								// still give a negative ID; that exits the loop and the method
								// returns false.
								if(motionID < 0 || motionID > 9999)
								{
									break;
								}

								motID = motionID;
								motlistName = tmp;
								return true;
							}
						}
					}
				}
			}
			// When no entry yields an ID, the out parameters get -1 and an empty string.
			motID = -1;
			motlistName = "";
			return false;
		}

		/// <summary>
		/// メッセージIDの検索に当てはまるキャラクタ情報
		/// </summary>
		public GameObject getCharacter(string msgName)
		{
			foreach (var LinkData in linkData)
			{
				string tmpName = LinkData.SearchFromMessageID;
				if (string.IsNullOrEmpty(tmpName) == false && msgName.Contains(tmpName))
				{
					// Unlike findMotionListName, the first entry matching after index 0 returns
					// here even when no character is found.
					int idx = msgName.IndexOf(tmpName);
					if (idx > 0)
					{
						GameObject obj = null;
						// IDを優先して検索する
						foreach(var target in LinkData.TargetIDList)
						{
							// Targets are tried in order. An object is kept only if its Update is
							// true; otherwise obj goes back to null and the next target is tried.
							if (target.isValid)
							{
								GameManager.getCharacter(target, ref obj);
								if(obj != null)
								{
									if(obj.Update) break;
									obj = null;
								}
							}
						}

						// The player is used as a fallback only when this flag is set and no
						// target qualified.
						if(LinkData.IsUsePlayerWhenNotFound && obj == null)
						{
							obj = GameManager.getPlayer();
						}
						return obj;
					}
				}
			}
			return null;
		}

		[MultilineTextBox]
		[ReadOnly(true)]
		[DataMember]
		private string ComponentComment = "MessageIDから文字列（SearchFromMessageID）を検索して、話す人のオブジェクトと紐付けます。";

		[DataMember]
		private System.Collections.Generic.List<Data> LinkData = new System.Collections.Generic.List<Data>();
	}
}
