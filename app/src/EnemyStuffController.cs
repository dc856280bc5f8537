/*
 * Resolves a serialized list of object names into EnemySpawnInfo components, found through
 * ObjectManager's container lookup. doStart and every update retry only the units still empty, so
 * objects that appear later are picked up, and resolved units are kept.
 */
using app.AI;


namespace app
{
	public class EnemyStuffController : DoomsBehavior
	{
		[System.Serializable]
		public class SpawnInfoUnit
		{
			[via.attribute.DescriptionAttribute( "ObjectContainerに登録されているオブジェクト名" )]
			public  string			ObjectName = "";
			[via.attribute.DescriptionAttribute( "Debug用で外に公開してるだけで、設定しちゃだめ。" )]
			public EnemySpawnInfo	spawnInfo;
		}




		// ==============================================================
		// Property Variables
		// ==============================================================

		[via.attribute.DataMemberAttribute()]
		private System.Collections.Generic.List< SpawnInfoUnit >	spawnInfoUnits = new System.Collections.Generic.List< SpawnInfoUnit >();




		// ==============================================================
		// Private Function
		// ==============================================================

		private void gatherUnits()
		{
			foreach ( var unit in spawnInfoUnits )
			{
				// Units already resolved are skipped, so each frame only the unresolved ones cost
				// a lookup.
				if ( unit.spawnInfo != null     ) continue;

				var go = SingletonBehavior< ObjectManager >.Instance.findObjectInContainer( unit.ObjectName );
				// A name not found, or an object without EnemySpawnInfo, leaves the unit empty for
				// the next update to retry.
				if ( go == null ) continue;

				var spawnInfo = go.getComponent< EnemySpawnInfo >();
				if ( spawnInfo == null ) continue;

				unit.spawnInfo = spawnInfo;
				continue;
			}
		}
		
		
		
		
		// ==============================================================
		// Inherited Variables
		// ==============================================================
		
		
		/// 初期化したタイミングで呼ばれる
		protected override void doAwake()
		{
			base.doAwake();

		}

		/// ゲーム開始時に呼ばれる
		protected override void doStart()
		{
			base.doStart();

			gatherUnits();
		}

		/// 更新
		public override void update()
		{
			base.update();

			gatherUnits();
		}
	}
}
