/*
 * Switches Em8000 zone groups on and off to follow a dynamic extra link. doStart registers create
 * and delete handlers on the AIMapDynamicExtraLinkController on the same object, turns the
 * configured zone groups off, and then disables this behaviour. handlerCreate then activates, and
 * handlerDelete deactivates, every group with ZoneGroupID on the shared Em8000Zone prop.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.navigation;
using app.AI;

namespace app.Em8000
{
	/// <summary>
	/// 動的リンクを制御するクラスの作成時と削除時のハンドラー
	/// </summary>
	public class Em8000DynamicExtraLinkEventHandler : DoomsBehavior
	{
		#region Public 読取専用プロパティ.

		/// <summary>
		/// 常にアクティブか
		/// </summary>
		public bool	isAlwaysActive{ get { return IsAlwaysActive; } }

		#endregion


		#region Unity onXXX 関数.

		protected override void		doStart()
		{
			base.doStart();

			AIMapDynamicExtraLinkController controller = base.GameObject.getComponent<AIMapDynamicExtraLinkController>();
			// Handlers are registered only when the controller exists. Without a controller, the
			// zone groups stay off after start.
			if ( controller != null ) {
				controller.addHandlerEventCompleteCreate( handlerCreate );
				controller.addHandlerEventCompleteDelete( handlerDelete );
			}

			changeZoneEnable( false );	//最初は動作しないように設定

			base.Enabled	= false;
		}

		#endregion

		#region ハンドラー

		/// <summary>
		/// ハンドラー
		/// </summary>
		private void		handlerCreate()
		{
			changeZoneEnable( true );
		}

		/// <summary>
		/// ハンドラー
		/// </summary>
		private void		handlerDelete()
		{
			changeZoneEnable( false );
		}

		#endregion

		#region 自作メソッド.

		//Zone実行のアクティブ化変更
		private void		changeZoneEnable( bool isEnable )
		{
			// None means no zone is linked. The method also returns quietly when the
			// ObjectManager, the zone prop, its component or the group list is missing.
			if ( ZoneGroupID == Em8000ZoneGroup.ID.None ) { return; }

			if ( SingletonBehavior<ObjectManager>.Instance == null ) { return; }
			GameObject cmnZone	= SingletonBehavior<ObjectManager>.Instance.findObject( new ObjectID( Group.Prop, "Em8000Zone" ) );
			if ( cmnZone == null ) { return; }

			Em8000Zone	zoneManager	= cmnZone.getComponent<Em8000Zone>();
			if ( zoneManager == null ) { return; }

			List<Em8000ZoneGroup>	listZoneGroup	= zoneManager.getZoneGroupListByID( ZoneGroupID );
			if ( listZoneGroup == null ) { return; }

			listZoneGroup.ForEach( ( Em8000ZoneGroup zoneGroup ) => {
				zoneGroup.setActive( isEnable );
			});
		}

		#endregion


		#region Private / Protected 変数と構造体.

		[DataMember, Description("常にアクティブか")]
		private bool						IsAlwaysActive		= false;

		[DataMember, Description("連動させるZoneの識別ID")]
		private Em8000ZoneGroup.ID	ZoneGroupID			= Em8000ZoneGroup.ID.None;

		#endregion
	}
}
