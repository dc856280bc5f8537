/*
 * Serializable float pair, _r and _t, for evaluating a hold.
 */
namespace via.hid.gesture
{
    [System.Serializable]
    public struct HoldEvalParams
    {
        public float _r;
        public float _t;
    }
}
