/*
 * Indexes the file entries of a FileSettings asset by the name of each title message ID, and
 * tracks which entries the player has released as name strings in a FileSaveData. The constructor
 * builds the dictionary once, and lookups, the released list and the counts read from it and from
 * the save data. releaseData adds a file's name, plus the optional second file named by
 * GettingFileTitleMsgId, and only the first of these bumps the achievement counter. setSaveData
 * stores a copy, while getSaveData returns the live object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.attribute;
using app;

namespace app
{
	/// <summary>
	/// ゲーム中に確認・取得できるようなファイル。
	/// 推理ゲームで取得する証拠品などを想定。
	/// </summary>
	public class FileDataManager
	{
		FileSettings _FileSettings;
		/// <summary>
		/// Keyed by message name rather than Guid, matching the names kept in the save data.
		/// </summary>
		Dictionary<string, FileData> _DicSettings = new Dictionary<string, FileData>();
		FileSaveData _FileSaveData = new FileSaveData();

		public FileDataManager(FileSettings fileSettings)
		{
			setup(fileSettings);
		}

		public FileSaveData getSaveData()
		{
			return this._FileSaveData;
		}
		public void setSaveData(FileSaveData fileSaveData)
		{
			this._FileSaveData = fileSaveData.duplicate();
		}

		/// <summary>
		/// ファイルデータを探す。
		/// </summary>
		/// <param name="titleMsgId">タイトルのメッセージID</param>
		/// <returns>見つからないとnull。</returns>
		public FileData findData(Guid titleMsgId)
		{
			var msgName = via.gui.message.getName(titleMsgId);
			if (string.IsNullOrWhiteSpace(msgName))
			{
				debug.errorLine("メッセージIDから名前の取得に失敗。ファイルのデータが正常に取得できませんでした。");
				return null;
			}
			return findData(msgName);
		}

		/// <summary>
		/// ファイルデータを探す。
		/// </summary>
		/// <param name="id">タイトルのメッセージIDの名前</param>
		/// <returns>見つからないとnull。</returns>
		public FileData findData(string id)
		{
			FileData result;
			_DicSettings.TryGetValue(id, out result);
			return result;
		}

		/// <summary>
		/// ファイルデータリストを作成する。
		/// </summary>
		/// <returns></returns>
		public List<FileData> createEnableDataList()
		{
			List<FileData> dataList = new List<FileData>();

			if(_FileSaveData != null)
			{
				FileData fd;
				// The list follows release order. Names with no matching setting are skipped, so
				// it can be shorter than getUnlockedFileNum.
				foreach (var enableId in _FileSaveData.ReleaseFileIds)
				{
					_DicSettings.TryGetValue(enableId, out fd);
					if (fd != null)
					{
						dataList.Add(fd);
					}
				}
			}

			return dataList;
		}

		public int getUnlockedFileNum()
		{
			// Counts the stored names, which may include names that have no entry in the settings.
			return _FileSaveData.ReleaseFileIds.Count;
		}
		public int getMaxFileNum()
		{
			return _DicSettings.Count;
		}

		/// <summary>
		/// 指定したファイルの内容を開放する。
		/// </summary>
		public void releaseData(FileData data)
		{
			var msgName = via.gui.message.getName(data.TitleMsgId);
			if (!_FileSaveData.ReleaseFileIds.Contains(msgName))
			{
				_FileSaveData.ReleaseFileIds.Add(msgName);
				if (SingletonBehavior<Achievement>.Instance != null)
				{
					SingletonBehavior<Achievement>.Instance.addCount(Achievement.VariablesTagID.CountOfFiles);
				}
			}

			// 取得したことにするファイルがあるなら登録
			if(data.GettingFileTitleMsgId != System.Guid.Empty)
			{
				var getFileMsgName = via.gui.message.getName(data.GettingFileTitleMsgId);
				if (!_FileSaveData.ReleaseFileIds.Contains(getFileMsgName))
				{
					_FileSaveData.ReleaseFileIds.Add(getFileMsgName);
				}
			}
		}

		private bool isReleaseData(string id)
		{
			if (_FileSaveData == null)
			{
				return false;
			}
			return _FileSaveData.ReleaseFileIds.Contains(id);
		}

		// 以下private
		// ...................................................

		void setup(FileSettings fileSettings)
		{
			_FileSettings = fileSettings;

			setupDicSettings(_FileSettings);
		}

		void setupDicSettings(FileSettings fileSettings)
		{
			lock (_DicSettings)
			{
				_DicSettings.Clear();
				foreach (var data in fileSettings.Settings)
				{
					// Entries with an empty title ID are reported and left out of the dictionary.
					if (data.TitleMsgId == System.Guid.Empty)
					{
						debug.errorLine("ファイルのタイトルのメッセージIDが設定されていません！インデックス=" + fileSettings.Settings.IndexOf(data).ToString());
						continue;
					}
					var msgName = via.gui.message.getName(data.TitleMsgId);
					// For a duplicate name the first entry wins; later ones are reported and
					// skipped.
					if (_DicSettings.ContainsKey(msgName))
					{
						debug.errorLine("ファイルで同じタイトルメッセージIDが複数設定されています。インデックス=" + fileSettings.Settings.IndexOf(data).ToString());
						continue;
					}

					_DicSettings.Add(msgName, data);
				}
			}
		}
	}

}
