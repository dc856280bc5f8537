/*
 * Holds a serialized list of item IDs and counts and grants them to an Inventory, either as item
 * objects added to the inventory or as entries in its item box. Both paths skip single-stack
 * weapons and key items the owner already has anywhere, and both clamp each count to the item's
 * max stack from ItemManager's data. An unknown ID clamps to zero and is skipped with an error.
 * The inventory path builds a temporary item instance, sets its stack, adds it and destroys the
 * instance.
 */
namespace app
{
	public class AddItemListData : via.UserData
	{
		/// <summary>
		/// 追加するアイテムのリスト
		/// </summary>
		public System.Collections.Generic.List< AddItemListData.Data > AddItems
		{
			get{ return _AddItems; }
		}




		/// <summary>
		/// 指定したについにアイテムをAddItemsに記載されているアイテムを追加する。
		/// </summary>
		public void addItem2Inventory( Inventory targetInventory )
		{
			if ( targetInventory == null )
			{
				via.debug.errorLine( "AddItemListData:アイテムを追加する対象がnullです。アイテムの追加がされません。" );
				return;
			}

			// Entries are handled in list order, each on its own, so a failure only skips that
			// entry.
			foreach ( var data in _AddItems )
			{
				// Entries with a null or empty ID are skipped here without an error;
				// addItem2ItemBox has no such check.
				if ( !string.IsNullOrEmpty( data.ItemDataID ) )
				{
					//もしキー系or武器系のアイテムなら、所持してるかどうかをチェック
					if ( isAcquiredCheckItem( data.ItemDataID ) )
					{
						// アイテムボックスを含めて所持かどうかを返す
						var stackNum = targetInventory.getTotalStackNumIncludeItemBox( data.ItemDataID, false );
						// A unique weapon or key item already held in the inventory or item box is
						// not granted a second time.
						if ( stackNum > 0 ){ continue; }
					}
					
					// Example: Num 5 with MaxStackNum 3 adds 3, while an ID unknown to ItemManager
					// gives 0 and the entry is skipped.
					var ansNum = getStackNum( data.ItemDataID, data.Num );
					if ( ansNum == 0 )
					{
						via.debug.errorLine( "AddItemListData:スタック数が0。アイテムの追加がされません。[" + data.ItemDataID + "]" );
						continue;
					}
					
					// The instance is made under the inventory's own game object and only serves
					// to carry an Item into addItem.
					var createObj = app.ItemManager.createItemInstance( targetInventory.GameObject, data.ItemDataID );
					if ( createObj == null )
					{
						via.debug.errorLine( "AddItemListData:アイテムのインスタンス化に失敗。アイテムの追加がされません。[" + data.ItemDataID + "]" );
						continue;
					}
					
					var item = createObj.getComponent<app.Item>();
					if ( item == null )
					{
						via.debug.errorLine( "AddItemListData:Itemビヘイビアが見つからなかった。アイテムの追加がされません。[" + data.ItemDataID + "]" );
						continue;
					}
					
					// The stack is set before adding, so the inventory receives the clamped count.
					item.setStackNum( ansNum );
					
					via.GameObject addOldItem;
					targetInventory.addItem( item, out addOldItem );
					
					// インスタンス化したアイテムは不要なので削除
					via.GameObject.destroy( createObj );
				}
			}
		}
		
		/// <summary>
		/// 指定したアイテムボックスにAddItemsに記載されているアイテムを追加する。
		/// </summary>
		public void addItem2ItemBox( Inventory targetInventory )
		{
			if ( targetInventory == null )
			{
				via.debug.errorLine( "AddItemListData:アイテムを追加する対象がnullです。アイテムの追加がされません。" );
				return;
			}

			foreach ( var data in _AddItems )
			{
				//もしキー系or武器系のアイテムなら、所持してるかどうかをチェック
				if ( isAcquiredCheckItem( data.ItemDataID ) )
				{
					// アイテムボックスを含めて所持かどうかを返す
					var stackNum = targetInventory.getTotalStackNumIncludeItemBox( data.ItemDataID, false );
					if ( stackNum > 0 ){ continue; }
				}
				
				var ansNum = getStackNum( data.ItemDataID, data.Num );
				if ( ansNum == 0 )
				{
					via.debug.errorLine( "AddItemListData:スタック数が0。アイテムの追加がされません。[" + data.ItemDataID + "]" );
					continue;
				}
				
				// Item box entries are added by ID and count directly, with no instance created.
				targetInventory.ItemBoxData.addItem( data.ItemDataID, ansNum, null );
			}
		}




		// ==============================================================
		// Private Function
		// ==============================================================

		private int getStackNum( string itemDataID, int num )
		{
			// Returns the requested count capped at MaxStackNum, or 0 for an unknown ID so that
			// callers skip it.
			var itemData = SingletonBehavior< ItemManager >.Instance.findItemData( itemDataID );
			if ( itemData == null ) return 0;
			return via.math.min( num, itemData.MaxStackNum );
		}



		
		/// <summary>
		/// True only for the Weapon or KeyItem category with MaxStackNum exactly 1; stackable
		/// weapons or keys and unknown IDs give false, so they are never checked for ownership.
		/// </summary>
		private bool isAcquiredCheckItem( string itemDataId )
		{
			var itemData = SingletonBehavior< ItemManager >.Instance.findItemData( itemDataId );
			if ( itemData == null ) return false;
			
			var category = itemData.Category;
			if ( category		== app.Item.ItemCategoryType.Weapon		||
				 category		== app.Item.ItemCategoryType.KeyItem )
			{
				if ( itemData.MaxStackNum == 1 ){ return true; }
			}
			return false;
		}




		// ==============================================================
		// Inner Class
		// ==============================================================

		[System.Serializable]
		[via.attribute.DynamicDisplayNameAttribute("ItemDataID")]
		public class Data
		{
			/// <summary>
			/// 追加するアイテムデータID
			/// </summary>
			[via.attribute.DescriptionAttribute( "追加するアイテムデータID" )]
			[via.attribute.TextEnumSelectorAttribute( "ItemIDNames" )]
			public string													ItemDataID = "";

			/// <summary>
			/// 追加するアイテムの個数（スタック数を上回る場合は最大スタック数に丸められます）
			/// </summary>
			[via.attribute.DescriptionAttribute( "追加するアイテムの個数（スタック数を上回る場合は最大スタック数に丸められます）" )]
			public int														Num = 1;


			/// <summary>
			/// Selector source for ItemDataID: all ItemID names followed by all WeaponID names,
			/// rebuilt on every read.
			/// </summary>
			[via.attribute.IgnoreDataMemberAttribute]
			[via.attribute.BrowsableAttribute( false )]
			public System.Collections.Generic.List< string > ItemIDNames
			{
				get
				{
					var names = new System.Collections.Generic.List< string >();

					names.AddRange( System.Enum.GetNames( typeof( app.ItemID ) ) );
					names.AddRange( System.Enum.GetNames( typeof( app.WeaponID ) ) );

					return names;
				}
			}
		}
		
		
		
		
		// ==============================================================
		// Private Variables
		// ==============================================================

		/// <summary>
		/// 追加するアイテムのリスト
		/// </summary>
		[via.attribute.DescriptionAttribute( "追加するアイテムのリスト" )]
		[via.attribute.DataMemberAttribute()]
		private System.Collections.Generic.List< AddItemListData.Data >		_AddItems = new System.Collections.Generic.List< AddItemListData.Data >();
	}
}
