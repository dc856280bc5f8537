/*
 * A singleton that shows one-line tutorial messages and toggles highlight flags kept in FSM global
 * variables. Each display method first checks that the settings asset is assigned, then passes
 * that entry's message id and display time to the menu manager through dispTutorial, which reports
 * whether a tutorial was opened. A recipe counter, held in a global int variable named by the
 * settings, is raised by addGetRecipeCount; reaching 2 turns on the recipe list highlight and
 * shows the go-to-recipe-list message. The combine icon, recipe list and album flags each have
 * start, query and end methods that log an error and do nothing when their variable is missing.
 */
using System;
using via;
using System.Runtime.CompilerServices;
using via.attribute;

namespace app
{
	/// <summary>
	/// UIチュートリアルマネージャクラス
	/// </summary>
	[MenuCategory("Behavior/System/")]
	[UpdateOrder(-120)]
	public class UITutorialManager : SingletonBehavior<UITutorialManager>
	{
		/// <summary>
		/// 設定データ
		/// </summary>
		[DataMember]
		[DescriptionAttribute("設定データ")]
		private UITutorialSettings _Settings = null;


		/// <summary>
		/// チュートリアルを表示する：合成レシピ入手時用
		/// </summary>
		public void dispTutorialGetFirstMap()
		{
			// 設定データの存在チェック
			if (isExistSetting() == false)
			{
				// isExistSetting has already logged the error, so this return only skips the
				// display.
				return;
			}

			// The result of dispTutorial is not used here; nothing else depends on whether the
			// message opened.
			dispTutorial(_Settings.GetFirstMap.MessageId, _Settings.GetFirstMap.DispTime);
		}

		/// <summary>
		/// チュートリアルを表示する：特定条件でショートカット（R2 or L2）が表示された時
		/// </summary>
		public void dispTutorialShortcutDisp()
		{
			// 設定データの存在チェック
			if (isExistSetting() == false)
			{
				return;
			}

			dispTutorial(_Settings.ShortcutDisp.MessageId, _Settings.ShortcutDisp.DispTime);
		}

		/// <summary>
		/// チュートリアルを表示する：アイテムが合成できる時
		/// </summary>
		/// <param name="inventory">インベントリ（nullの場合はプレイヤーインベントリとして扱う)</param>
		public void dispTutorialCombineItem(Inventory inventory)
		{
			if (inventory == null)
			{
				// A null argument falls back to the active player's inventory; if that is also
				// null, nothing is shown.
				inventory = Inventory.getActivePlayerInventory();
			}
			if (inventory == null)
			{
				return;
			}

			// 設定データの存在チェック
			if (isExistSetting() == false)
			{
				return;
			}

			// レシピ持ってるかチェック
			if (SingletonBehavior<ItemManager>.Instance.ItemCombineData.isExistCanCombineData(inventory) == false)
			{
				// No tutorial appears unless the item manager finds a recipe that can be combined
				// with this inventory.
				return;
			}

			// チュートリアル表示
			if (dispTutorial(_Settings.CombineItem.MessageId, _Settings.CombineItem.DispTime) == true)
			{
				// ハイライト開始
				startHighlightInventoryCombineIcon();
				// The highlight and the combine enabling run only after the menu manager actually
				// opened the tutorial, so a refused tutorial leaves both unchanged.
				inventory.setEnableCombine(true);	// 合成有効化を発動
			}
		}

		/// <summary>
		/// チュートリアルを表示する：薬学辞典を開いて欲しい時
		/// </summary>
		public void dispTutorialGotoRecipeList()
		{
			// This check covers the settings, the existence of the counter variable and the count
			// having reached 2.
			if (isEnableGotoRecipeList() == false)
			{
				return;
			}

			// チュートリアル表示
			dispTutorial(_Settings.GetRecipeCount.MessageId, _Settings.GetRecipeCount.DispTime);
		}

