/*
 * Keeps lists of registered MansionAIZone and MansionAIEffectorZone objects matched by EnemyID.
 * Through it, callers enable a zone's MansionAI, fetch its controller, or get the zone's enabled
 * set and point lists. Registration, removal, enabling and controller lookup lock the list they
 * touch, while the find methods read the lists without taking a lock themselves.
 */
using app.AI;
using System.Collections.Generic;

namespace app.AI
{
    public class MansionAI : SingletonBehavior<MansionAI>
    {
        private List<MansionAIZone> Zones = new List<MansionAIZone>();
        private List<MansionAIEffectorZone> EffectorZones = new List<MansionAIEffectorZone>();

        public void addManagedZone(MansionAIZone zone)
        {
            lock (this.Zones)
            {
                this.Zones.Add(zone);
            }
        }

        public void removeManagedZone(MansionAIZone zone)
        {
            lock (this.Zones)
            {
                this.Zones.Remove(zone);
            }
        }

        public void addManagedEffectorZone(MansionAIEffectorZone zone)
        {
            lock (this.EffectorZones)
            {
                this.EffectorZones.Add(zone);
            }
        }

        public void removeManagedEffectorZone(MansionAIEffectorZone zone)
        {
            lock (this.EffectorZones)
            {
                this.EffectorZones.Remove(zone);
            }
        }

        public void setEnableMansionAI( EnemyID enemyID, bool enable )
        {
            lock( this.Zones )
            {
                var zone = findZone( enemyID );
                if( zone != null )
                {
                    zone.setEnableMansionAI( enable );
                }
                else
                {
                    // A missing zone only logs a warning, and nothing else changes.
                    via.debug.warningLine( this.GameObject, enemyID + "'s MansionAI is Not Found" );
                }
            }
        }

        public IMansionAISetController getController( EnemyID enemyID )
        {
            lock( this.Zones )
            {
                var zone = findZone( enemyID );
                if( zone != null )
                {
                    return zone.controller;
                }
                else
                {
                    via.debug.warningLine( this.GameObject, enemyID + "'s MansionAI is Not Found" );
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the first registered zone with the ID, or null. If one ID is registered twice,
        /// the later zones are never found.
        /// </summary>
        public MansionAIZone findZone( EnemyID enemyID )
        {
            return this.Zones.Find( z => z.enemyID == enemyID );
        }

        public MansionAIEffectorZone findEffectorZone( EnemyID enemyID )
        {
            return this.EffectorZones.Find( z => z.enemyID == enemyID );
        }

        /// <summary>
        /// Null here means no zone has the ID; otherwise the zone's own list is returned.
        /// </summary>
        public List<MansionAISetInfo> findSetInfos( EnemyID enemyID )
        {
            var zone = findZone( enemyID );
            if( zone == null ) return null;

            return zone.findEnableSetList();
        }

        public List<MansionAIPoint> findPoints( EnemyID enemyID )
        {
            var zone = findZone( enemyID );
            if( zone == null ) return null;

            return zone.findEnablePointList();
        }
    }
}
