using System;
using System.Collections.Generic;
using System.Linq;
using via;

namespace app
{
	/// <summary>スロットデータのマネージャー</summary>
	internal class SlotDataSimulator
	{
		/// <summary>生成する</summary>
		/// <param name="slotParams">スロットデータリストをセットする</param>
		/// <returns>生成されたインスタンス</returns>
		public static SlotDataSimulator createInstance(List<ItemSlotData.SlotParam> slotParams)
		{
			var instance = new SlotDataSimulator();

			// Slot numbers are list indices, so a slot's number equals its position in _SlotDatas.
			instance._SlotDatas = new List<SlotData>(slotParams.Count);
			var datas = instance._SlotDatas;
			foreach (var param in slotParams)
			{
				var data = new SlotData(datas.Count, param.ItemParam);
				datas.Add(data);
			}

			return instance;
		}

		/// <summary>アイテムを追加する</summary>
		/// <param name="itemDataID">追加するアイテムをセットする</param>
		/// <param name="num">追加する数</param>
		/// <returns>スロットの空きがあり追加できればtrue, できなければfalse</returns>
		public bool tryAddItem(string itemDataID, int num)
		{
			var itemData = SingletonBehavior<ItemManager>.Instance.findItemData(itemDataID);
			// The whole amount is checked first, so a failed add leaves every slot unchanged.
			if (itemData == null || canAddItem(itemData, num) == false)
			{
				return false;
			}

			int remainNum = num;

			//同じスロットを探し、アイテムが入っているスロットに
			//入るだけ入れる
			var list = findData(itemData.ItemDataID);
			// Partly filled stacks of the same item are topped up before any empty slot is taken;
			// findData leaves out stacks that are already full.
			foreach (var data in list)
			{
				remainNum = data.addItem(itemDataID, remainNum);
			}

			// Empty slots are then filled in list order, each up to MaxStackNum. For example, 25
			// items with a max of 10 leave 5 in an existing stack holding 5, then fill new slots
			// with 10 and 10.
			if (remainNum <= 0)
			{
				return true;
			}
			foreach (var sd in _SlotDatas)
			{
				if (sd.IsEmpty == false)
				{
					continue;
				}
				remainNum = sd.setItem(itemData, remainNum);
				if (remainNum <= 0)
				{
					return true;
				}
			}

			// This is reached only when the empty slots could not take the rest of the items.
			return false;
		}

		/// <summary>アイテムを減らす</summary>
		/// <param name="itemDataID">減らすアイテムをセットする</param>
		/// <param name="num">減らす個数</param>
		/// <returns>減らせればtrue, 減らせなければfalse</returns>
		public bool tryReduceItem(string itemDataID, int num)
		{
			var itemData = SingletonBehavior<ItemManager>.Instance.findItemData(itemDataID);
			if (itemData == null || canReduceItem(itemData, num) == false)
			{
				return false;
			}
			// Full slots are included here because they can be reduced too.
			var list = findData(itemData.ItemDataID, false);

			int remainNum = num;
			foreach (var data in list)
			{
				// Slots are drained in list order. A slot emptied by an overshoot is cleared and
				// the rest is taken from the next slot.
				remainNum = data.reduceItem(itemDataID, remainNum);
			}

			return remainNum <= 0;
		}

		/// <summary>特定のItemDataIDを持つデータを抜き出す</summary>
		/// <param name="itemDataID">アイテムデータIDをセットする</param>
		/// <param name="excludeFullSlot">満タン時に結果から除外する場合はtrue</param>
		/// <returns></returns>
		private List<SlotData> findData(string itemDataID, bool excludeFullSlot = true)
		{
			var list = new List<SlotData>();
			foreach (var data in _SlotDatas)
			{
				if (data.IsEmpty)
				{
					continue;
				}

				if (data.ItemDataID != itemDataID)
				{
					continue;
				}

				if (excludeFullSlot && data.IsFull)
				{
					continue;
				}
				list.Add(data);
			}
			return list;
		}

		/// <summary>アイテムが追加できるかチェックする</summary>
		/// <param name="itemData"></param>
		/// <param name="num"></param>
		/// <returns>追加可能であればtrue, 追加不可能であればfalse</returns>
		private bool canAddItem(ItemData itemData, int num)
		{
			var list = findData(itemData.ItemDataID);

			//持っているスロットに入るだけ入れる
			int addableNum = 0;
			foreach (var data in list)
			{
				// For example, stacks of 7 and 9 with a max of 10 give 4 as the addable amount.
				addableNum += data.AddableNum;
			}

			//追加できなかった数。足りない数
			int remainNum = num - addableNum;

			//次に空きスロットに入れる場合のチェック
			foreach (var data in _SlotDatas)
			{
				if (data.IsEmpty == false)
				{
					continue;
				}

				//空きスロットに入る数だけ足りない数を減らす。
				remainNum -= itemData.MaxStackNum;

				//アイテムをいれた結果足りない数がなくなるかチェック
				if (remainNum <= 0)
				{
					return true;
				}
			}

			//足りないアイテム数が0以下だったらtrue
			return remainNum <= 0;
		}

