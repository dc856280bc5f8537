/*
 * Two serializable float limits, both minimums, for evaluating a double swipe.
 */
namespace via.hid.gesture
{
    [System.Serializable]
    public struct DoubleSwipeEvalParams
    {
        public float _deltaVelMin;
        public float _deltaVecDotMin;
    }
}