		/// <summary>
		/// チュートリアルを表示条件を満たすカウンターを加算する
		/// </summary>
		/// <param name="addValue">加算する値</param>
		public void addGetRecipeCount(int addValue = 1)
		{
			// 設定データの存在チェック
			if (isExistSetting() == false)
			{
				return;
			}

			// グローバルバリアブルの存在チェック
			if (GameManager.isExistFsmGlobalIntValueId(_Settings.GetRecipeCount.CounterGlobalVar) == false)
			{
				// When the counter variable is missing, the error is logged and the counter stays
				// untouched.
				debug.errorLine(GameObject, "UITutorialManager:合成レシピの入手回数のグローバルバリアブルが設定されていません。設定データの確認をしてください。");
				return;
			}

			// 加算
			int recipeCount = GameManager.getFsmGlobalIntValueId(_Settings.GetRecipeCount.CounterGlobalVar);
			// This is a read, add and write on the global variable. With the default addValue of 1
			// it goes 0, 1, 2, and only the call that lands exactly on 2 triggers the steps below.
			// A jump from 1 to 3, or later calls at 3 and beyond, trigger nothing.
			recipeCount += addValue;
			GameManager.setFsmGlobalIntValueId(_Settings.GetRecipeCount.CounterGlobalVar, recipeCount);


			// 指定数になったら薬学辞典のチュートリアル用フラグをオンにしておく
			if (recipeCount == 2)
			{
				// The highlight is set before the message. The message then passes through
				// dispTutorialGotoRecipeList, which re-reads the counter and checks it against 2
				// again.
				startHighlightRecipeList();
			}

			// 指定数になったらメッセージ表示
			if (recipeCount == 2)
			{
				dispTutorialGotoRecipeList();
			}
		}

		/// <summary>
		/// 合成アイコンハイライトを開始する
		/// </summary>
		private void startHighlightInventoryCombineIcon()
		{
			// グローバルバリアブルの存在チェック
			if (GameManager.isExistFsmGlobalBoolValue("HighlightCombineIcon") == false)
			{
				debug.errorLine(GameObject, "UITutorialManager:合成アイコンをハイライトさせるグローバルバリアブル(HighlightCombineIcon)が存在していません。");
				return;
			}

			// ハイライト開始
			GameManager.setFsmGlobalBoolValue("HighlightCombineIcon", true);
		}

		/// <summary>
		/// 合成アイコンハイライトが有効かどうか
		/// </summary>
		public bool isEnableHighlightInventoryCombineIcon()
		{
			// グローバルバリアブルの存在チェック
			if (GameManager.isExistFsmGlobalBoolValue("HighlightCombineIcon") == false)
			{
				debug.errorLine(GameObject, "UITutorialManager:合成アイコンをハイライトさせるグローバルバリアブル(HighlightCombineIcon)が存在していません。");
				return false;
			}

			// Returning false for a missing variable means callers see "missing" and "off" the
			// same way.
			return GameManager.getFsmGlobalBoolValue("HighlightCombineIcon");
		}

		/// <summary>
		/// 合成アイコンハイライトを終了する
		/// </summary>
		public void endHighlightInventoryCombineIcon()
		{
			if (GameManager.isExistFsmGlobalBoolValue("HighlightCombineIcon") == false)
			{
				debug.errorLine(GameObject, "UITutorialManager:合成アイコンをハイライトさせるグローバルバリアブル(HighlightCombineIcon)が存在していません。");
				return;
			}

			// ハイライト終了
			GameManager.setFsmGlobalBoolValue("HighlightCombineIcon", false);
		}

		/// <summary>
		/// 薬学辞典ハイライトを開始する
		/// </summary>
		private void startHighlightRecipeList()
		{
			if (GameManager.isExistFsmGlobalBoolValue("HighlightRecipeList") == false)
			{
				debug.errorLine(GameObject, "UITutorialManager:薬学辞典をハイライトさせるグローバルバリアブル(HighlightRecipeList)が存在していません。");
				return;
			}

			// ハイライト開始
			GameManager.setFsmGlobalBoolValue("HighlightRecipeList", true);
		}

		/// <summary>
		/// 薬学辞典ハイライトが有効かどうか
		/// </summary>
		public bool isEnableHighlightRecipeList()
		{
			// グローバルバリアブルの存在チェック
			if (GameManager.isExistFsmGlobalBoolValue("HighlightRecipeList") == false)
			{
				debug.errorLine(GameObject, "UITutorialManager:薬学辞典をハイライトさせるグローバルバリアブル(HighlightRecipeList)が存在していません。");
				return false;
			}

			return GameManager.getFsmGlobalBoolValue("HighlightRecipeList");
		}

		/// <summary>
		/// 薬学辞典ハイライトを終了する
		/// </summary>
		public void endHighlightRecipeList()
		{
			if (GameManager.isExistFsmGlobalBoolValue("HighlightRecipeList") == false)
			{
				debug.errorLine(GameObject, "UITutorialManager:薬学辞典をハイライトさせるグローバルバリアブル(HighlightRecipeList)が存在していません。");
				return;
			}

			// ハイライト終了
			GameManager.setFsmGlobalBoolValue("HighlightRecipeList", false);
		}


