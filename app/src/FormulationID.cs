/*
 * Defines Mask, 0xFF, which selects the lowest eight bits (255).
 */
namespace app
{
    public class FormulationID
    {
        public static readonly uint Mask = 0xFF;//255
    }
}
