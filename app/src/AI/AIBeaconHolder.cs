/*
 * Keeps non-component child beacons. Each frame it first drops those whose owner or user is gone,
 * then ticks the rest through process.
 */
using System.Collections.Generic;

namespace app.AI
{
    public class AIBeaconHolder : DoomsBehavior
    {
        protected List<AIChildBeacon> Beacons = new List<AIChildBeacon>();

        public void addBeacon(AIChildBeacon beacon)
        {
            Beacons.Add(beacon);
        }

        /// <summary>
        /// Returns the first beacon with this user and of this type, or null.
        /// </summary>
        public BeaconType findBeacon<BeaconType>(via.GameObject user) where BeaconType : AIChildBeacon
        {
            return (BeaconType)Beacons.Find(b =>
            {
                return ((b.user == user) && (b is BeaconType));
            });
        }

        public override void update()
        {
            //無効なビーコンは消す
            Beacons.RemoveAll(b => !b.isValid);

            Beacons.ForEach(b => b.process());
        }
    }
}
