namespace app {

    /// <summary>
    /// Settings of the player's motion: the motion FSM layers by what each drives. The values are
    /// the layer indices PlayerMotionController hands to MotionFsm (the same order as PlayerDefine.Layer).
    /// </summary>
    public static class Settings {

        public enum FsmLayer : uint {
            Upper = 0,
            Action = 1,
            LeftHand = 2,
            RightHand = 3,
            Torch = 4,
            PosturalCamera = 5,
            DamageCamera = 6,
            AddBlend = 7,
            WeaponUpper = 8,
            ArmReference = 9,
        }
    }
}
