/*
 * Shows the item box's stored items in a scroll list and edits them through ItemBoxData. Every
 * change, whether an add, remove, reduce or sort, ends in selectionChangedEvent. That method plays
 * a sound if the selected index moved, then rewrites every list row from the current item list.
 * Rows are matched to items by ListIndex, and rows past the end of the list are disabled and
 * blanked.
 */
using System;
using System.Collections.Generic;
using via;
using via.gui;

namespace app
{
	public class InventoryItemBox
	{
		public enum ItemNumType : int
		{
			All = 0,
			One
		}

		private GUIController			_GUICtrl;
		private Inventory				_Inventory;
		private ItemBoxData				_ItemBoxData;
		private GUIElementCache<ScrollList>	_ListElem;
		private int						_SelectedIndex;

		public InventoryItemBox(Control rootControl, GUIController guiCtrl, Inventory inventory)
		{
			_GUICtrl		= guiCtrl;
			_Inventory		= inventory;
			_ItemBoxData	= _Inventory.ItemBoxData;
			_ListElem		= new GUIElementCache<ScrollList>("c_itemlist", _GUICtrl, rootControl);

			if (_ListElem.Element) {
				_ListElem.Element.SelectionChanged = selectionChangedEvent;
			}

			// Recording the starting index means the first refresh plays no selection sound unless
			// the list selection has actually moved.
			_SelectedIndex	= _ListElem.Element.SelectedIndex;
		}

		public void resetScroll()
		{
			if (_ListElem.Element != null) {
				_ListElem.Element.SelectedIndex = 0;
				_ListElem.Element.CursorIndex = 0;
			}
		}

		public void updateList()
		{
			selectionChangedEvent();
		}

		public ItemBoxData.ItemParam getSelectItem()
		{
			return getItemParam(_ItemBoxData.Items, _ListElem.Element.SelectedIndex);
		}

		public void addItem(string itemDataID, int stackNum, WeaponGun.WeaponGunSaveData weaponGunSaveData)
		{
			_ItemBoxData.addItem(itemDataID, stackNum, weaponGunSaveData);
			selectionChangedEvent();
		}

		public void removeItem(int index)
		{
			_ItemBoxData.removeItem(index);
			selectionChangedEvent();
		}

		public void removeSelectItem()
		{
			_ItemBoxData.removeItem(_ListElem.Element.SelectedIndex);
			selectionChangedEvent();
		}

		/// <summary>
		/// Returns whether the stack held at least num, but removes the items either way. With Num
		/// 3 and num 5, it returns false, clamps Num to 0 and removes the entry.
		/// </summary>
		public bool reduceSelectItem(int num)
		{
			var itemParam	= getSelectItem();
			if (itemParam == null) {
				return false;
			}
			bool ret		= itemParam.Num >= num;

			itemParam.Num	= Math.Max(itemParam.Num - num, 0);
			if (itemParam.Num == 0) {
				removeSelectItem();
			}

			selectionChangedEvent();

			return ret;
		}

		/// <summary>
		/// With skip true, the row's selection is set through setSelectedSkipFocus instead of the
		/// Selected property.
		/// </summary>
		public void setActive(bool flag, bool skip = false)
		{
			setInteractive(flag);
			if (_ListElem.Element == null) {
				return;
			}
			if (skip) {
				_ListElem.Element.SelectedItem.setSelectedSkipFocus(flag);
				return;
			}
			_ListElem.Element.SelectedItem.Selected	= flag;
		}

		public void setInteractive(bool flag)
		{
			if (_ListElem.Element == null) {
				return;
			}
			_ListElem.Element.Interactive	= flag;
		}

		public bool canInteractive()
		{
			return _ListElem.Element.Interactive;
		}

		/// <summary>
		/// Adds the positions of the root control, the list, the selected row and that row's
		/// layout_submenu rect, giving the selected row's submenu anchor point.
		/// </summary>
		public vec2 getSelectedItemContextPos()
		{
			var layout	= _GUICtrl.getObject<Element>(_ListElem.Element.SelectedItem, "layout_submenu") as via.gui.Rect;
			vec3 pos	= _ListElem.RootControl.Position + _ListElem.Element.Position + _ListElem.Element.SelectedItem.Position + layout.Position;

			// このMethodはInventoryCursor.setPos()に代入するのでvec2を返す
			return new vec2(pos);
		}

