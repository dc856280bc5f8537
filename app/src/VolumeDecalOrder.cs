using via;

namespace app
{
    /// <summary>
    /// Volume decal settings of the older record system (RecordOrder.Decal), kept as editable user data:
    /// UniqueId picks the decal in VolumeDecalContainer, Size is its width (x) and depth (y) on the surface.
    /// Its defaults are the same as DecalOrder's.
    /// </summary>
    public class VolumeDecalOrder : UserData
    {
        public uint UniqueId = 0;
        public vec2 Size = new vec2(0.1f, 0.1f);
    }
}
