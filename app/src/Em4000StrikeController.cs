/*
 * Starts a blood-mask rate on the material for the attack used, whenever Em4000 strikes the
 * player. Left-hand, right-hand and mouth attacks each drive their own variable. Attacks are told
 * apart by the name in the attack user data.
 */
using static app.Weapon;
using via.attribute;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em4000/")]
	public class Em4000StrikeController : EnemyStrikeController
	{
		/// <summary>
		/// Both hands share one material and differ only by variable name; the mouth uses its own
		/// material.
		/// </summary>
		public static readonly string RightHandMaterialName = "em4000_m";

		public static readonly string RightHandVariableName = "BloodMask_Rate_1";

		public static readonly string LeftHandMaterialName = "em4000_m";

		public static readonly string LeftHandVariableName = "BloodMask_Rate_2";

		public static readonly string MouthMaterialName = "em4000_Mouth";

		public static readonly string MouthVariableName = "BloodMask_Rate_0";

		protected MaterialRateController materialRateController { get; private set; }

		protected override void doAwake()
		{
			base.doAwake();
			this.materialRateController = base.GameObject.getComponent<MaterialRateController>();
		}

		/// <summary>
		/// Names are matched exactly; any name not listed gets only the base handling. A listed
		/// attack needs the MaterialRateController found in doAwake.
		/// </summary>
		protected override void doStrikePlayer(StrikeController.StrikeRecord record)
		{
			base.doStrikePlayer(record);
			string name = record.StrikeInfo.AttackUserData.Name;
			if (name == "AttackSlashLeft" || name == "AttackCrawlLeft")
			{
				this.materialRateController.requestStart(Em4000StrikeController.LeftHandMaterialName, Em4000StrikeController.LeftHandVariableName);
				return;
			}
			if (name == "AttackSlashRight" || name == "AttackCrawlRight")
			{
				this.materialRateController.requestStart(Em4000StrikeController.RightHandMaterialName, Em4000StrikeController.RightHandVariableName);
				return;
			}
			// Only AttackMouth and AttackBiteContinue get past this check to the mouth request.
			if (!(name == "AttackMouth") && !(name == "AttackBiteContinue"))
			{
				return;
			}
			this.materialRateController.requestStart(Em4000StrikeController.MouthMaterialName, Em4000StrikeController.MouthVariableName);
		}
	}
}
