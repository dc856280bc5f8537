/*
 * A singleton that unlocks and hands out main-game rewards from a RewardList. Each reward uses two
 * boolean user variables: "<id>_Unlocked" in RewardUnlocked_Flag and "<id>_Got" in RewardGot_Flag.
 * unlockReward shows the reward cut-in and then sets the unlock flag. storeReward later gives
 * unlocked but not-yet-got Weapon and Item rewards to the player's inventory and sets the got
 * flag. Each reward is stored all or nothing: the items are first tried on a copy of the item box.
 */
using System;
using System.Collections.Generic;
using via;
using via.gui;
using via.attribute;
using via.userdata;
using via.movie;

namespace app
{
	public class RewardManager : SingletonBehavior<RewardManager>
	{
		/// <summary>
		/// リワードリスト
		/// </summary>
		[DataMember]
		RewardList _RewardList;

		/// <summary>
		/// リワードリスト取得
		/// </summary>
		public RewardList RewardList { get { return _RewardList; } }

		/// <summary>
		/// 初期化処理
		/// </summary>
		override protected void doAwake()
		{
			base.doAwake();
		}

		/// <summary>
		/// 事前処理
		/// </summary>
		override protected void doUpdate()
		{
			base.doUpdate();
		}

		/// <summary>
		/// 指定開放対象のリワードを取得
		/// </summary>
		RewardList.Data getReward(string rewardID)
		{
			return _RewardList.getData(rewardID);
		}

		/// <summary>
		/// RewardIDからリワード報酬をアンロック判定へ
		/// </summary>
		public void unlockReward(string rewardID)
		{
			// Locking on the list object serializes concurrent unlock calls, so a reward cannot
			// pass the already-unlocked check twice.
			lock (_RewardList)
			{
				var reward = getReward(rewardID);
				if (reward == null) { return; }

				// Rewards that target the birthday mode are rejected with an error log and no
				// state change.
				if (reward.UnlockTarget != RewardData.GameMode.Main)
				{
					via.debug.errorLine("この関数は本編用です。おまけは別処理になります。");
					return;
				}

				var unlockFlag = getUnlockFlag(rewardID);
				if (unlockFlag == null)
				{
					via.debug.errorLine("指定されたRewardID用のUserVariableが存在しません。 : " + rewardID); 
					return;
				}

				// An already-unlocked reward logs an error and shows no second cut-in.
				if (unlockFlag.Bool)
				{
					via.debug.errorLine("指定されたRewardIDはすでに解除済みです。 : " + rewardID);
					return;
				}

				// カットイン演出
				SingletonBehavior<MenuManager>.Instance.openCutinReward(reward, CutinMenu.Category.Normal);

				// The flag is set only after the cut-in has been opened for this reward.
				unlockFlag.Bool = true;			// すでに解放済みフラグを立てる
			}
		}
		
		/// <summary>
		/// リワード報酬をゲット判定へ（主に本編用)
		/// </summary>
		public List<RewardData.Data> storeReward()
		{
			// The result is null, not an empty list, outside the main game or when there is no
			// player inventory, so callers must check for null.
			if (!SingletonBehavior<GameManager>.Instance.isMainGame()) { return null; }

			Inventory inventory = getTargetInventory();
			if (inventory == null) { return null; }

			List<RewardData.Data> storeRewardItemList = new List<RewardData.Data>();		//所持することになった報酬アイテム一覧

			// 未達成の報酬を所持状態にする
			foreach (var reward in _RewardList.Datas)
			{
				if (reward.UnlockTarget == RewardData.GameMode.Main) { storeReward(ref storeRewardItemList, inventory, reward); }
			}

			return storeRewardItemList;
		}

