/*
 * When one of Em4100's slash attacks strikes the player, this starts a blood-mask material rate on
 * the striking hand. The MaterialRateController is fetched once in doAwake and reused for every
 * strike.
 */
namespace app
{
    using app.Collision;
    using via.attribute;
    using via.motion;

    [MenuCategory("Behavior/Enemy/Em4100/")]
    public class Em4100StrikeController : EnemyStrikeController
    {
        /// <summary>
        /// Material and variable names are passed together to requestStart; each hand pairs one
        /// material name with its own mask variable.
        /// </summary>
        public static readonly string RightHandMaterialName = "em4100_body__em4100_BodySkin__em4100_BodySkin";
        public static readonly string RightHandVariableName = "BloodMask_Rate_0";
        public static readonly string LeftHandMaterialName = "em4100_body_em4100_BodySkin_em4100_BodySkin";
        public static readonly string LeftHandVariableName = "BloodMask_Rate_1";

        protected override void doAwake()
        {
            base.doAwake();
            this.materialRateController = base.GameObject.getComponent<MaterialRateController>();
        }

        protected override void doStrikePlayer(StrikeController.StrikeRecord record)
        {
            base.doStrikePlayer(record);
            // The attack name picks the hand. AttackSlashLeft drives the _1 variable on the
            // left-hand material, and AttackSlashRight drives the _0 variable on the right-hand
            // material. Any other attack changes no material.
            if (record.StrikeInfo.AttackUserData.Name == "AttackSlashLeft")
            {
                this.materialRateController.requestStart(Em4100StrikeController.LeftHandMaterialName, Em4100StrikeController.LeftHandVariableName);
            }
            else if (record.StrikeInfo.AttackUserData.Name == "AttackSlashRight")
            {
                this.materialRateController.requestStart(Em4100StrikeController.RightHandMaterialName, Em4100StrikeController.RightHandVariableName);
            }
        }

        protected MaterialRateController materialRateController { get; private set; }
    }
}
