/*
 * Maps grapple-related enemy tags to GUI message identifiers.
 */
using via;
using via.gui;
using System.Collections.Generic;

namespace app
{
	public class EnemyMessage
	{
		public enum Tag
		{
			CounterableForGrapple = 0,		// 投げアピールカウンター攻撃(チャプター6)
			CounterableBombForGrapple = 1,	// 投げアピール爆弾カウンター攻撃(チャプター6)
			ResistableForGrapple = 2,			// 投げアピールレジスト攻撃(こっちはどのチャプターも同じ)
		}

		private static readonly Dictionary<Tag, System.Guid> Dic = new Dictionary<Tag, System.Guid>() {
			{ Tag.CounterableForGrapple, MsgID.Tutorial_Weapon_Attack },
			{ Tag.CounterableBombForGrapple, MsgID.Tutorial_Bomb_Attack },
			{ Tag.ResistableForGrapple, MsgID.Tutorial_Resist },
		};

		/// <summary>
		/// Returns System.Guid.Empty for a tag with no entry, such as an integer cast outside the
		/// enum, where the dictionary indexer would throw.
		/// </summary>
		public static System.Guid getId( Tag tag )
		{
			if( Dic.ContainsKey( tag ) ) return Dic[ tag ];

			return System.Guid.Empty;
		}
	}
}
