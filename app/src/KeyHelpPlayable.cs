/*
 * Drives a key-help HUD panel that shows either a message prompt or an item pickup prompt with the
 * item's icon, name, slot size and stack count. A caller passes a SettingData, which is copied,
 * and optionally an Item. Whether the active player's inventory can take that item decides between
 * the "FULL" and "DEFAULT" states. updateDisp writes to the element caches that onStart builds.
 * While the panel is open, onOpenUpdate rechecks inventory room and redraws only when the full
 * flag flips, and the nested HelperItemInfo fills in the item button's child elements.
 */
using System;
using via;
using via.gui;
using via.attribute;

namespace app
{
	[MenuCategory("Behavior/UI/")]
	public class KeyHelpPlayable : MenuBase
	{
		
		protected override bool IsOptionHUDOff
		{
			get
			{
				return true;
			}
		}

		
		protected override bool IsDipHUDOff
		{
			get
			{
				return true;
			}
		}

		
		/// <summary>
		/// Message-only setup: with no item, updateDisp takes the message branch, and the question
		/// icon flag is false.
		/// </summary>
		public void setupFromConfigData(KeyHelpPlayable.SettingData setting)
		{
			this.setupFromConfigData(setting, null, false);
		}
		
		/// <summary>
		/// The item-full flag is computed once here from the active inventory; a null item leaves
		/// it false, so the item-only steps below are skipped.
		/// </summary>
		public void setupFromConfigData(KeyHelpPlayable.SettingData setting, Item itemBehavior, bool isEnableQuestionIcon)
		{
			this._SettingData = setting.duplicate();
			this._ItemBehevior = itemBehavior;
			this._IsEnableQuestionIcon = isEnableQuestionIcon;
			this._IsItemFull = false;
			if (itemBehavior != null)
			{
				this._IsItemFull = !this.isCanGetItem(itemBehavior);
			}
			if (this._IsItemFull)
			{
				// Both steps share the full flag, which can only be true when itemBehavior is
				// non-null, so neither can dereference a null item.
				itemBehavior.setMapObjectState(MapManager.MapObjectState.Enable);
			}
			if (this._IsItemFull)
			{
				SingletonBehavior<UITutorialManager>.Instance.dispTutorialItemFull();
			}
			this.updateDisp(this._SettingData, this._ItemBehevior, this._IsItemFull);
		}
		
		/// <summary>
		/// Picks the item-full element state: RESTRICT overrides everything; otherwise an item
		/// gives FULL or DEFAULT, and no item gives NONE. stateName is never empty after this
		/// chain, so the later check in effect tests only whether the element exists.
		/// </summary>
		public void setRestrict(bool isRestrict)
		{
			string stateName = "";
			if (isRestrict)
			{
				stateName = "RESTRICT";
			}
			else if (this._ItemBehevior != null)
			{
				stateName = ((!this._IsItemFull) ? "DEFAULT" : "FULL");
			}
			else
			{
				stateName = "NONE";
			}
			if (stateName != "" && this._ItemFullElement.Element != null)
			{
				// updateDisp sets the item-full element state too, so it runs first and the state
				// chosen here is the one that stays.
				this.updateDisp(this._SettingData, this._ItemBehevior, this._IsItemFull);
				this._ItemFullElement.Element.PlayState = stateName;
			}
		}

		
		protected override void onStart()
		{
			this.setSegment(GUISegmentOrder.KeyHelp);
			// Every writer checks each cache's Element for null before use, so a missing GUI path
			// only skips that element.
			this._SettingElement = new GUIElementCache<Panel>("c_keyhelp", this.GUIControl, null);
			this._ItemFullElement = new GUIElementCache<Panel>("c_keyhelp/keyhelp", this.GUIControl, null);
			this._TextElement = new GUIElementCache<Text>("c_keyhelp/keyhelp/keyhelp_mes/m_name", this.GUIControl, null);
		}
		
		protected override void onOpen()
		{
		}
		
		protected override void onClose()
		{
		}
		
		/// <summary>
		/// Polls inventory room while open, so the prompt switches between DEFAULT and FULL as
		/// space changes. Redrawing only on a change avoids building a new HelperItemInfo every
		/// frame.
		/// </summary>
		protected override void onOpenUpdate()
		{
			if (this._ItemBehevior != null)
			{
				bool isItemFull = !this.isCanGetItem(this._ItemBehevior);
				if (isItemFull != this._IsItemFull)
				{
					this._IsItemFull = isItemFull;
					this.updateDisp(this._SettingData, this._ItemBehevior, this._IsItemFull);
				}
			}
		}

		
		/// <summary>
		/// A missing active inventory counts as unable to add, so the item is treated as full.
		/// </summary>
		private bool isCanGetItem(Item itemBehavior)
		{
			Inventory activePlayerInventory = Inventory.getActivePlayerInventory();
			return !(activePlayerInventory == null) && activePlayerInventory.isCanAddItem(itemBehavior);
		}
		
