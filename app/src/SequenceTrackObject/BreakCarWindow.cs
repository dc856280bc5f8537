/*
 * Sequence track holding a keyable car window target, which initialization resets to None.
 */
using via.attribute;

namespace app.SequenceTrackObject
{
  public class BreakCarWindow : SequenceController.TrackObject
  {
    [DataMember]
    [Keyable]
    private CarInGarage.Window Target;

    public CarInGarage.Window target => this.Target;

    protected override void onInitialize() => this.Target = CarInGarage.Window.None;
  }
}
