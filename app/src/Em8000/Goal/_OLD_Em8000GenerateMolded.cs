/*
 * Requests a molded spawn when a health threshold is crossed. The precondition finds the first
 * generate entry not yet done whose TriggerHP is at or above this object's DamageController
 * health, and stores its index. Activation sends that entry's GenerateNum to the generate manager
 * and marks the entry done with the result. Termination puts the goal to sleep for 5.
 */
using via;
using via.render;
using app;
using app.AI;
using app.Em8000;
using app.Em8000.Goal;
using app.Em3000.Evaluator;
using app.Em3000.Goal;
using app.Em4000.Goal;
using app.Em8000.Message;

namespace app.Em8000.Goal
{
	public class _OLD_Em8000GenerateMolded : Em3000.Goal.Base
	{
		private static readonly int InvalidIdx = -1;

		private DamageController MyDamageController = null;
		/// <summary>
		/// Set by isGeneratable and reset after use. generateMolded indexes with it, so activation
		/// needs precondition to have found an entry first.
		/// </summary>
		private int MyGenerateIdx = InvalidIdx;

		protected override void doSetup()
		{
			base.doSetup();
			if (null == this.MyDamageController)
			{
				this.MyDamageController = this.MyThink.GameObject.getComponent<DamageController>();
				if (null == this.MyDamageController)
				{
					via.debug.errorLine("[Chapter3Battle2FinalDamage]start]MyDamageController is Null !!");
				}
			}
		}

		public override bool precondition()
		{
			return isGeneratable();
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			generateMolded();
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			toSleep(5);
		}

		private void generateMolded()
		{
			Em8000GenerateManager manager = MyThink.GameObject.getComponent<Em8000GenerateManager>();
			// Without a generate manager, the entry stays undone and the index is kept.
			if (null != manager)
			{
				uint generateNum = this.MyThink.Em8000BattleDirective.Generate.GenerateParameterArray[this.MyGenerateIdx].GenerateNum;
				bool result = manager.requestGenerate(generateNum);
				this.MyThink.Em8000BattleDirective.Generate.GenerateParameterArray[this.MyGenerateIdx].IsDone = result;
				this.MyGenerateIdx = InvalidIdx;
			}
		}

		private bool isGeneratable()
		{
			this.MyGenerateIdx = InvalidIdx;
			float playerHp = this.MyDamageController.health;
			for (int i = 0; i < this.MyThink.Em8000BattleDirective.Generate.GenerateParameterArray.Length; i++)
			{
				if (this.MyThink.Em8000BattleDirective.Generate.GenerateParameterArray[i].IsDone) continue;

				// For example, with entries at TriggerHP 80 and 50 and health 60, the entry at 80
				// is picked. At health 90, neither entry triggers.
				if (this.MyThink.Em8000BattleDirective.Generate.GenerateParameterArray[i].TriggerHP >= playerHp)
				{
					this.MyGenerateIdx = i;
					return true;
				}
			}
			return false;
		}
	}
}
