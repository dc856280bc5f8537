/*
 * Groups two StampMeshOrder settings, Attacker and Victim, with one VolumeDecalOrder as a UserData
 * asset.
 */
using app.RecordSystem;

namespace app
{
    public class RecordOrder : via.UserData
    {
        public StampMeshOrder Attacker;
        public StampMeshOrder Victim;
        public VolumeDecalOrder Decal;
       
        public RecordOrder()
        {
        }
    }
}
