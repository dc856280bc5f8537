/*
 * Turns mesh parts on or off on a target object taken from the FSM owner or from GameObjSet. With
 * EnableSet the listed part numbers are turned on and, unless IsOnlySet, all other parts off;
 * DisableSet does the reverse. start applies this once, and update repeats it until the object and
 * its Mesh are found, which ends the action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.attribute;
using via.fsm;
using via.render;


namespace app.fsm{
	[DisplayName("appFsm.PartsEnable")]
	[FsmDisplayName("PartsEnable {SetType}")]
	public class PartsEnable : via.fsm.Action {

		private enum PartsSetType{
			EnableSet = 0,
			DisableSet,
		}


		[DataMember]
		[Description( "対象のパーツのみに設定を反映する(※下記で設定したパーツ以外変更されないので、特殊なケース以外は非推奨)" )]
		private bool IsOnlySet = false;

		[DataMember]
		[Description( "対象オブジェクトにオーナーを使う" )]
		private bool IsOwnerObjSet = true;

		[DataMember]
		[Description( "対象オブジェクト" )]
		private ObjectSet GameObjSet = new ObjectSet();

		[DataMember]
		[Description( "パーツのセットタイプ EnableSet:有効にする番号を指定　他は無効 DisableSet:無効にする番号を指定　他は有効" )]
		private PartsSetType SetType = PartsSetType.EnableSet;

		/// <summary>
		/// Each entry indexes mesh.PartsEnable directly, limited to 0–255 in the editor; a number
		/// listed twice just sets the same part twice.
		/// </summary>
		[DataMember]
		[NumberEdit( 0, 255 )]
		[Description( "操作するパーツ番号" )]
		private List<Int32> PartsNoList = new List<Int32>();


		public override void start( ActionArg arg ){
			base.start( arg );


			coreAction( arg );
		}

		public override void update( ActionArg arg ){
			if( !arg.DoneAction ) {
				coreAction( arg );
			}
		}


		private void coreAction( ActionArg arg ) {
			if ( PartsNoList.Count < 0) { return; }

			// Passes the owner when IsOwnerObjSet is set and null otherwise; the action only ends
			// once this yields an object that has a Mesh.
			if( GameObjSet.update( IsOwnerObjSet ? arg.OwnerGameObject : ( null ) ) ) {
				Mesh mesh = GameObjSet.obj.getComponent<Mesh>();
				if ( mesh != null ) {

					if ( SetType == PartsSetType.EnableSet ) {

						// 指定の物以外は無効化に設定する必要がある
						if ( !IsOnlySet ) {
							// Example: 4 parts, list {1}, EnableSet and IsOnlySet false leave
							// parts 0, 2 and 3 off and part 1 on; with IsOnlySet true only part 1
							// is changed.
							for ( int i = 0; i < mesh.PartsEnable.Count; i++ ) {
								mesh.PartsEnable[i] = false;
							}
						}
						PartsNoList.ForEach( (no) =>{
							mesh.PartsEnable[no] = true;
                        } );
					}
					else if ( SetType == PartsSetType.DisableSet ) {

						// 指定の物以外は有効化に設定する必要がある
						if ( !IsOnlySet ) {
							for ( int i = 0; i < mesh.PartsEnable.Count; i++ ) {
								mesh.PartsEnable[i] = true;
							}
						}
						PartsNoList.ForEach( ( no ) => {
							mesh.PartsEnable[no] = false;
						} );
					}

					arg.notifyActionEnd();
				}
			}
		}
	}
}
