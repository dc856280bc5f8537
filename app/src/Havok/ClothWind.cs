/*
 * Attaches the inspector-assigned ClothComplexWind to this object's Cloth once at start, only if
 * both exist and the cloth is valid and physics-ready.
 */
using via;
using via.attribute;
using via.havok;

namespace app.Havok
{
    [MenuCategory("Behavior/Havok/")]
    public class ClothWind : DoomsBehavior
    {
        public ClothComplexWind ClothMod;

        protected override void doStart()
        {
            base.doStart();

            var cloth = GameObject.getComponent<Cloth>();
            if (ClothMod != null && cloth != null && cloth.Valid && cloth.PhysicsValid)
            {
                ClothMod.setupCloth(cloth);
                cloth.addTaskModifier(ClothMod);
            }
        }
    }
}
