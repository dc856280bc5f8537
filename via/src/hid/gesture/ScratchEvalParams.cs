/*
 * Serializable scratch limits: a dot maximum, a unit time, a uint minimum count and a velocity
 * minimum.
 */
namespace via.hid.gesture
{
    [System.Serializable]
    public struct ScratchEvalParams
    {
        public float _deltaVecDotMax;
        public float _unitTime;
        public uint _scratchCountMin;
        public float _deltaVelMin;
    }
}
