/*
 * Turns the MansionAI singleton's behavior for one enemy on or off, naming the enemy by the
 * EnemyType string, then ends on start.
 */
using System;
using via.attribute;

namespace app.fsm
{
	[FsmDisplayName("SetMansionAI Type={Type} EnemyType={EnemyType}")]
	[DisplayName("appFsm.SetMansionAI")]
	public class SetMansionAI : via.fsm.Action
	{
		public enum SetType
		{
			Enable,
			Disable,
		}
		[EnumSelector("enemyTypeNames")]
		public string EnemyType = "";

		[Description("設定タイプ")]
		public SetType Type;

		public override void start(via.fsm.ActionArg arg)
		{
			EnemyID id = EnemyID.Em0000;

			// If the string does not parse as an EnemyID, no change is made, but the action still
			// ends.
			if(Enum.TryParse(EnemyType, out id)) {
				switch(Type) {
					case SetType.Enable:
					SingletonBehavior<app.AI.MansionAI>.Instance.setEnableMansionAI(id, true);
					break;
					case SetType.Disable:
					SingletonBehavior<app.AI.MansionAI>.Instance.setEnableMansionAI(id, false);
					break;
				}
			}
			arg.notifyActionEnd();

		}
	}
}
