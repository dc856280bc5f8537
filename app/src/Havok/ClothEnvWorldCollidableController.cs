/*
 * Same per-frame pattern as the character variant, but on the ClothProps layer: one
 * WorldCollidableClothModifier is built once the cloth is valid and physics-valid, and it is
 * requested every frame while the cloth stays valid.
 */
using via.havok;
using via.attribute;

namespace app.Havok
{
    [MenuCategory("Behavior/Havok/")]
    public class ClothEnvWorldCollidableController : DoomsUpdater
    {
        private WorldCollidableClothModifier _mod;

        protected override void doUpdate()
        {
            var cloth = base.GameObject.getComponent<Cloth>();
            if (cloth != null && cloth.Valid && cloth.PhysicsValid)
            {
                if (_mod == null)
                {
                    _mod = new WorldCollidableClothModifier();
                    _mod.Layer = HavokSystem.Layer.ClothProps;
                    _mod.setupCloth(cloth);
                }
            }
            else
            {
                return;
            }

            _mod.request();
        }
    }
}
