/*
 * At start, if this object's Cloth is valid and physics-valid, this creates one
 * ClothSimpleWindModifier, copies the public wind settings into it and adds it to the cloth.
 * Values changed after doStart are not forwarded, and if the cloth is not ready at start, no wind
 * modifier is ever made.
 */
using via;
using via.attribute;
using via.havok;

namespace app.Havok
{
    [MenuCategory("Behavior/Havok/")]
    public class ClothSimpleWind : DoomsUpdater
    {
        private ClothSimpleWindModifier _mod;

        public vec3 Dir;

        public float MaxSpeed;

        public float MinSpeed;

        public float Frequency;

        public float MaxDrag;

        public ClothSimpleWind()
        {
            // Direction defaults to straight up; the speed, frequency and drag fields start at 0.
            Dir = new vec3(0f, 1f, 0f);
        }

        protected override void doStart()
        {
            base.doStart();

            var cloth = base.GameObject.getComponent<Cloth>();
            if (cloth != null && cloth.Valid && cloth.PhysicsValid)
            {
                if (_mod == null)
                {
                    _mod = new ClothSimpleWindModifier();
                    _mod.setupCloth(cloth);
                    _mod.WindDirection = Dir;
                    _mod.WindMaxSpeed = MaxSpeed;
                    _mod.WindMinSpeed = MinSpeed;
                    _mod.WindFrequency = Frequency;
                    _mod.WindMaximumDrag = MaxDrag;

                    cloth.addTaskModifier(_mod);
                }
            }
        }
    }
}