		void storeReward(ref List<RewardData.Data> storeRewardItemList, Inventory inventory, RewardList.Data reward)
		{
			Variable unlockFlag = getUnlockFlag(reward.RewardID);
			if (unlockFlag == null || !unlockFlag.Bool) { return; }			// 未解放

			Variable gotFlag = getGotFlag(reward.RewardID);
			// A missing got-flag variable also skips the reward, just like one that is already
			// set.
			if (gotFlag == null || gotFlag.Bool) { return; }				// 不正な状態

			// Only Weapon and Item entries are collected; SkillItem and other types are not stored
			// by this path.
			var rewardDatas = getStoreIRewardtems(reward);

			var itemDatas = new List<ItemData>();
			foreach (var rewardData in rewardDatas)
			{
				var item = ItemManager.Instance.findItemData(rewardData.getItemID());
				// IDs with no item data are skipped silently, but their entries still go into the
				// returned list below.
				if (item != null) { itemDatas.Add(item); }
			}

			// ストアしてみる
			var itemBox = inventory.duplicateItemBoxData();

			// If any item does not fit in the copy, the real box and both flags stay untouched, so
			// the reward is tried again on a later call.
			if (!tryStoreItems(itemBox, itemDatas)) { return; }		// 空きがない

			// Its result is ignored because the same items already fitted in the copy.
			tryStoreItems(inventory.ItemBoxData, itemDatas);
			// データ側に追加

			foreach (var rewardData in rewardDatas) { storeRewardItemList.Add(rewardData); }

			gotFlag.Bool = true;			// すでにゲット済みフラグを立てる
		}

		/// <summary>
		/// ストア対象のRewardDataの一覧を取得
		/// </summary>
		List<RewardData.Data> getStoreIRewardtems(RewardList.Data reward)
		{
			var storeDatas = new List<RewardData.Data>();

			// ストアアイテムを精査する
			foreach (var rewardData in reward.Reward.Datas)
			{
				switch (rewardData.Type)
				{
					case RewardData.RewardType.Weapon:
					case RewardData.RewardType.Item:
						storeDatas.Add(rewardData);
						break;

					// 武器・アイテム以外はスルー
				}
			}

			return storeDatas;
		}

		/// <summary>
		/// 所定アイテムのプレイヤーへの配布を試みる
		/// </summary>
		bool tryStoreItems(ItemBoxData itemBoxData, List<ItemData> itemDataList)
		{
			foreach (var item in itemDataList)
			{
				// Each item adds one unit. The loop stops at the first failure and leaves earlier
				// additions in the box, which is why the caller tries a copy first.
				if (!itemBoxData.addItem(item.ItemDataID, 1, null)) { return false; }	// 空きがない
			}
			return true;
		}

		/// <summary>
		/// ユーザーデータから、フラグを取得
		/// </summary>
		Variable getUnlockFlag(string rewardID)
		{
			UserVariables unlockFlagVariables = GlobalUserData.VariablesHub.findUserVariables("RewardUnlocked_Flag");
			if (unlockFlagVariables == null) { return null; }

			// For example, rewardID "R01" looks up the variable "R01_Unlocked".
			Variable unlockFlag = unlockFlagVariables.findVariable(rewardID + "_Unlocked");
			if (unlockFlag == null) { return null; }

			return unlockFlag;
		}

		/// <summary>
		/// ユーザーデータから、フラグを取得
		/// </summary>
		Variable getGotFlag(string rewardID)
		{
			UserVariables gotFlagVariables = GlobalUserData.VariablesHub.findUserVariables("RewardGot_Flag");
			if (gotFlagVariables == null) { return null; }

			Variable gotFlag = gotFlagVariables.findVariable(rewardID + "_Got");
			if (gotFlag == null) { return null; }

			return gotFlag;
		}

		/// <summary>
		/// 報酬を支払うべき対象のインベントリを取得する
		/// </summary>
		Inventory getTargetInventory()
		{
			var player = GameManager.getPlayer();
			if (player == null) { return null; }

			Inventory inventory = player.getComponent<Inventory>();

			return inventory;
		}
	}
}
