/*
 * Area hit in and out callbacks; the target GameObject may be null.
 */
namespace app;

public interface IAreaHitAction
{
    void actionInAreaHit(via.GameObject? targetGameObject);
    void actionOutAreaHit(via.GameObject? targetGameObject);
}
