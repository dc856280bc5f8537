/*
 * Entry point: logs startup, then sets up region recognition, the user service manager and Havok
 * layers, in that order.
 */
using via;
using via.attribute;
using app.Havok;

namespace app
{
	public class Startup
	{
		public static void Main(string[] args)
		{
			debug.infoLine("ApplicationStart");

			// 国と地域対応機能の呼び出し
			RegionRecognizer.setup();

			// ユーザーサービスマネージャの初期化
			UserServiceManager.setup();

			// Havok用レイヤの登録
			HavokSystem.setupLayer();
		}
	}
}
