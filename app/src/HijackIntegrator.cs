using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// Holds hijackable properties (see Property&lt;T&gt;) and writes each one's integrated value to its
    /// target every frame. Subclasses register their properties with addProperty.
    /// </summary>
    [UpdateOrder(UpdateOrderGroup.HijackIntegrator)]
    public abstract class HijackIntegrator : Behavior
    {
        private readonly List<PropertyBase> Properties = new List<PropertyBase>();

        public void addProperty(PropertyBase property)
        {
            if (property != null && !Properties.Contains(property))
            {
                Properties.Add(property);
            }
        }

        public override void lateUpdate()
        {
            foreach (var property in Properties)
            {
                property.integrate();
            }
        }
    }

    /// <summary>
    /// What HijackIntegrator keeps of a Property&lt;T&gt;, whatever its value type.
    /// </summary>
    public abstract class PropertyBase
    {
        public abstract void integrate();
    }

    /// <summary>
    /// A value of another object (read with TargetGetter, written with TargetSetter). The integrator writes the
    /// value the target returns to (RegressionGetter's) to it each frame; Interpolator is the blend a hijacker
    /// would use between that value and its own.
    /// </summary>
    public class Property<T> : PropertyBase
    {
        public System.Func<T> TargetGetter;
        public System.Action<T> TargetSetter;
        public System.Func<T> RegressionGetter;
        public System.Func<T, T, float, T> Interpolator;

        public override void integrate()
        {
            if (TargetSetter != null && RegressionGetter != null)
            {
                TargetSetter(RegressionGetter());
            }
        }
    }
}
