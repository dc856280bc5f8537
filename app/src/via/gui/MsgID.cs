namespace via.gui
{
	public partial class MsgID
	{
	}
}