		/// <summary>
		/// With an item, the panel is set to KEYHELP whatever DispType says, and a new
		/// HelperItemInfo is built for the item button.
		/// </summary>
		private void updateDisp(KeyHelpPlayable.SettingData setting, Item itemBehavior, bool isItemFull)
		{
			if (itemBehavior != null)
			{
				if (this._SettingElement.Element != null)
				{
					this._SettingElement.Element.PlayState = "KEYHELP";
				}
				if (this._ItemFullElement.Element != null)
				{
					this._ItemFullElement.Element.PlayState = ((!this._IsItemFull) ? "DEFAULT" : "FULL");
				}
				this._ItemInfo = new KeyHelpPlayable.HelperItemInfo(this.GUIControl, "c_keyhelp/keyhelp/item_btn");
				this._ItemInfo.setInfo(itemBehavior, this._IsEnableQuestionIcon);
			}
			else
			{
				// Without an item, DispType picks the panel state: Center gives KEYHELP, and Up,
				// Message and MessageHeal all give TUTORIAL.
				this._ItemInfo = null;
				if (this._SettingElement.Element != null)
				{
					KeyHelpPlayable.DispTypeDef dispType = setting.DispType;
					if (dispType != KeyHelpPlayable.DispTypeDef.Up)
					{
						if (dispType != KeyHelpPlayable.DispTypeDef.Center)
						{
							this._SettingElement.Element.PlayState = "TUTORIAL";
						}
						else
						{
							this._SettingElement.Element.PlayState = "KEYHELP";
						}
					}
					else
					{
						this._SettingElement.Element.PlayState = "TUTORIAL";
					}
				}
				if (this._ItemFullElement.Element != null)
				{
					this._ItemFullElement.Element.PlayState = "NONE";
				}
			}
			// Runs for both branches: an empty MessageID clears the text, and any other ID is
			// shown by message ID.
			if (this._TextElement.Element != null)
			{
				if (setting.MessageID != Guid.Empty)
				{
					this._TextElement.Element.MessageId = setting.MessageID;
					return;
				}
				this._TextElement.Element.Message = "";
			}
		}
		
		private bool _IsEnableQuestionIcon;
		
		private GUIElementCache<Panel> _SettingElement;
		
		private GUIElementCache<Panel> _ItemFullElement;
		
		private GUIElementCache<Text> _TextElement;
		
		private Item _ItemBehevior;
		
		private KeyHelpPlayable.HelperItemInfo _ItemInfo;
		
		private KeyHelpPlayable.SettingData _SettingData;
		
		private bool _IsItemFull;

		
		/// <summary>
		/// duplicate is a shallow MemberwiseClone, which copies everything here because both fields
		/// are value types.
		/// </summary>
		[Serializable]
		public class SettingData
		{
			
			public SettingData()
			{
			}
			
			public SettingData(Guid messageID, KeyHelpPlayable.DispTypeDef dispType)
			{
				this.MessageID = messageID;
				this.DispType = dispType;
			}
			
			public KeyHelpPlayable.SettingData duplicate()
			{
				return base.MemberwiseClone() as KeyHelpPlayable.SettingData;
			}
			
			[MessageId]
			[Description("表示するメッセージのGUID")]
			public Guid MessageID;
			
			[Description("表示タイプ")]
			public KeyHelpPlayable.DispTypeDef DispType = KeyHelpPlayable.DispTypeDef.Center;
		}
		
		public enum DispTypeDef
		{
			
			Up,
			
			Center,
			
			Message,
			
			MessageHeal
		}
		
		/// <summary>
		/// Resolves the item button's child elements once, relative to the given root. The icon
		/// animation is stopped so that PlayFrame alone chooses the shown frame.
		/// </summary>
		private class HelperItemInfo
		{
			