		/// <summary>
		/// All checks whether the inventory can take the whole stack; One checks a single item.
		/// </summary>
		public bool isCanSelectItemMove2Inventory(ItemNumType itemNum)
		{
			var itemParam	= getSelectItem();
			if (itemParam == null) {
				return false;
			}
			int checkNum	= itemNum == ItemNumType.All ? itemParam.Num : 1;
			return _Inventory.isCanAddItem(itemParam.ItemDataID, checkNum);
		}
		
		public bool isCanAddItem( string itemDataId, int num )
		{
			return _ItemBoxData.isCanAddItem( itemDataId, num );
		}

		public void sort()
		{
			_ItemBoxData.sort();
			selectionChangedEvent();
		}

		// イベントハンドラ
		private void selectionChangedEvent()
		{
			if (_SelectedIndex != _ListElem.Element.SelectedIndex) {
				MenuSound.triggerSystem(0xF96642C5);
				_SelectedIndex	= _ListElem.Element.SelectedIndex;
			}
			updateList(_ItemBoxData.Items);
		}
		private void updateList(List<ItemBoxData.ItemParam> items)
		{
			var selItem					= getSelectItem();
			// Icons show SELECT only while the list is interactive and an item is selected.
			bool isSelectedFocus		= canInteractive() && selItem != null;

			foreach ( SelectItem listItem in _ListElem.Element.Items )
			{
				var nameText			= _GUICtrl.getObject<Text>(listItem, "m_name");
				var numText				= _GUICtrl.getObject<Text>(listItem, "m_num");
				var itemParam			= getItemParam(items, listItem.ListIndex);
				var itemData			= itemParam != null ? SingletonBehavior<ItemManager>.Instance.findItemData(itemParam.ItemDataID) : null;
				var panel				= _GUICtrl.getObject<Panel>(listItem, "item");

				if (itemParam != null) {
					listItem.Enabled	= true;
					if (nameText != null) {
						if (itemData != null) {
							nameText.MessageId	= itemData.NameMsg;
						}
						else {
							nameText.Message	= "ItemData not found.";
						}
					}
					if (numText != null) {
						numText.Message	= itemParam.Num.ToString();
					}
				}
				else {
					listItem.Enabled	= false;
					if (nameText != null) {
						nameText.Message	= "";
					}
					if (numText != null) {
						numText.Message	= "";
					}
				}

				// A row counts as selected when its ItemParam is the same reference as the
				// selected one.
				updateItemIcon(panel, itemData, isSelectedFocus && selItem == itemParam );
			}
		}

		/// <summary>
		/// Does nothing when the item's data was not found, so such rows keep their previous icon
		/// states.
		/// </summary>
		private void updateItemIcon(Panel rootPanel, ItemData itemData, bool isSelect)
		{
			if (itemData != null ) {

			    var panel = _GUICtrl.getObject<Panel>(rootPanel, "item_panel_rotation/item_btn");
				if (panel != null) {
					if (isSelect) {
						panel.PlayState	= "SELECT";
					}
					else {
						panel.PlayState = "DEFAULT";
					}
				}
			    panel = _GUICtrl.getObject<Panel>(rootPanel, "item_panel_rotation/item_btn/c_item");
				if (panel != null) {
					panel.Play = false;
					panel.PlayFrame = itemData.UISetting.IconFrameNo;
				}

				var panelPaths = new string[] {
					"item_slot_rotation/item_slot_size",
					"item_panel_rotation/item_btn/item_glow_size",
					"item_panel_rotation/item_btn/item_bg_size"
				};
				// The item's slot count sets the state name, so an item taking 2 slots plays SIZE2
				// on the slot, glow and background panels.
				var playState				= "SIZE" + itemData.getSlotNum().ToString();
				for ( int i = 0; i < panelPaths.Length; i++ ) {
					panel = _GUICtrl.getObject<Panel>(rootPanel, panelPaths[ i ] );
					if (panel != null) {
						panel.PlayState			= playState;
					}
				}
			}
		}

		/// <summary>
		/// Out-of-range indexes, including -1, return null instead of throwing.
		/// </summary>
		private ItemBoxData.ItemParam getItemParam(List<ItemBoxData.ItemParam> list, int index)
		{
			if (index < 0 || list.Count <= index) {
				return null;
			}
			return list[index];
		}
	}
}
