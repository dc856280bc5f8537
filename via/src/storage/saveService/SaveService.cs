/*
 * Static front for runtime-implemented save-data calls: slot- and dialog-based save, load and
 * remove, icon and detail setup, key flag input, and status properties. The nested wrapper turns
 * the native detail table into a read-only IList<SaveFileDetail>. It stores nothing; every member
 * asks getSaveFileDetailTblCount for the size and getSaveFileDetailTbl for each entry, so results
 * reflect the table at the moment of the call. Members that would change the list throw
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.storage.saveService
{
	[NativeType]
	public static class SaveService
	{
		/// <summary>
		/// Each read returns a new wrapper. Since it holds no state, reusing one gives the same
		/// results as reading the property again.
		/// </summary>
		public static WrappedArrayContainer_SaveFileDetailTbl SaveFileDetailTbl {
			get {
				return new WrappedArrayContainer_SaveFileDetailTbl ();
			}
		}

		public class WrappedArrayContainer_SaveFileDetailTbl : IList<SaveFileDetail>
		{
			public WrappedArrayContainer_SaveFileDetailTbl() { }

			public IEnumerator<SaveFileDetail> GetEnumerator()
			{
				// The count is read once when enumeration starts. Entries are then fetched one at
				// a time as MoveNext advances, so nothing is read until the caller iterates.
				int count = (int)SaveService.getSaveFileDetailTblCount ();
				for (int i = 0; i < count; ++i) {
					yield return SaveService.getSaveFileDetailTbl ((ulong)i);
				}
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			/// <summary>
			/// Add, Clear, Insert, Remove, RemoveAt and the indexer setter all throw, which matches
			/// IsReadOnly returning true.
			/// </summary>
			public void Add(SaveFileDetail item)
			{
				throw new NotSupportedException();
			}

			public void Clear()
			{
				throw new NotSupportedException();
			}

			public bool Contains(SaveFileDetail item)
			{
				// True only when IndexOf finds a match, so it follows the same reference
				// comparison.
				return IndexOf (item) != -1;
			}

			public void CopyTo(SaveFileDetail[] dst, int arrayIndex)
			{
				// Writes every entry into dst starting at arrayIndex; with count 3 and arrayIndex
				// 2 it fills dst[2] to dst[4]. There is no length check first, so a short array
				// throws IndexOutOfRangeException after the earlier slots have been written.
				int dstIndex = 0;
				int count = (int)SaveService.getSaveFileDetailTblCount ();
				for (int i = 0; i < count; ++i) {
					dst [arrayIndex + dstIndex] = SaveService.getSaveFileDetailTbl ((ulong)i);
					++dstIndex;
				}
				return;
			}

			public bool Remove(SaveFileDetail item)
			{
				throw new NotSupportedException();
			}

			public int Count
			{
				get
				{
					// Queried from the runtime on each access, not cached.
					return (int)SaveService.getSaveFileDetailTblCount ();
				}
			}

			public bool IsReadOnly
			{
				get { return true; }
			}

			public int IndexOf(SaveFileDetail item)
			{
				int count = (int)SaveService.getSaveFileDetailTblCount ();
				for (int i = 0; i < count; ++i) {
					// SaveFileDetail declares no == operator, so this is a reference comparison.
					// An item matches only if the same instance comes back for that index, and a
					// null item returns -1 unless an entry is null.
					if (item == SaveService.getSaveFileDetailTbl ((ulong)i)) {
						return i;
					}
				}
				return -1;
			}

			public void Insert(int index, SaveFileDetail item)
			{
				throw new NotSupportedException();
			}

			public void RemoveAt(int index)
			{
				throw new NotSupportedException();
			}

			public SaveFileDetail this[int index]
			{
				get
				{
					int count = (int)SaveService.getSaveFileDetailTblCount ();
					// Checked before the native call: with count 3, indexes 0 to 2 pass, and 3 or
					// -1 throws ArgumentOutOfRangeException.
					if (index < 0 || index >= count) {
						throw new ArgumentOutOfRangeException ();
					}
					return SaveService.getSaveFileDetailTbl ((ulong)index);
				}
				set
				{
					throw new NotSupportedException ();
				}
			}
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool addDataClass(string key, object dataObj);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		void cleanData();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool deleteData(string key);

		/// <summary>
		/// Takes an Int32 slot index, unlike getSaveFileDetailTbl, which takes a UInt64 position in
		/// the table.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		SaveFileDetail findSaveFileDetailTbl(Int32 slotIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("SystemSaveFileDetailプロパティを利用してください。")]
		public extern static
		void getSaveFileDetail(SaveFileDetail saveFileDetail);
		/// <summary>
		/// The nested wrapper still reads every entry through this method, even though the Obsolete
		/// message points callers at SaveFileDetailTbl.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("method via::storage::saveService::SaveService::getSaveFileDetailTbl() is deprecated. use wrapped property via::storage::saveService.SaveService.SaveFileDetailTbl instead.")]
		public extern static
		SaveFileDetail getSaveFileDetailTbl(UInt64 index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		UInt64 getSaveFileDetailTblCount();

		/// <summary>
		/// Returns a string per Int32 index; ShowSaveDataListMax and ShowSaveDataSeek below are the
		/// related properties.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		string getShowSaveDataList(Int32 index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("isUseSlotを利用してください。")]
		public extern static
		bool getUseSlotList(Int32 slot);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("isUseSlotを利用してください。")]
		public extern static
		bool getUseSlotListNoUpdate(Int32 slot);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool hasInstance();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool isUseSlot(Int32 slot);

		/// <summary>
		/// Load, remove and save each come in three forms returning bool: no argument, an explicit
		/// Int32 slot, and a slot dialog call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool loadSingle();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool loadSingle(Int32 slot);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool loadSlotDialog();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool removeSingle();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool removeSingle(Int32 slot);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool removeSlotDialog();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool saveSingle();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool saveSingle(Int32 slot);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool saveSlotDialog();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		void setCurrentUserIndex(UserIndex user_index);

		/// <summary>
		/// Both setIcon and setIconNew accept either a file path or a SaveIcon object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool setIcon(string filePath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool setIcon(SaveIcon icon);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool setIconNew(string filePath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		bool setIconNew(SaveIcon icon);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("SystemSaveFileDetailプロパティを利用してください。")]
		public extern static
		void setSaveFileDetail(SaveFileDetail saveFileDetail);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		void setSaveServiceMode(SaveServiceMode mode);

		/// <summary>
		/// The five-argument overload adds an isTimer flag to the up, down, OK and cancel flags.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		void updateKeyInput(bool isUp, bool isDown, bool isOK, bool isCancel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static
		void updateKeyInput(bool isUp, bool isDown, bool isOK, bool isCancel, bool isTimer);

		public extern static Type TypeInfo { get; }

		public extern static SaveState SaveState { get; }

		public extern static SaveResult LastSaveResult { get; }

		//エラーコードを返す
		public extern static int LastErrorCode { get; }

		public extern static SaveServiceSegmentType SaveServiceSegment { get; set; }

		public extern static string SaveMountPath { set; get; }

		public extern static string SaveDirectoryPath { set; get; }

		public extern static string TitleID { set; get; }

		public extern static string FingerPrint { set; get; }

		/// <summary>
		/// SaveDataSize can be set, while SaveDataMaxSize and SaveDataMinSize below can only be
		/// read.
		/// </summary>
		public extern static UInt64 SaveDataSize { set; get; }

		public extern static UInt64 SaveDataMaxSize { get; }

		public extern static UInt64 SaveDataMinSize { get; }

		//保存完了度のパーセンテージ
		public extern static UInt32 SaveParcentComplete { get; }

		/// <summary>
		/// Read-only slot numbers in the same Int32 form that isUseSlot and the slot overloads
		/// accept.
		/// </summary>
		public extern static Int32 SaveSlotLast { get; }

		public extern static Int32 NewSaveSlot { get; }

		public extern static Int32 LastTimeStampSlot { get; }

		//ShowSaveDataListが返せるデータの番号
		public extern static Int32 ShowSaveDataListMax { get; }

		//ShowSaveDataListで見たいデータの番号
		public extern static Int32 ShowSaveDataSeek { get; set; }

		//システムセーブファイルの設定の答えを入れておく用の変数
		public extern static SaveFileDetail SystemSaveFileDetail { get; set; }

		public extern static Int32 BufferReserveSize { get; set; }

		//falseならばエラーウィンドウ表示しない
		public extern static bool IsShowErrorDialog { get; set; }

		//どのセーブの処理をしている最中なのか
		public extern static SaveServiceMode SaveServiceMove { get; }
	}
}