			public HelperItemInfo(GUIController guiController, string itemInfoRootPath)
			{
				this._GUICtrl = guiController;
				this._ElemRoot = new GUIElementCache<Panel>(itemInfoRootPath, this._GUICtrl, null);
				this._ElemItemSlotSize = new GUIElementCache<Panel>("item_slot_size", this._GUICtrl, this._ElemRoot.Element);
				this._ElemItemBgSize = new GUIElementCache<Panel>("item_bg_size", this._GUICtrl, this._ElemRoot.Element);
				this._ElemItemIcon = new GUIElementCache<Panel>("c_item", this._GUICtrl, this._ElemRoot.Element);
				this._ElemItemName = new GUIElementCache<Text>("m_name", this._GUICtrl, this._ElemRoot.Element);
				this._ElemStackNumSize = new GUIElementCache<Panel>("item_stack", this._GUICtrl, this._ElemRoot.Element);
				this._ElemStackNumPanel = new GUIElementCache<Panel>("item_stack/stack/num_item", this._GUICtrl, this._ElemRoot.Element);
				this._ElemStackNumText = new GUIElementCache<Text>("item_stack/stack/num_item/m_num", this._GUICtrl, this._ElemRoot.Element);
				if (this._ElemItemIcon.Element != null)
				{
					this._ElemItemIcon.Element.Play = false;
				}
			}
			
			public void setInfo(Item item, bool isEnableQuestion)
			{
				this.setName(item, isEnableQuestion);
				this.setIcon(item, isEnableQuestion);
			}
			
			/// <summary>
			/// The name is blanked when the question icon is enabled or when the item or its data
			/// is missing.
			/// </summary>
			private void setName(Item item, bool isEnableQuestion)
			{
				if (this._ElemItemName.Element == null)
				{
					return;
				}
				if (item != null && item.ItemData != null && !isEnableQuestion)
				{
					this._ElemItemName.Element.MessageId = item.ItemData.NameMsg;
					return;
				}
				this._ElemItemName.Element.Message = "";
			}
			
			/// <summary>
			/// One slot-size state name drives the slot, background and stack-size panels together.
			/// With the question icon, frame 1 replaces the item's own icon frame.
			/// </summary>
			private void setIcon(Item item, bool isEnableQuestion)
			{
				if (item == null)
				{
					return;
				}
				string slotIconStateName = this.getSlotIconStateName(item.ItemData.SlotSize);
				if (this._ElemItemSlotSize.Element != null)
				{
					this._ElemItemSlotSize.Element.PlayState = slotIconStateName;
				}
				if (this._ElemItemBgSize.Element != null)
				{
					this._ElemItemBgSize.Element.PlayState = slotIconStateName;
				}
				if (this._ElemStackNumSize.Element != null)
				{
					this._ElemStackNumSize.Element.PlayState = slotIconStateName;
				}
				if (this._ElemItemIcon.Element != null)
				{
					this._ElemItemIcon.Element.Play = false;
					int playFrame = (!isEnableQuestion) ? item.ItemData.UISetting.IconFrameNo : 1;
					this._ElemItemIcon.Element.PlayFrame = playFrame;
				}
				// Only Shell-category items show a stack count, taken from getStackNum; other
				// categories hide the number with NONE.
				if (this._ElemStackNumPanel.Element && this._ElemStackNumText.Element)
				{
					bool isShell = item.ItemData.Category == Item.ItemCategoryType.Shell;
					if (isShell)
					{
						this._ElemStackNumPanel.Element.PlayState = "DEFAULT";
						this._ElemStackNumText.Element.Message = item.getStackNum().ToString();
						return;
					}
					this._ElemStackNumPanel.Element.PlayState = "NONE";
				}
			}
			
			/// <summary>
			/// Slot1 to Slot3 map to SIZE1 to SIZE3; any other size falls back to DEFAULT.
			/// </summary>
			private string getSlotIconStateName(Item.ItemSlotSize size)
			{
				Item.ItemSlotSize itemSlotSize = size;
				switch (itemSlotSize)
				{
				case Item.ItemSlotSize.Slot1:
					return "SIZE1";
				case Item.ItemSlotSize.Slot2:
					return "SIZE2";
				case Item.ItemSlotSize.Slot3:
					return "SIZE3";
				default:
					return "DEFAULT";
				}
			}
			
			private GUIController _GUICtrl;
			
			private GUIElementCache<Panel> _ElemRoot;
			
			private GUIElementCache<Panel> _ElemItemSlotSize;
			
			private GUIElementCache<Panel> _ElemItemBgSize;
			
			private GUIElementCache<Panel> _ElemItemIcon;
			
			private GUIElementCache<Text> _ElemItemName;
			
			private GUIElementCache<Panel> _ElemStackNumSize;
			
			private GUIElementCache<Panel> _ElemStackNumPanel;
			
			private GUIElementCache<Text> _ElemStackNumText;
		}
	}
}
