/*
 * Parameter types from Bool at 0 to Matrix at 19. At 8 and 16 bits the unsigned type comes first,
 * but at 32 and 64 bits the signed one does (S32 5, U32 6).
 */
namespace via.motion.tree
{
    [via.attribute.NativeType]
    public enum ParamType : int
    {
        Bool = 0,
        U8,
        S8,
        U16,
        S16,
        S32,
        U32,
        S64,
        U64,
        F32,
        F64,
        Str8,
        Str16,
        ExtraData,
        Herimite,
        Guid,
        Vec2,
        Vec3,
        Vec4,
        Matrix,
    }
}
