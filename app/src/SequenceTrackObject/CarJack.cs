/*
 * Sequence track holding a keyable car-jack flag and an enemy right-hand IK blend. Initialization
 * resets them to false and 1.
 */
using via.attribute;

namespace app.SequenceTrackObject
{
  public class CarJack : SequenceController.TrackObject
  {
    [DataMember]
    [Keyable]
    private bool IsCarJack;
    [DataMember]
    private float IKEnemyRightHandTransition = 1f;

    public bool isCarJack => this.IsCarJack;

    public float iKEnemyRightHandTransition => this.IKEnemyRightHandTransition;

    protected override void onInitialize()
    {
      this.IsCarJack = false;
      this.IKEnemyRightHandTransition = 1f;
    }
  }
}
