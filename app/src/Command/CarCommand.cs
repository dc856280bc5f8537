/*
 * Holds the car steering, forward and reverse command ids, each found from its field name when the
 * type first initializes.
 */
namespace app.Command
{
  public class CarCommand
  {
    public static uint Steering = CommandUpdater.commandNameToId(nameof (Steering));
    public static uint MoveFront = CommandUpdater.commandNameToId(nameof (MoveFront));
    public static uint MoveReverse = CommandUpdater.commandNameToId(nameof (MoveReverse));
  }
}
