/*
 * Formulation aliases numbered implicitly from 0 for RemedyM to 7 for HandgunBullet.
 */
namespace app;

public enum FormulationIDAlias
{
    RemedyM,
    RemedyL,
    EyeDrops,
    FlameBulletS,
    AcidBulletS,
    BurnerBullet,
    HandgunBulletL,
    HandgunBullet,
}
