/*
 * A DoomsZone subtype that adds no members of its own.
 */
using via.attribute;

namespace app
{
    public class CharacterExistZone : DoomsZone
    {
    }
}
