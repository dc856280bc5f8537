using System;

namespace app
{
  /// <summary>
  /// 持ち物IDリストにあるデータをインベントリとアイテムボックスに追加する
  /// </summary>
  public class AddItem : via.fsm.Action
  {
    /// <summary>
    /// インベントリに追加したいアイテム一覧データ
    /// </summary>
    public AddItemListData Inventory;
    /// <summary>
    /// アイテムボックスに追加したいアイテム一覧データ
    /// </summary>
    public AddItemListData ItemBox;

    public override void start(via.fsm.ActionArg arg)
    {
      if (ItemBox != null)
      {
        this.ItemBox.addItem2ItemBox(app.Inventory.getActivePlayerInventory());
      }
      if (this.Inventory == null)
      {
        arg.notifyActionEnd();
        return;
      }
      // The inventory's items are instantiated from their resources (a scene folder each): they are
      // requested here and the items added once every one has loaded.
      foreach (var data in this.Inventory.AddItems)
      {
        SingletonBehavior<ItemResourceManager>.Instance.loadRequest(data.ItemDataID);
      }
    }

    public override void update(via.fsm.ActionArg arg)
    {
      var resources = SingletonBehavior<ItemResourceManager>.Instance;
      if (this.Inventory == null || !this.Inventory.AddItems.TrueForAll(data => resources.getResource(data.ItemDataID) != null || !resources.isExistResourceSceneFolder(data.ItemDataID)))
      {
        return;
      }
      // Both lists go into the active player's inventory object; either list may be null and is
      // then skipped.
      this.Inventory.addItem2Inventory(app.Inventory.getActivePlayerInventory());
      foreach (var data in this.Inventory.AddItems)
      {
        resources.unloadRequest(data.ItemDataID);
      }
      arg.notifyActionEnd();
    }
  }
}
