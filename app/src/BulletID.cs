/*
 * Bullet kinds numbered from zero, so default(BulletID) is None.
 */
namespace app {
    public enum BulletID {
        None,
        Normal,
        Strong,
        Fire,
        Acid,
    }
}
