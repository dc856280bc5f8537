/*
 * Sequence track carrying one enemy right-hand IK blend value, which initialization resets to 1.
 */
using via.attribute;

namespace app.SequenceTrackObject
{
  public class EnemyIKOnCar : SequenceController.TrackObject
  {
    [DataMember]
    private float IKEnemyRightHandTransition = 1f;

    public float iKEnemyRightHandTransition => this.IKEnemyRightHandTransition;

    protected override void onInitialize() => this.IKEnemyRightHandTransition = 1f;
  }
}
