namespace app.Em8950
{
    /// <summary>
    /// Numbers of the face's motion and effect data: the additive small-damage motion in bank 40
    /// and the weak-point effect element. The data itself is engine data; each list holds the
    /// entries the code plays.
    /// </summary>
    public static class Param
    {
        public enum ActionID : uint
        {
            /// <summary>小ダメージ (AddBlend)</summary>
            DAMAGE_SMALL = 0,
        }

        public enum OEMType : uint
        {
            /// <summary>耳のウイルス (weak point)</summary>
            VIRUS_EAR = 0,
        }
    }

    /// <summary>
    /// Which object effect container an EffectID names: the object's own container is 0.
    /// </summary>
    public static class OEMKind
    {
        public const uint ThisObject = 0;
    }
}
