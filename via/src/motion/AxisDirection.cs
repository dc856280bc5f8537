namespace via.motion
{
    /// <summary>
    /// A joint's local axis, signed; the Positive/Negative names are the same values as X..NZ.
    /// </summary>
    [via.attribute.NativeType]
    public enum AxisDirection
    {
        X = 0,
        Y = 1,
        Z = 2,
        NX = 3,
        NY = 4,
        NZ = 5,
        PositiveX = X,
        PositiveY = Y,
        PositiveZ = Z,
        NegativeX = NX,
        NegativeY = NY,
        NegativeZ = NZ,
    }
}