		/// <summary>アイテムが減らせるかチェックする</summary>
		/// <param name="itemData"></param>
		/// <param name="num"></param>
		/// <returns></returns>
		private bool canReduceItem(ItemData itemData, int num)
		{
			var list = findData(itemData.ItemDataID, false);

			//数を減らしていき、余りを求める
			int remainNum = num;
			foreach (var data in list)
			{
				remainNum -= data.Num;
			}

			// True when the total held is at least num; a num of zero or less is always accepted.
			return remainNum <= 0;
		}

		/// <summary>スロットデータクラス</summary>
		private class SlotData
		{
			/// <summary>スロット番号</summary>
			public int SlotNo => _SlotNo;

			/// <summary>スロットが空ならtrue</summary>
			public bool IsEmpty => _ItemData == null;

			/// <summary>スロットが満杯ならtrue</summary>
			public bool IsFull
			{
				get
				{
					if (_ItemData == null)
					{
						return false;
					}

					// Uses equality, so a count above MaxStackNum is not treated as full.
					return _ItemData.MaxStackNum == _Num;
				}
			}

			/// <summary>アイテムデータID</summary>
			public string ItemDataID
			{
				get
				{
					if (_ItemData == null)
					{
						return null;
					}

					return _ItemData.ItemDataID;
				}
			}

			/// <summary>追加できる数</summary>
			public int AddableNum
			{
				get
				{
					if (IsEmpty)
					{
						return 0;
					}

					return _ItemData.MaxStackNum - _Num;
				}
			}

			/// <summary>スロット個数</summary>
			public int Num => _Num;

			/// <summary>コンストラクタ</summary>
			public SlotData()
			{
			}

			public SlotData(int slotNo, ItemSlotData.ItemParam itemParam)
			{
				_SlotNo = slotNo;
				if (itemParam != null)
				{
					_ItemData = itemParam.ItemData;
					// The count comes from the item behavior's stack number and is not clamped to
					// MaxStackNum.
					_Num = itemParam.ItemBehavior.ItemStackNum;
				}

			}

			/// <summary>アイテムデータをセットする</summary>
			/// <param name="itemData">アイテムデータをセットする</param>
			/// <param name="num">アイテム個数</param>
			/// <returns>余剰分の個数</returns>
			public int setItem(ItemData itemData, int num)
			{
				_ItemData = itemData;
				if (num <= itemData.MaxStackNum)
				{
					_Num = num;
					return 0;
				}
				else
				{
					//余剰分
					_Num = itemData.MaxStackNum;
					// For example, setting 25 with a max of 10 stores 10 and returns 15.
					return num - itemData.MaxStackNum;
				}
			}

			/// <summary>アイテムを追加する</summary>
			/// <param name="num">アイテム追加数</param>
			/// <returns>余剰分の個数</returns>
			public int addItem(string itemDataID, int num)
			{
				//渡されたアイテムのデータIDが紐付けされているデータか確認
				if (ItemDataID != itemDataID || num <= 0)
				{
					// A different ID or a non-positive amount leaves the slot unchanged and passes
					// num back as the leftover.
					return num;
				}

				// For example, holding 7, adding 5 with a max of 10 gives an extra of 2, stores 10
				// and returns 2.
				int extraNum = _Num + num - _ItemData.MaxStackNum;
				if (extraNum <= 0)
				{
					_Num += num;
					return 0;
				}

				_Num = _ItemData.MaxStackNum;
				return extraNum;
			}

			/// <summary>アイテムを削る</summary>
			/// <param name="itemDataID">減らすアイテムIDをセットする</param>
			/// <param name="num">削る数をセットする</param>
			/// <returns></returns>
			public int reduceItem(string itemDataID, int num)
			{
				int remainNum;

				//アイテムのデータIDが同一かチェック
				if (ItemDataID != itemDataID || num <= 0)
				{
					return num;
				}

				if (num <= _Num)
				{
					//個数減らして終了
					_Num -= num;

					//0個になったらこのスロットを空にする
					if (_Num <= 0)
					{
						// Clearing the item data makes IsEmpty true, so the slot can take a
						// different item afterward.
						_ItemData = null;
					}

					//足りない個数はなし
					return 0;
				}

				//足りない個数を求める
				remainNum = num - _Num;
				//0個にする
				_Num = 0;

				// This path zeroes the count and clears _ItemData, so the slot is reported
				// empty.
				_ItemData = null;
				return remainNum;
			}

			//スロット番号
			private int _SlotNo = -1;

			//スロットのアイテムデータのクラス
			private ItemData _ItemData;

			//スロットのアイテム保持数
			private int _Num;
		}

		//スロットのアイテムデータを格納する
		private List<SlotData> _SlotDatas;


	}
}
