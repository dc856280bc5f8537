/*
 * Binds the Em4200 appear variants Default, First and Summon to the generic appear set.
 */
using System;
using app.AI;
using via.attribute;

namespace app.Em4200
{
    [DisplayName("Em4200ThinkAppearSet")]
    public class ThinkAppearSet : AIThinkAppearSet<ThinkAppearSet.Type>
    {
        public enum Type
        {
            Default,
            First,
            Summon,
        }
    }
}
