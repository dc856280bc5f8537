/*
 * Pairs enemy spawn objects with prop objects and moves each spawn object onto a named joint of
 * its prop. SyncObjectCouple resolves its references lazily in IsValid, caching the spawn object,
 * its EnemySpawnInfo, the prop object and the joint, and it logs an error and returns false at the
 * first one missing. SpawnInfoSync walks its serialized list of couples to copy joint position and
 * rotation onto spawn objects, and to find the prop for a spawn info or the reverse. Lookups only
 * match couples that pass IsValid.
 */
namespace app
{
	[System.Serializable]
	public class SyncObjectCouple
	{
		public bool IsValid()
		{
			// Each reference is looked up only while its cache is empty, so once all four are
			// found later calls return true without lookups.
			if ( ObjSpawnInfo == null )
			{
				ObjSpawnInfo = ObjRefSpawnInfo.Target;

				if ( ObjSpawnInfo == null )
				{
					via.debug.errorLine( "[SyncObjectCouple][IsValid]ObjSpawnInfo is null !!" );

					// The cached spawn info is cleared so it is read again from the spawn object
					// once that resolves.
					EnemySpawnInfo = null;

					return false;
				}
			}
			if ( EnemySpawnInfo == null )
			{
				EnemySpawnInfo = ObjSpawnInfo.getComponent< EnemySpawnInfo >();
				if ( EnemySpawnInfo == null )
				{
					via.debug.errorLine( "[SyncObjectCouple][IsValid]EnemySpawnInfo is null !!" );
					
					return false;
				}
			}
			if ( ObjProps == null )
			{
				ObjProps = ObjRefProps.Target;

				if ( ObjProps == null )
				{
					via.debug.errorLine( "[SyncObjectCouple][IsValid]ObjProps is null !!" );

					// The cached joint is cleared so it is looked up again on the prop once that
					// resolves.
					PropsJoint = null;

					return false;
				}
			}
			
			if ( PropsJoint == null )
			{
				// The joint is found by name on the prop's transform; an empty or wrong name
				// leaves it null and the couple invalid.
				PropsJoint = ObjProps.Transform.getJointByName( TargetJointName );
				if ( PropsJoint == null )
				{
					via.debug.errorLine( "[SyncObjectCouple][IsValid]PropsJoint is null !!" );
					
					return false;
				}
			}

			return true;
		}




		// ==============================================================
		// Private Variables
		// ==============================================================

		//-- [通信用]
		[via.attribute.DataMemberAttribute()]
		[via.attribute.DescriptionAttribute( "Propsの関節名" )]
		private string						TargetJointName = "";
		
		//-- [Pack用]
		[via.attribute.DataMemberAttribute()]
		[via.attribute.DescriptionAttribute( "SpawnInfoのGameobject" )]
		private via.GameObjectRef			ObjRefSpawnInfo;

		[via.attribute.DataMemberAttribute()]
		[via.attribute.DescriptionAttribute( "PropsのGameobject" )]
		private via.GameObjectRef			ObjRefProps;
		
		//-- [通信用]
		private via.GameObject				MyObjSpawnInfo;
		private via.GameObject				MyObjProps;

		private EnemySpawnInfo				MyEnemySpawnInfo;
		
		private via.Joint					MyPropsJoint;


		

		// ==============================================================
		// Accessors
		// ==============================================================

		public via.GameObject ObjSpawnInfo
		{
			get { return MyObjSpawnInfo; }
			private set { MyObjSpawnInfo = value; }
		}
		
		public via.GameObject ObjProps
		{
			get { return MyObjProps; }
			private set { MyObjProps = value; }
		}

		public via.Joint PropsJoint
		{
			get{ return MyPropsJoint;  }
			private set{ MyPropsJoint = value;  }
		}

		public EnemySpawnInfo EnemySpawnInfo
		{
			get{ return MyEnemySpawnInfo;  }
			private set{ MyEnemySpawnInfo = value;  }
		}
	}




	public class SpawnInfoSync : DoomsBehavior
	{
		/// <summary>
		/// MySyncObjectCoupleListの人数分同期を行います。
		/// </summary>
		/// <returns>
		/// 全て同期できたかどうか
		/// </returns>
		public bool syncAllSpawnInfo()
		{
			bool valid = true;
			
			// Every couple is visited even after a failure; valid ones are still moved, and the
			// result is false if any failed.
			MySyncObjectCoupleList.ForEach( (SyncObjectCouple couple)=>
			{
				if ( couple.IsValid() )
				{
					// Position and rotation are copied, scale is not.
					couple.ObjSpawnInfo.Transform.Position = couple.PropsJoint.Position;
					couple.ObjSpawnInfo.Transform.Rotation = couple.PropsJoint.Rotation;
				}
				else
				{
					valid = false;
				}
			} );
			
			return valid;
		}


