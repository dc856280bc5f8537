/*
 * Static store facade whose calls fall into three prefixed groups, np, st and xbo, alongside
 * hasInstance, update, TypeInfo and the OnNtcOpen callback property. The np group opens and closes
 * a commerce dialog configured through the nested NpCommerceDialogParam. The xbo group pairs each
 * asynchronous catalog call with a matching wait call, plus getters for the browse results.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.store
{
	[NativeType]
	public static class Native
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static bool hasInstance();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static bool npCommerceDialog();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static void npCommerceDialogClose();

		/// <summary>
		/// Takes a user id and a parameter object filled through addTargetStr, ServiceLabel and
		/// Mode. Unlike most other entry points it returns an int rather than a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static int npCommerceDialogOpen(int user_id, NpCommerceDialogParam param);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static bool stStore();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static void stStoreActivateGameOverlay(uint app_id, int flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static void update();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static bool xboMarketplace();

		/// <summary>
		/// Takes seven arguments: a user id, a parent id string, and three int codes for the media
		/// types and sort order. Last come skip_items and max_items as unsigned counts.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static bool xboMarketplaceBrowseCatalogAsync(int user_id, string parent_id, int parent_media_type, int child_media_type, int catalog_sort_order, uint skip_items, uint max_items);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static bool xboMarketplaceBrowseCatalogAsyncWait();

		/// <summary>
		/// Reads one product id by int index; xboMarketplaceBrowseCatalogTotalGet gives the total
		/// alongside it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static string xboMarketplaceBrowseCatalogProductIdGet(int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static int xboMarketplaceBrowseCatalogTotalGet();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static bool xboMarketplaceCatalogItemDetailsAsync(int user_id, string product_id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static bool xboMarketplaceCatalogItemDetailsAsyncWait();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static bool xboMarketplaceShow(int user_id, int input_product_item_types, string product_id, int result_product_item_types);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern static bool xboMarketplaceShowDetails(int user_id, string product_id);

		public extern static Type TypeInfo { get; }

		public extern static void__bool__s32_ OnNtcOpen { get; set; }

		#region NpCommerceDialogParam
		/// <summary>
		/// Parameter object for npCommerceDialogOpen. addTargetStr takes one string per call, while
		/// ServiceLabel and Mode are settable values.
		/// </summary>
		[NativeType]
		public class NpCommerceDialogParam
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			public extern void addTargetStr(string target_str);

			public extern uint ServiceLabel { get; set; }
			public extern int Mode { get; set; }
		}
		#endregion
	}
}
