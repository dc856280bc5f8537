/*
 * An empty DoomsUpdater subclass that adds no members of its own.
 */
using via;

class TestEffect : app.DoomsUpdater
{
}
