/*
 * Save-file metadata with settable Title, SubTitle and Detail strings and read-only slot,
 * timestamp and empty flags. The size limits come from TitleMaxSize, SubTitleMaxSize and
 * DetailMaxSize, and InvalidSlot and InvalidTimeStamp supply the invalid values.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.storage.saveService
{
	[NativeType]
	public class SaveFileDetail
	{
		//セットするときは必ずtitle,subTitleは使用できる長さ、detailは1ブロック単位の使用できる長さ以下で行って下さい。
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setAllDetail(string title, string subTitle, string detail);
		/// <summary>
		/// This overload takes all three strings from another SaveFileDetail instead of separate
		/// arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setAllDetail(SaveFileDetail fileDetail);

		public extern string Title { get; set; }
		public extern string SubTitle { get; set; }
		public extern string Detail { get; set; }
		public extern Int32 Slot { get; }
		public extern Int64 LastUpdateTimeStamp { get; }
		public extern bool EmptyData { get; }

		public extern Int32 InvalidSlot { get; }

		public extern static Int64 InvalidTimeStamp { get; }
		public extern UInt32 TitleMaxSize { get; }
		public extern UInt32 SubTitleMaxSize { get; }
		public extern UInt32 DetailMaxSize { get; }
	}
}
