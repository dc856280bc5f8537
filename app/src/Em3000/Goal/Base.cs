/*
 * Shared base for this enemy's AI goals. doSetup resolves the action, damage, think,
 * override-action, look-at, movement and equip components plus the status and order interfaces
 * from the owning GameObject, and read-only properties expose most of them. Every field starts
 * null, so subclasses depend on doSetup having run before activation. hasTarget checks the think
 * context's target, and isChangeTarget compares that target with the Target a subclass cached.
 */
using via;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
	public class MansionAINextDynamicDataName
	{
		public static readonly string Down = "Down";
		public static readonly string Reserve = "Reserve";
		public static readonly string TotalDamage = "TotalDamage";
	}

	public abstract class Base : app.AI.AIGoal<Em3000Think>
	{
		public enum GetWeaponStatus
		{
			Non,
			GotoWeapon,
			CanGetWeapon,
			GetWeapon,
			GetWeaponEnd,
		}
		/// <summary>
		/// A subclass stores the target it acted on here, for example on activation, so
		/// isChangeTarget has a reference point.
		/// </summary>
		protected GameObject Target = null;
		protected Em3000ActionController _Em3000Action = null;
		protected Em3000DamageController _MyDamage = null;
		protected IEm3000Status _Status = null;
		protected IEm3000Order _MyOrder = null;
		protected Em3000Think _MyThink = null;
		protected Em3000OverrideActionController _MyOverrideActionController = null;
		protected LookAtController _LookAtController = null;
		protected MovementController _MovementController = null;
		protected EquipManager _EquipManager = null;
		protected Em3000ActionController MyAction
		{
			get
			{
				return _Em3000Action;
			}
		}
		protected Em3000DamageController MyDamage
		{
			get
			{
				return _MyDamage;
			}
		}
		protected IEm3000Status MyStatus
		{
			get
			{
				return _Status;
			}
		}
		protected IEm3000Order MyOrder
		{
			get
			{
				return _MyOrder;
			}
		}
		protected Em3000Think MyThink
		{
			get
			{
				return _MyThink;
			}
		}
		protected Em3000OverrideActionController MyOverrideActionController
		{
			get
			{
				return _MyOverrideActionController;
			}
		}
		/// <summary>
		/// The base setup runs first, then each component is looked up once on this GameObject and
		/// kept for the goal's lifetime.
		/// </summary>
		protected override void doSetup()
		{
			base.doSetup();
			this._Em3000Action = GameObject.getComponent<Em3000ActionController>();
			this._MyDamage = GameObject.getComponent<Em3000DamageController>();
			this._Status = Util.getCharacterStatus<IEm3000Status>(GameObject);
			this._MyOrder = Util.getCharacterOrder<IEm3000Order>(GameObject);
			this._MyThink = GameObject.getComponent<Em3000Think>();
			this._MyOverrideActionController = GameObject.getComponent<Em3000OverrideActionController>();
			this._LookAtController = GameObject.getComponent<LookAtController>();
			this._MovementController = GameObject.getComponent<MovementController>();
			this._EquipManager = GameObject.getComponent<EquipManager>();
		}

		protected override void activateOwn()
		{
			base.activateOwn();
		}

		protected bool hasTarget()
		{
			return (null != Context.Target);
		}

		/// <summary>
		/// True whenever the two references differ, including when only one is null. For example, a
		/// cached Target with a context target that has since been cleared counts as changed.
		/// </summary>
		protected bool isChangeTarget()
		{
			return (this.Target != Context.Target);
		}

	}
}