		/// <summary>
		/// syncAllSpawnInfoに追加された、EnemySpawnInfoを指定されたものと一致した場合に、Propsと同期させます。
		/// </summary>
		/// <returns>
		/// 同期できたかどうか
		/// </returns>
		public bool syncSpawnInfo( EnemySpawnInfo enemySpawnInfo )
		{
			bool isGoodSync = false;
			
			foreach ( var couple in MySyncObjectCoupleList )
			{
				// Stops at the first valid match, so if one spawn info appears twice only the
				// first couple is moved.
				if ( couple.IsValid() && enemySpawnInfo == couple.EnemySpawnInfo )
				{
					couple.ObjSpawnInfo.Transform.Position = couple.PropsJoint.Position;
					couple.ObjSpawnInfo.Transform.Rotation = couple.PropsJoint.Rotation;

					isGoodSync = true;

					break;
				}
			}

			return isGoodSync;
		}






		/// <summary>
		/// 実行する前に初期設定を行わないといけない。
		/// また、引数で指定された、enemySpawnInfoが初期設定時に追加されたのかチェックを行い。
		/// 初期設定は、MySyncObjectCoupleに、
		/// SyncObjectCoupleを追加すること、SyncObjectCoupleのObjSpawnInfoにEnemySpawnInfoの入ったgameObjectを、
		/// ObjPropsに要素を同期したいオブジェクトを入れ、JointNameにオブジェクトに入っている関節名を入れた状態で使用することを推奨しています。
		/// </summary>
		public via.GameObject getPropsObject( EnemySpawnInfo enemySpawnInfo )
		{
            foreach ( var couple in MySyncObjectCoupleList )
            {
                // IsValid runs first, so an invalid couple is skipped even if it would match.
                if ( couple.IsValid() && enemySpawnInfo == couple.EnemySpawnInfo )
                {
                    return couple.ObjProps;
                }
            }
			return null;
		}

		/// <summary>
		/// Among couples with this spawn info, returns the first whose prop passes match, or the
		/// first at all when match is null; a call with one argument binds to the overload above,
		/// since C# prefers the candidate that needs no default.
		/// </summary>
		public via.GameObject getPropsObject( EnemySpawnInfo enemySpawnInfo, System.Func<via.GameObject, bool> match = null )
		{
			foreach ( var couple in MySyncObjectCoupleList ) {
				if( couple.IsValid() && enemySpawnInfo == couple.EnemySpawnInfo ) {
					if ( match == null || match( couple.ObjProps ) ) {
						return couple.ObjProps;
					}
				}
			}
			return null;
		}
		
		public EnemySpawnInfo getSpawnInfo( via.GameObject propsObject )
		{
			foreach ( var couple in MySyncObjectCoupleList )
			{
				if ( couple.IsValid() && propsObject == couple.ObjProps )
				{
					return couple.EnemySpawnInfo;
				}
			}

			return null;
		}


		/// <summary>
		/// 初期設定にて追加されたMySyncObjectCoupleのindexを元に、宣言されているEnemySpawnInfoを出力する。
		/// </summary>
		public EnemySpawnInfo getSpawnInfoByIdx( uint idx )
		{
			// The count is widened to ulong to compare with the unsigned index; example: Count 3
			// rejects idx 3 and accepts idx 2.
			if ( (ulong)MySyncObjectCoupleList.Count <= idx )
			{
				via.debug.errorLine( "[SpawnInfoSynx][getSpawnInfoByIdx]Request Idx is too Large" );
				return null;
			}
			
			if ( !MySyncObjectCoupleList[ (int)idx ].IsValid() )
			{
				via.debug.errorLine( "[SpawnInfoSynx][getSpawnInfoByIdx]Request Idx is not Valid" );
				return null;
			}

			return MySyncObjectCoupleList[ (int)idx ].EnemySpawnInfo;
		}


		public System.Collections.Generic.List< via.GameObject > getAllPropsObject()
		{
			var listObject = new System.Collections.Generic.List< via.GameObject >();
			// No IsValid call here, so couples never validated add null.
			MySyncObjectCoupleList.ForEach( ( SyncObjectCouple c ) => { listObject.Add( c.ObjProps      ); } );
			return listObject;
		}


		public System.Collections.Generic.List< EnemySpawnInfo > getAllSpawnInfo()  
		{
			var listObject = new System.Collections.Generic.List< EnemySpawnInfo >();
			// As above, couples never validated add null.
			MySyncObjectCoupleList.ForEach( ( SyncObjectCouple c ) => { listObject.Add( c.EnemySpawnInfo ); } );
			return listObject;
		}
		
		


		// ==============================================================
		// Variables
		// ==============================================================
		
		protected via.GameObject										MySyncTargetObject;
		protected EnemySpawnInfo										MySpawnInfo;
		
		protected bool													MyIsSuccessSetup;
		
		protected uint													MyTargetJointHash;
		protected via.Joint												MyTargetJoint;
		
		/// <summary>
		/// List order gives the index used by getSpawnInfoByIdx and the order in which lookups take
		/// their first match.
		/// </summary>
		[via.attribute.DataMemberAttribute()]
		[via.attribute.DescriptionAttribute( "同期するオブジェクトの組のリスト" )]
		protected System.Collections.Generic.List< SyncObjectCouple >	MySyncObjectCoupleList;
	}
}
