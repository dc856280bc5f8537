/*
 * Parameterless marker attribute that may be applied only to fields.
 */
using System;

namespace via.attribute
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MessageIdAttribute : Attribute
    {
        public MessageIdAttribute() : base() { }
    }
}
