/*
 * FSM action that adds its configured item lists to the active player's inventory and item box in
 * one step. It reports its end first and then performs the additions, skipping any list left null.
 */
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
      arg.notifyActionEnd();

      if (this.Inventory != null)
      {
        this.Inventory.addItem2Inventory(app.Inventory.getActivePlayerInventory());
      }
      if (ItemBox != null)
      {
        this.ItemBox.addItem2ItemBox(app.Inventory.getActivePlayerInventory());
      }
    }
  }
}
