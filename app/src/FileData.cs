using System;
using via.attribute;

namespace app
{
	/// <summary>
	/// Member of buffer array for FileSettings
	/// </summary>
	[Serializable]
	[DynamicDisplayName("DisplayName")]
	public class FileData
	{

		[DataMember]
		private string _Comment = "";

		/// <summary>
		/// Editor label only: the title text plus the comment, or just the comment when no title is
		/// set.
		/// </summary>
		[BrowsableAttribute(false)]
		[IgnoreDataMemberAttribute]
		private string DisplayName
		{
			get
			{
				if (TitleMsgId != System.Guid.Empty)
				{
					return via.gui.message.get(TitleMsgId) + "(" + _Comment + ")";
				}
				else
				{
					return "(" + _Comment + ")";
				}
			}
		}

		[DescriptionAttribute("タイトルのメッセージID")]
		[MessageIdAttribute]
		public Guid TitleMsgId = Guid.Empty;	/// title' message ID

		[DescriptionAttribute("本文のメッセージID")]
		[MessageIdAttribute]
		public Guid DescMsgId = Guid.Empty;	/// text' message ID

		[DescriptionAttribute("ファイル表示時にタイトルを表示する？")]
		public bool IsShowTitleInFileDisp = true;	/// file dispplay flag

		[DescriptionAttribute("ファイルリストに表示する？")]
		public bool IsDispFileList = true;	/// files list flag

		[DescriptionAttribute("背景の絵のファイル名。空欄は背景非表示。")]
		public string FileArtName = "";	/// files art name

		/// <summary>
		/// When set, releasing this file also unlocks the file with this title, without counting it
		/// toward the achievement.
		/// </summary>
		[MessageIdAttribute]
		[DescriptionAttribute("取得したことにするファイルのタイトルのメッセージID。未設定で自分自身のみを取得。")]
		public Guid GettingFileTitleMsgId = Guid.Empty;
	}
}
