/*
 * Target-tracking part of the partial Em8500 goal Base: hasTarget reads the think's live target,
 * while isChangeTarget and target work from the stored Target field.
 */
using app.AI;
using via;
using System.Runtime.CompilerServices;

namespace app.Em8500.Goal
{
    public abstract partial class Base
    {
        GameObject Target;

        public Base() { }

        protected bool hasTarget()
        {
            return Context.Target != null;
        }

        protected bool isChangeTarget()
        {
            return Target != Context.Target;
        }

        protected GameObject target { get { return Target; } }
    }
}
