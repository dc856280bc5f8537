/*
 * Grab behavior for this enemy that names PlayerGrappleEm5400 as its target behavior type and adds
 * a handler for the Stab motion tag. Entering that tag sets isAutoConst. While the tag runs, the
 * grab is ended if isAutoConst is false and the enemy is dead.
 */
using System;
namespace app
{
	[via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em5400/")]
	public class Em5400Grapple : EnemyGrappleBase
	{
		public class Hash : GrappleBase.Hash
		{
			public class Tag : GrappleBase.Hash.Tag
			{
				public static readonly uint Stab = MotionDelegate.makeHash("Stab");
			}
			public class Fsm : GrappleBase.Hash.Fsm
			{
			}
		}
		IEm5400Status MyStatus;
		protected override void doAwake()
		{
			base.doAwake();
			addProcess(processStab);
			MyStatus = Util.getInterface<IEm5400Status>(base.GameObject);
		}
		protected override Type getTargetBhvType()
		{
			return typeof(PlayerGrappleEm5400);
		}
		public void processStab(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400Grapple.Hash.Tag.Stab);
			param.Enter = (arg) =>
			{
				isAutoConst = true;
			};
			param.Run = (arg)=>{
				if(!isAutoConst && MyStatus.IsDead) {
					endGrapple();
				}
			};
		}
	}
}
