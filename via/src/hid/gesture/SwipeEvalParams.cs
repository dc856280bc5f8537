/*
 * Serializable swipe parameters: a vec2 velocity range and the float _t.
 */
namespace via.hid.gesture
{
    [System.Serializable]
    public struct SwipeEvalParams
    {
        public vec2 _deltaVelRange;
        public float _t;
    }
}
