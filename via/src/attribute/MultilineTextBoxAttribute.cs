/*
 * Parameterless marker attribute for fields; Memo places it on Text.
 */
using System;

namespace via.attribute
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MultilineTextBoxAttribute : Attribute
    {
        public MultilineTextBoxAttribute() : base() { }
    }
}
