/*
 * Hides its own game object at start when the player already holds a given item, counting both the
 * inventory and the item box. The item ID comes either from an Item component on the same object
 * or from a serialized string picked in the editor, chosen by a flag. start runs the check once,
 * and a missing ID, player or inventory logs an error and leaves the object active.
 */
namespace app
{
	public class AcquiredItem2Deactivate : via.Behavior
	{
		/// <summary>
		/// Feeds the editor selector on _ItemDataID from the manager's shared list; it is neither
		/// serialized nor shown.
		/// </summary>
		[via.attribute.IgnoreDataMemberAttribute]
		[via.attribute.BrowsableAttribute( false )]
		public System.Collections.Generic.List< string > ItemDataIDNames
		{
			get
			{
				return ItemManager.ItemDataIDNames;
			}
		}
		
		
		
		
		[via.attribute.DescriptionAttribute( "同GameObjectのItemビヘイビアを参照する？しない場合はアイテムIDを指定して下さい。アイテムを既にインベントリorアイテムボックスに持っていたら非アクティブにします。" )]
		[via.attribute.DataMemberAttribute]
		private bool _IsReferenceItemBehavior = true;
		
		[via.attribute.DescriptionAttribute( "アイテムデータID。このIDのアイテムを既にインベントリorアイテムボックスに持っていたら非アクティブにします。" )]
		[via.attribute.DataMemberAttribute]
		[via.attribute.DynamicBrowsableAttribute( "_IsReferenceItemBehavior", false )]
		[via.attribute.TextEnumSelectorAttribute( "ItemDataIDNames" )]
		private string _ItemDataID = "NoName";
		
		
		
		
		public override void start()
		{
			deactivateProc();
		}
		
		
		
		
		private void deactivateProc()
		{
			// 対象アイテムID
			string itemId = getItemId();
			if ( string.IsNullOrWhiteSpace( itemId ) )
			{
				via.debug.errorLine( base.GameObject, "AcquiredItem2Deactivate:指定されたアイテムIDが不正です。所持アイテムのディアクティベート判定に失敗しました。" );
				return;
			}
			
			// プレイヤー
			var player = GameManager.getPlayer();
			if ( player == null )
			{
				via.debug.errorLine( base.GameObject, "AcquiredItem2Deactivate:プレイヤーのGameObjectが存在していません。所持アイテムのディアクティベート判定に失敗しました。" );
				return;
			}
			
			// インベントリ
			var inv = player.getComponent<app.Inventory>();
			if ( inv == null )
			{
				via.debug.errorLine( base.GameObject, "AcquiredItem2Deactivate:プレイヤーのGameObjectにInventoryビヘイビアが存在していません。所持アイテムのディアクティベート判定に失敗しました。" );
				return;
			}
			
			// アイテムボックスを含めてアイテムIDがいくつ所持されているかを返す
			var itemCount = inv.getTotalStackNumIncludeItemBox( itemId, false );
			
			// stack数が1以上＝所持してる＝非アクティブにする。
			if ( itemCount > 0 )
			{
				// Any count above zero hides the object, a count of zero leaves it as is, and
				// nothing here turns it back on later.
				Util.setActive( base.GameObject, false );
			}
		}
		
		
		
		
		// 対象アイテムIDのプロパティから、同じにGameObjectのItemビヘイビアから参照するかを選択される
		private string getItemId()
		{
			// 同GameObjectのItemビヘイビアから取る場合
			if ( _IsReferenceItemBehavior )
			{
				var item = base.GameObject.getComponent<app.Item>();
				// Without an Item component the empty string comes back, which deactivateProc
				// rejects as an invalid ID.
				if ( item == null ){ return ""; }
				return item.ItemDataID;
			}
			// プロパティから取る場合
			else 
			{ 
				// The default "NoName" is not blank, so it passes the whitespace check and is
				// counted as is.
				return _ItemDataID; 
			}
		}
	}
}
