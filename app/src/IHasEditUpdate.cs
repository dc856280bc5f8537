/*
 * Declares a single parameterless onEditUpdate callback for implementers.
 */
namespace app;

public interface IHasEditUpdate
{
    void onEditUpdate();
}
