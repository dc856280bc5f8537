namespace app
{
	// MotionAppendData用の拡張データ構造用の基底クラス
	//		実装した後は以下の作業をしてください：
	//			- rPackMotionに以下を追加する
	//			-- ExportAppendDataFromUserCode関数の以下に、作ったAppendData用の拡張データ構造の処理分岐を追加
	//			ex.) if ( obj is MotionConnectionTable ){ UserData.Data = ExportAppendData<MotionConnectionTable>(obj); }
	public abstract class MotionAppendDataBase : via.motion.AppendData
	{
		// 保持データのクリア処理を実装してください。
		public abstract void clear();
	}
}
