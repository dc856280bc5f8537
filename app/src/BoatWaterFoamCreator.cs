/*
 * Feeds a boat's horizontal position and heading into a ShallowWater renderer's material
 * parameters on every update. doStart finds the ShallowWater through ShallowWaterObj, reuses the
 * parameters already named Boat_XZPosition and Boat_YAngle in its list, and appends new ones when
 * they are missing. That leaves update with nothing to do but write values.
 */
using via;
using via.attribute;
using via.render;

namespace app
{
    public class BoatWaterFoamCreator : DoomsBehavior
    {
        [DataMember]
        private via.GameObjectRef ShallowWaterObj;
        via.render.ShallowWater ShallowWater;

        MaterialParam PositionParam;
        MaterialParam AngleParam;

        Float4 PositionValue = new Float4();
        float AngleValue = 0.0f;

        protected override void doStart()
        {
            var shallowWaterObject = ShallowWaterObj.Target;
            if(shallowWaterObject != null)
            {
                ShallowWater = shallowWaterObject.getComponent<via.render.ShallowWater>();

                if(ShallowWater != null)
                {
                    foreach (var param in ShallowWater.MaterialParam)
                    {
                        if (param.VariableName == VariableName.BoatPosition)
                        {
                            PositionParam = param;
                        }
                        else if (param.VariableName == VariableName.BoatAngle)
                        {
                            AngleParam = param;
                        }
                    }

                    if (PositionParam == null)
                    {
                        PositionParam = new MaterialParam();
                        PositionParam.VariableName = VariableName.BoatPosition;
                        ShallowWater.MaterialParam.Add(PositionParam);
                    }
                    if(AngleParam == null)
                    {
                        AngleParam = new MaterialParam();
                        AngleParam.VariableName = VariableName.BoatAngle;
                        ShallowWater.MaterialParam.Add(AngleParam);
                    }
                }
            }
        }

        public override void update()
        {
            // Without a ShallowWater, which doStart looks up, the component turns itself off on
            // its first update.
            if(ShallowWater == null)
            {
                Enabled = false;
                return;
            }

            if(PositionParam != null)
            {
                // World X and Z go into the parameter's x and y. For a boat at (3, 1, -5) it
                // receives x = 3 and y = -5, with the height dropped.
                vec3 wp = GameObject.Transform.Position;
                PositionValue.x = wp.x;
                PositionValue.y = wp.z;
                PositionParam.ValueF4 = PositionValue;
            }

            if(AngleParam != null)
            {
                // Yaw is converted from radians to degrees, so a quarter turn of pi/2 is written
                // as 90.
                AngleValue = via.math.rad2deg(GameObject.Transform.EulerAngle.y);
                AngleParam.ValueF = AngleValue;
            }
        }


        class VariableName
        {
            public static readonly string BoatPosition = "Boat_XZPosition";
            public static readonly string BoatAngle    = "Boat_YAngle";
        }
    }
}
