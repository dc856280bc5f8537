/*
 * Defines the per-element settings for explosion effects: a position offset in the frame
 * EPVExpertExplosion builds, a record scar ID defaulting to -1 (off), and a terrain search radius
 * for scar decals defaulting to 1.5. providerType links this data to that expert.
 */
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// 爆発時の演出を定義したクラス
    /// </summary>
    [MenuCategory("Behavior/Effect/Data/")]
    public class EPVExpertExplosionData : EPVData<EPVExpertExplosionData.ExplosionElement>
    {
        public override System.Type providerType { get { return typeof(EPVExpertExplosion); } }
        
        [DynamicDisplayName("Comment")]
        public class ExplosionElement : EPVExpertDataElement
        {
            // オフセット
            [DataMember] private vec3 Offset = vec3.Zero;
            /// <summary>レコードスカーID</summary>
            [DataMember] private int RecordScarID = -1;
            /// <summary>レコードスカーの地形探索半径</summary>
            [DataMember] private float RecordSearchTerrainRadius = 1.5f;

#region AccessProperty
            public vec3 offset { get { return Offset; } }
            public int recordScarID { get { return RecordScarID; } }
            public float recordSearchTerrainRadius { get { return RecordSearchTerrainRadius; } }
#endregion
        }
    } 
}
