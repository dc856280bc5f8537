/*
 * Checks whether the player's total held count of ItemID meets Num under the chosen comparison,
 * with all three comparisons counting equality as a pass.
 */
using System;
using via;
using via.attribute;

namespace app
{
	/// <summary>
	/// アイテムチェック用パラメータ
	/// </summary>
	[System.Serializable]
	public class ItemCheckParam
	{

		/// <summary>
		/// 個数の比較タイプ
		/// </summary>
		public enum CompareType
		{
			Equal,
			LessThan,
			GreaterThan
		}

		/// <summary>
		/// チェックする？
		/// </summary>
		[Description("チェックする？")]
		public bool CheckEnable = false;
		/// <summary>
		/// チェック対象ID
		/// </summary>
		[Description("チェックするアイテムID（文字列）")]
		public string ItemID;
		/// <summary>
		/// チェック個数
		/// </summary>
		[Description("チェックする個数")]
		public int Num = 1;
		/// <summary>
		/// 比較タイプ
		/// </summary>
		[Description("個数の比較タイプ\nEqual=イコール、LessThan=以下、GreaterThan=以上")]
		public CompareType NumCompareType = CompareType.GreaterThan;

		/// <summary>
		/// プレイヤの所持数チェック
		/// </summary>
		/// <returns>条件を満たしていればtrue</returns>
		public bool execCheck()
		{
			//チェックする設定なら
			if(CheckEnable == false) {
				// A disabled check reports false, not a pass.
				return false;
			}

			// With no player or no Inventory the count stays 0, so with Num 1 GreaterThan fails
			// while LessThan passes.
			int chkNum = 0;
			//プレイヤの所持数のみチェックする

			var player = GameManager.getPlayer();
			if(player != null) {
				Inventory inv = null;
				inv = player.getComponent<Inventory>();
				if(inv != null) {
					//所持数を取得
					chkNum = inv.getTotalStackNum(ItemID);
				}
			}

			//成否判定用変数
			bool result = false;

			switch(NumCompareType) {
			case CompareType.Equal:
				result = (Num == chkNum);
				break;
			// LessThan means a held count of at most Num and GreaterThan at least Num; Num 3 with
			// 3 held passes all three.
			case CompareType.LessThan:
				result = (Num >= chkNum);
				break;
			case CompareType.GreaterThan:
				result = (Num <= chkNum);
				break;
			}

			//成否判定
			if(result == false) {
				//不一致
				return false;
			}
			return true;
		}
	}
}
