namespace via
{
    /// <summary>
    /// An instance over the engine's shared generator: each call draws from via.random.
    /// </summary>
    public class Random
    {
        public System.UInt32 genU32()
        {
            return random.genU32();
        }
    }
}
