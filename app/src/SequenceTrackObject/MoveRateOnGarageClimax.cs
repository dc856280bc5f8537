/*
 * Sequence track carrying a plain and a press move rate for the garage climax, both reset to zero
 * on initialization.
 */
using via.attribute;

namespace app.SequenceTrackObject
{
  public class MoveRateOnGarageClimax : SequenceController.TrackObject
  {
    [DataMember]
    private float MoveRate;
    [DataMember]
    private float PressMoveRate;

    public float moveRate => this.MoveRate;

    public float pressMoveRate => this.PressMoveRate;

    protected override void onInitialize()
    {
      this.MoveRate = 0.0f;
      this.PressMoveRate = 0.0f;
    }
  }
}
