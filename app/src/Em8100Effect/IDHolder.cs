namespace Em8100Effect
{
    public class IDHolder
    {
        /// <summary>
        /// Each alias is the index of its effect sequence in the object's effect container 0, as
        /// the alias list describes.
        /// </summary>
        public static app.EffectID getID(IDAlias alias)
        {
            return new app.EffectID(0, (uint)alias);
        }
    }
}
