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
    /// A value of another object (read with TargetGetter, written with TargetSetter) that a hijacker can take
    /// over: while hijacked the target gets Interpolator(base, hijack value, rate), where base is the
    /// RegressionGetter's value (the value the target returns to), else the value the target had when the
    /// hijack began. When released, the target goes back to the regression value.
    /// </summary>
    public class Property<T> : PropertyBase
    {
        public System.Func<T> TargetGetter;
        public System.Action<T> TargetSetter;
        public System.Func<T> RegressionGetter;
        public System.Func<T, T, float, T> Interpolator;

        private bool IsHijacked;
        private bool IsRegressing;
        private T HijackValue;
        private float HijackRate;
        private T ValueBeforeHijack;

        /// <summary>
        /// Takes the property over with value at the blend rate (0 = base value, 1 = value).
        /// </summary>
        public void hijack(T value, float rate)
        {
            if (!IsHijacked && TargetGetter != null)
            {
                ValueBeforeHijack = TargetGetter();
            }
            IsHijacked = true;
            HijackValue = value;
            HijackRate = rate;
        }

        public void release()
        {
            IsRegressing = IsHijacked;
            IsHijacked = false;
        }

        private T getBaseValue()
        {
            return RegressionGetter != null ? RegressionGetter() : ValueBeforeHijack;
        }

        public override void integrate()
        {
            if (TargetSetter == null)
            {
                return;
            }
            if (IsHijacked)
            {
                T baseValue = getBaseValue();
                TargetSetter(Interpolator != null ? Interpolator(baseValue, HijackValue, HijackRate) : HijackValue);
            }
            else if (IsRegressing)
            {
                TargetSetter(getBaseValue());
                IsRegressing = false;
            }
        }
    }
}
