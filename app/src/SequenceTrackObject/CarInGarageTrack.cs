/*
 * Sequence track carrying garage car settings: a player right-hand IK blend from 0 to 1, a keyable
 * gear-change flag and a driving-forbidden flag.
 */
using via.attribute;

namespace app.SequenceTrackObject
{
  public class CarInGarageTrack : SequenceController.TrackObject
  {
    [DataMember]
    [Slider(0.0, 1.0)]
    private float IKPlayerRightHandTransition = 1f;
    [DataMember]
    [Keyable]
    private bool IsGearChanged;
    [DataMember]
    private bool IsDrivingForbidden;

    public float ikPlayerRightHandTransition => this.IKPlayerRightHandTransition;

    public bool isGearChanged => this.IsGearChanged;

    public bool isDrivingForbidden => this.IsDrivingForbidden;

    /// <summary>
    /// Resets every field to the same values as its initializer: full IK blend and both flags off.
    /// </summary>
    protected override void onInitialize()
    {
      this.IKPlayerRightHandTransition = 1f;
      this.IsGearChanged = false;
      this.IsDrivingForbidden = false;
    }
  }
}
