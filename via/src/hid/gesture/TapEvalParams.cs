/*
 * Serializable float pair, _r and _t, laid out the same way as HoldEvalParams.
 */
namespace via.hid.gesture
{
    [System.Serializable]
    public struct TapEvalParams
    {
        public float _r;
        public float _t;
    }
}
