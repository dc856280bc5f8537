/*
 * Declares the Em8100 think order, state and appear sets as empty classes over the shared AI
 * generic sets.
 */
namespace app.Em8100
{
	public class Em8100ThinkOrderSet : app.AI.AIThinkOrderSet<app.Em8100.ThinkOrder>
	{
	}

	public class Em8100ThinkStateSet : app.AI.AIThinkStateSet<app.Em8100.ThinkState>
	{
	}

	public class Em8100ThinkAppearSet : app.AI.AIThinkAppearSet<app.Em8100Order.Appear.Type>
	{
	}
}
