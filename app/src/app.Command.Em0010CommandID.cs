using via;

namespace app {

namespace Command {

    //========================================================================================================
    public class Em0010CommandID : EnemyCommonID
	{
    }

} // Command

} // app
