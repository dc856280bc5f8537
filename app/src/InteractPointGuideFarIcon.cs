using via.gui;

namespace app
{
	// グラへC_Interaction(Inv,CS_disp内)のコンポーネント
	public class InteractPointGuideFarIcon : MenuBase
	{
	}
}
