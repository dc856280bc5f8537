/*
 * Returns a saw rotation vector for a given position vector.
 */
namespace app;

public interface IHasRotationSaw
{
    via.vec3 getSawRotationVec(via.vec3 pos);
}
