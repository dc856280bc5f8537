/*
 * Serializable velocity minimum and dot-product maximum for pinch evaluation.
 */
namespace via.hid.gesture
{
    [System.Serializable]
    public struct PinchEvalParams
    {
        public float _deltaVelMin;
        public float _deltaVecDotMax;
    }
}
