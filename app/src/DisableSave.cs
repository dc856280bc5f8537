/*
 * Empty component with no fields or methods; it carries no behavior of its own.
 */
namespace app
{
public class DisableSave : via.Behavior
{
}
}
