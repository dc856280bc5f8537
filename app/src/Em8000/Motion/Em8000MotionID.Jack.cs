namespace app.Em8000.Motion
{
    public static partial class Em8000MotionID
    {
        public static partial class Tag
        {
            /// <summary>
            /// Motion tags of the body (Jack). None is declared yet, so getMotioIDInfoByTag finds
            /// nothing for this kind.
            /// </summary>
            public enum Jack : uint
            {
            }
        }
    }
}
