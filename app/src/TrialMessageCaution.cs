/*
 * A menu whose lifecycle overrides are all empty, so it adds nothing to MenuBase's own open and
 * close behavior.
 */
using via;
using via.gui;
using via.render;
using app.cutin;

namespace app
{
	/// <summary>
	/// 体験版画面
	/// </summary>
	public class TrialMessageCaution : MenuBase
	{
		protected override void onAwake()
		{
		}

		protected override void onStart()
		{
		}

		protected override void onOpen()
		{
		}
		protected override void onClose()
		{
		}
		protected override void onClosed()
		{
		}

		protected override void onOpenUpdate()
		{
		}
	}
}
