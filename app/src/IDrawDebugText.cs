namespace app
{
    /// <summary>
    /// A behaviour or AI object that can print its state as debug text. Those that print nothing
    /// keep the defaults.
    /// </summary>
    public interface IDrawDebugText
    {
        bool forceDrawDebugText { get { return false; } }

        void drawDebugText(ref int x, ref int y) { }
    }
}
