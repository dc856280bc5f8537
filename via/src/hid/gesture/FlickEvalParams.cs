/*
 * A single serializable float minimum on velocity change, used for flick evaluation.
 */
namespace via.hid.gesture
{
    [System.Serializable]
    public struct FlickEvalParams
    {
        public float _deltaVelMin;
    }
}
