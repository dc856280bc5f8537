/*
 * Data asset holding the editable list of file entries that FileDataManager indexes by title name.
 */
using System.Collections.Generic;
using via.attribute;

namespace app
{
	/// <summary>
	/// ファイルの設定
	/// </summary>
	public class FileSettings : via.UserData
	{
		[DataMember]
		[DescriptionAttribute("ファイルの設定")]
		private List<FileData> _Settings = new List<FileData>();
		public List<FileData> Settings
		{
			get
			{
				return _Settings;
			}
		}
	}

}
