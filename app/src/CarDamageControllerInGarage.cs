/*
 * Gives the garage car's damage controller its own damage sound trigger hash.
 */
namespace app
{
  public class CarDamageControllerInGarage : DamageController
  {
    private static readonly uint DamageSETriggerHash = via.str.makeHash("SND_DF_SM9104_DMG");

    protected override uint damageSETriggerHash => CarDamageControllerInGarage.DamageSETriggerHash;
  }
}
