/*
 * Pairs shared-variable tags with the string keys used for those variables.
 */
using System.Collections.Generic;

namespace app
{
	public class EnemyVariablesHash
	{
		//共有変数用TAG
		public enum Tag
		{
			BATTLE_SaidAimGunForGrapple = 0,    //投げアピール銃(チャプター6)：有効判別用
			BATTLE_SaidAimKnifeForGrapple = 1,  //投げアピールナイフ(チャプター6)：有効判別用
			BATTLE_SaidAimBombForGrapple = 2,   //投げアピール爆弾(チャプター6)：有効判別用
			BATTLE_SaidAimGunForGrappleChapter1 = 3,    //投げアピール銃(チャプター1)：有効判別用
			BATTLE_SaidAimKnifeForGrappleChapter1 = 4,  //投げアピールナイフ(チャプター1)：有効判別用
			BATTLE_CounterableForGrapple = 5,       //投げアピールカウンターテーブル:有効判別用
			BATTLE_ResistableForGrapple = 6,        //投げアピールレジストテーブル:有効判別用
			BATTLE_CounterableBombForGrapple = 7,   //投げアピール爆弾カウンターテーブル:有効判別用

			CHP4_1_FatFirstLiquid = 8,     //ライバル第一形態：液体有効判別用
		}

		/// <summary>
		/// Each key repeats its tag name with "Battle_" in place of "BATTLE_", except the chapter-4
		/// entry, which uses the shorter "c04_1_" form.
		/// </summary>
		public static readonly Dictionary<Tag, string> Dic = new Dictionary<Tag, string>() {
		{ Tag.BATTLE_SaidAimGunForGrapple, "Battle_SaidAimGunForGrapple" },
		{ Tag.BATTLE_SaidAimKnifeForGrapple, "Battle_SaidAimKnifeForGrapple" },
		{ Tag.BATTLE_SaidAimBombForGrapple, "Battle_SaidAimBombForGrapple" },
		{ Tag.BATTLE_SaidAimGunForGrappleChapter1, "Battle_SaidAimGunForGrappleChapter1" },
		{ Tag.BATTLE_SaidAimKnifeForGrappleChapter1, "Battle_SaidAimKnifeForGrappleChapter1" },
		{ Tag.BATTLE_CounterableForGrapple, "Battle_CounterableForGrapple" },
		{ Tag.BATTLE_ResistableForGrapple, "Battle_ResistableForGrapple" },
		{ Tag.BATTLE_CounterableBombForGrapple, "Battle_CounterableBombForGrapple" },
		{ Tag.CHP4_1_FatFirstLiquid, "c04_1_FatFirstLiquid" }
		};

		/// <summary>
		/// Returns an empty string for a tag with no entry instead of the exception the dictionary
		/// indexer would throw, so callers need to treat an empty result as not found.
		/// </summary>
		public static string getString( Tag tag )
		{
			if( Dic.ContainsKey( tag ) ) return Dic[ tag ];

			return "";
		}
	}
}
