/*
 * Holds the order parameters for this enemy's think orders. The sneak parameter resolves its
 * hole-point component from a game object reference the first time it is read. The order set
 * carries a goto-search parameter and the sneak parameter, and passes the owner to both after the
 * base setup.
 */
using System;
using via;
using via.attribute;
using app;
using app.AI;
using app.Em3600.Action;

namespace app.Em3600
{
	public class SneakPointSetParam :AI.AIThinkOrderSetParam
	{
		public GameObjectRef SneakHolePoint;
		
		//実行時用
		private MotherHolePoint SneakPoint;
		public MotherHolePoint sneakPoint
		{
			get
			{
				// The lookup result is cached once found. While the reference is empty the field
				// stays null and null is returned, so every read tries again.
				if (SneakPoint == null && !SneakHolePoint.IsEmpty)
				{
					SneakPoint=SneakHolePoint.Target.getComponent<MotherHolePoint>();
				}
				return
					SneakPoint;
			}
		}
	}

	public class Em3600ThinkOrderSet : app.AI.AIThinkOrderSet<ThinkOrder>
	{
		[DescriptionAttribute("GotoSearchPL命令パラメータ")]
		public AIThinkGotoOrderSetParam PLSearchGotoParam = new AIThinkGotoOrderSetParam();

		[DescriptionAttribute("Sneakポイントセットパラメータ")]
		public SneakPointSetParam SneakPointParam =new SneakPointSetParam();

		public override void setup(GameObject owner)
		{
			base.setup(owner);
			PLSearchGotoParam.setup(owner);
			SneakPointParam.setup(owner);
		}
	}

	public class Em3600ThinkStateSet : AIThinkStateSet<ThinkState>
	{
		
	}

	public class Em3600ThinkAppearSet : AIThinkAppearSet<Em3600Order.Appear.Type>
	{
		
	}

}
