/*
 * Picks the door-open motion name from the owner's side of the door and its leg state, then passes
 * that name and the door object to requestDoorAction.
 */
using app.Command;
using via;

namespace app.Em3600.Action
{
  public class DoorOpen : Base
  {
    public override int ID { get { return (int)ActionNo.DoorOpen; } }

    public override uint commandID { get { return Em3600CommandID.DoorOpen; } }

    public override bool request(ActionCode actionCode)
    {
      // For example, a four-leg owner on the R side requests FourLegOpenDoorR.
      string hash = "OpenDoor";
      if (MyThink.useDoor)
      {
        if (MathEx.isFrontDeg(MyThink.useDoor.GameObject.Transform, Owner.Transform.Position, 180.0f))
          hash += "R";
        else
          hash += "L";

        if (MyThink.currentLegState == Em3600Think.LegState.FourLeg)
          hash = "FourLeg" + hash;
      }
      return requestDoorAction(MyThink.useDoor.GameObject, hash);
    }

    public override void start(ActionCode actionCode)
    {
      base.start(actionCode);
    }
  }
}
