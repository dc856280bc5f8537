/*
 * Binds the generic AI order, state and appear set types to Em3700's order, state and appear
 * types.
 */
namespace app.Em3700
{
	public class Em3700ThinkOrderSet : app.AI.AIThinkOrderSet<ThinkOrder>
	{
	}

	public class Em3700ThinkStateSet : app.AI.AIThinkStateSet<ThinkState>
	{
	}

	public class Em3700ThinkAppearSet : app.AI.AIThinkAppearSet<Em3700Order.Appear.Type>
	{
	}
}