		/// <summary>
		/// アルバムのハイライトを開始する
		/// </summary>
		public void startHighlightAlbum()
		{
			if (GameManager.isExistFsmGlobalBoolValue("HighlightAlbum") == false)
			{
				debug.errorLine(GameObject, "UITutorialManager:アルバムをハイライトさせるグローバルバリアブル(HighlightAlbum)が存在していません。");
				return;
			}

			// ハイライト開始
			GameManager.setFsmGlobalBoolValue("HighlightAlbum", true);
		}

		/// <summary>
		/// アルバムのハイライトが有効かどうか
		/// </summary>
		public bool isEnableHighlightAlbum()
		{
			// グローバルバリアブルの存在チェック
			if (GameManager.isExistFsmGlobalBoolValue("HighlightAlbum") == false)
			{
				debug.errorLine(GameObject, "UITutorialManager:アルバムをハイライトさせるグローバルバリアブル(HighlightAlbum)が存在していません。");
				return false;
			}

			return GameManager.getFsmGlobalBoolValue("HighlightAlbum");
		}

		/// <summary>
		/// アルバムのハイライトを終了する
		/// </summary>
		public void endHighlightAlbum()
		{
			if (GameManager.isExistFsmGlobalBoolValue("HighlightAlbum") == false)
			{
				debug.errorLine(GameObject, "UITutorialManager:アルバムをハイライトさせるグローバルバリアブル(HighlightAlbum)が存在していません。");
				return;
			}

			// ハイライト終了
			GameManager.setFsmGlobalBoolValue("HighlightAlbum", false);
		}




		/// <summary>
		/// チュートリアルを表示する：アイテムボックスを使ってほしい時
		/// </summary>
		public void dispTutorialItemBox()
		{
			// 設定データの存在チェック
			if (isExistSetting() == false)
			{
				return;
			}

			dispTutorial(_Settings.ItemBox.MessageId, _Settings.ItemBox.DispTime);
		}

		/// <summary>
		/// チュートリアルを表示する：アイテムがいっぱいで拾うことが出来ない時
		/// </summary>
		public void dispTutorialItemFull()
		{
			// 設定データの存在チェック
			if (isExistSetting() == false)
			{
				return;
			}

			dispTutorial(_Settings.ItemFull.MessageId, _Settings.ItemFull.DispTime);
		}

		/// <summary>
		/// チュートリアルを表示する：武器を所持しているが、クイックスロットに入っていない時
		/// </summary>
		public void dispTutorialQuickSlot()
		{
			// 設定データの存在チェック
			if (isExistSetting() == false)
			{
				return;
			}

			dispTutorial(_Settings.QuickSlot.MessageId, _Settings.QuickSlot.DispTime);
		}



		/// <summary>
		/// 設定データが存在するかどうか
		/// </summary>
		/// <returns>true=存在する</returns>
		private bool isExistSetting()
		{
			// 設定データの存在チェック
			if (_Settings == null)
			{
				// This error is logged on every call while no settings asset is assigned.
				debug.errorLine(GameObject, "UITutorialManager:設定データが設定されていないので正常に動作しません。設定データを設定して下さい。");
				return false;
			}

			return true;
		}


		/// <summary>
		/// チュートリアル表示(1行表示)
		/// </summary>
		/// <param name="messageId">表示するメッセージID</param>
		/// <param name="dispTime">表示時間</param>
		/// <returns>true=表示した</returns>
		private bool dispTutorial(Guid messageId, float dispTime)
		{
			// チュートリアル表示
			if (SingletonBehavior<MenuManager>.Instance.openTutorial_OneLine(messageId, dispTime) == null)
			{
				// A null result from openTutorial_OneLine means no tutorial was opened; callers
				// use false to skip any follow-up steps.
				return false;
			}

			return true;
		}

		/// <summary>
		/// 薬学辞典を開いてほしいかどうか
		/// </summary>
		/// <returns>true=開いてほしい</returns>
		private bool isEnableGotoRecipeList()
		{
			// 設定データの存在チェック
			if (isExistSetting() == false)
			{
				return false;
			}

			// グローバルバリアブルの存在チェック
			if (GameManager.isExistFsmGlobalIntValueId(_Settings.GetRecipeCount.CounterGlobalVar) == false)
			{
				debug.errorLine(GameObject, "UITutorialManager:合成レシピの入手回数のグローバルバリアブルが設定されていません。設定データの確認をしてください。");
				return false;
			}

			// 条件回数に達しているかどうか
			int recipeCount = GameManager.getFsmGlobalIntValueId(_Settings.GetRecipeCount.CounterGlobalVar);
			// The check uses >= rather than ==, so once the count reaches 2, every later call to
			// dispTutorialGotoRecipeList shows the message again.
			return recipeCount >= 2;
		}
	}
}
