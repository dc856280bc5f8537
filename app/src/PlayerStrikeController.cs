/*
 * Raises each damaged strike's StrikeInfo to subscribers after the base StrikeController handling
 * has run.
 */
using System;
using via.attribute;

namespace app {
    [MenuCategory("Behavior/Player/")]
    public class PlayerStrikeController : StrikeController
    {
        /// <summary>
        /// The empty default handler allows invoking without a null check.
        /// </summary>
        public event Action<Collision.HitController.StrikeInfo> OnStrikeHandler = _ => { };

        protected override void doStrikeDamaged(StrikeRecord record)
        {
            base.doStrikeDamaged(record);
            OnStrikeHandler(record.StrikeInfo);
        }
    }
}
