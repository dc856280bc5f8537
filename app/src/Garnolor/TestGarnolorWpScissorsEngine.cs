/*
 * Debug actions that pass inspector values to the engine of the WpScissors weapon, such as its
 * maximum health, its health change per second and added damage, or ask it to repair or
 * deactivate.
 */
using via;
using via.attribute;
using via.render;
using app;

namespace app.Garnolor
{
	public class TestGarnolorWpScissorsEngine : DoomsBehavior
	{
		[DataMemberAttribute]
		private float HealthMax = 200.0f;
		
		[DataMemberAttribute]
		private float HealthFluctuatePerSec;
		
		[DataMemberAttribute]
		private float Damage = 50.0f;

		private WpScissors WpScissors;

		protected override void doStart ()
		{
			base.doStart ();
			// The weapon is looked up once, by Group.Weapon and the name "Scissors". If it is
			// absent at start, every action stays a no-op even if the weapon appears later.
			GameObject target = SingletonBehavior<ObjectManager>.Instance.findObject( new ObjectID( Group.Weapon, "Scissors" ) );
			WpScissors = target == null? null : target.getComponent<WpScissors>();
		}


		[ActionAttribute]
		private void setEngineHealthMax ()
		{
			if(WpScissors == null)
				return;
			WpScissors.setEngineHealthMax(HealthMax);
		}
		
		[ActionAttribute]
		private void setEngineHealthFluctuatePerSec()
		{
			if(WpScissors == null)
				return;
			WpScissors.setEngineHealthFluctuatePerSec(HealthFluctuatePerSec);
		}

		
		[ActionAttribute]
		private void addEngineDamage ()
		{
			if(WpScissors == null)
				return;
			WpScissors.addEngineDamage(Damage, false);
		}


		[ActionAttribute]
		private void repairEngine ()
		{
			if(WpScissors == null)
				return;
			WpScissors.repairEngine();
		}


		[ActionAttribute]
		private void setDeactiveEngine ()
		{
			if(WpScissors == null)
				return;
			WpScissors.setDeactiveEngine();
		}
	}
}
