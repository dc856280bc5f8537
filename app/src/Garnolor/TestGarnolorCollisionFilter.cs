/*
 * Forces a collision filter onto the MovementController of every object listed in ObjRefTarget.
 * init gathers the controllers, and SetCollisiionFilter applies the filter chosen by
 * CollisionFilter to all of them. update calls SetCollisiionFilter every frame, so the filter is
 * reapplied continuously and init is retried until every reference resolves.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.render;
using app;
using app.Em3000;
using app.Collision;

namespace app.Garnolor
{
	public class TestGarnolorCollisionFilter : DoomsBehavior
	{	
		[DataMemberAttribute]
		private List<GameObjectRef> ObjRefTarget = new List<GameObjectRef>();
		
		[DataMemberAttribute]
		private FilterType CollisionFilter;

		private bool IsSuccessInit;
		private List<GameObject> ObjTarget = new List<GameObject>();
		private List<MovementController> TargetMovement = new List<MovementController>();

		protected override void doAwake()
		{
			base.doAwake();
			IsSuccessInit = init();
		}

		public override void update()
		{
			base.update();
			SetCollisiionFilter();
		}
		
		[ActionAttribute]
		public void SetCollisiionFilter()
		{
			if(!IsSuccessInit)
			{
				IsSuccessInit = init();
				if(!IsSuccessInit)
					return;
			}
			switch(CollisionFilter)
			{
				case FilterType.TerrainCheckCharacter:
				{
					TargetMovement.ForEach(delegate(MovementController movement){
						movement.setFilterInfo(CollisionSystem.Filter.TerrainCheckCharacter);
					});
					break;
				}
				
				case FilterType.TerrainCheckBoss:
				{
					TargetMovement.ForEach(delegate(MovementController movement){
						movement.setFilterInfo(CollisionSystem.Filter.TerrainCheckBoss);
					});
					break;
				}
				default:{
					break;
				}
			}
		}
		
		private bool init()
		{
			ObjTarget.Clear();
			TargetMovement.Clear();
			bool valid = true;
			// An empty reference, or a target without a MovementController, only skips that entry
			// and marks the result invalid. The lists stay partly filled, but IsSuccessInit stays
			// false, so the next call clears them and tries again.
			ObjRefTarget.ForEach(delegate(GameObjectRef objRef){
				if(objRef.IsEmpty)
				{
					valid = false;
					return;
				}
				GameObject obj = objRef.Target;
				MovementController mc = obj.getComponent<MovementController>();
				if(mc == null)
				{
					valid = false;
					return;
				}
				ObjTarget.Add(objRef.Target);
				TargetMovement.Add(mc);
			});
			return valid;
		}

		public enum FilterType
		{
			TerrainCheckCharacter = 0,
			TerrainCheckBoss = 1,
		}
	}
}
