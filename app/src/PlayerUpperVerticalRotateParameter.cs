/*
 * Serialized tables that pick two camera-driven rotation parameter sets for a given weapon and
 * action type, one for the hand and one for the arm, and turn a 2D blend input into a rotation. A
 * combined weaponActionID from makeWeaponActionID keys the map list. getRotationByCameraParameter
 * finds the matching map entry, then looks up two RotationByCameraParameter entries by name hash,
 * falling back to one shared default. The stored action ID and name hashes are recomputed only in
 * the editor-facing property setters.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;

namespace app
{
	/// <summary>
	/// プレイヤー上半身垂直方向回転パラメーター
	/// </summary>
	public class PlayerUpperVerticalRotateParameter : UserData
	{
		/// <summary>
		/// アクションタイプ
		/// </summary>
		public enum ActionType : int
		{
			/// <summary>
			/// 通常
			/// </summary>
			Normal	= 0,

			/// <summary>
			/// エイム
			/// </summary>
			Aim,

			/// <summary>
			/// 未唯
			/// </summary>
			Unknown
		}

		/// <summary>
		/// 武器アクションIDの作成処理
		/// </summary>
		/// <param name="weaponID">武器ID</param>
		/// <param name="actionType">アクションタイプ</param>
		/// <returns>武器アクションID</returns>
		public static int makeWeaponActionID( WeaponID weaponID, ActionType actionType )
		{
			// The weapon ID fills the hundreds and above and the action type the last two digits,
			// so weapon ID 3 with Aim (1) gives 301. IDs stay distinct while action type values
			// stay below 100; ActionType runs from 0 to 2.
			return	( int )weaponID * 100 + ( int )actionType;
		}

		/// <summary>
		/// 武器IDとアクションの組み合わせとパラメーターの対応表
		/// </summary>
		[DataMember]
		[DisplayName( "武器IDとアクションの組み合わせとパラメーターの対応表" )]
		List<WeaponActionParameterMap>	WeaponActionParameterMapList = new List<WeaponActionParameterMap>();

		/// <summary>
		/// カメラによる回転パラメーターリスト
		/// </summary>
		[DataMember]
		[DisplayName( "カメラによる回転パラメーターリスト" )]
		List<RotationByCameraParameter>	RotationByCameraParameterList = new List<RotationByCameraParameter>();

		/// <summary>
		/// 既定の回転パラメーター
		/// </summary>
		static readonly RotationByCameraParameter	DefaultRotationByCameraParameter = new RotationByCameraParameter();

		/// <summary>
		/// カメラによる回転情報
		/// </summary>
		public void getRotationByCameraParameter( int weaponActionID, ref RotationByCameraParameter handParam, ref RotationByCameraParameter armParam )
		{
			// Both outputs start as the same shared static default. What the caller receives are
			// references to stored objects, not copies, so calling copy or setLerp on them changes
			// the table entry or the default itself.
			handParam	= DefaultRotationByCameraParameter;
			armParam	= DefaultRotationByCameraParameter;

			// Find returns the first entry with this ID, or null. With duplicate IDs the later
			// entries are never used, and with no match both outputs stay at the default.
			var actionParam = WeaponActionParameterMapList.Find( p => p.weaponActionID == weaponActionID );
			if ( actionParam != null )
			{
				var param = RotationByCameraParameterList.Find( p => p.nameHash == actionParam.handRotationByCameraParameterNameHash );
				if ( param != null )
				{
					handParam	= param;
				}

				// The arm lookup runs separately from the hand lookup, so one can fall back to the
				// default while the other is found.
				param = RotationByCameraParameterList.Find( p => p.nameHash == actionParam.armRotationByCameraParameterNameHash );
				if ( param != null )
				{
					armParam	= param;
				}
			}
		}

		/// <summary>
		/// 武器アクションパラメーター対応関係情報
		/// </summary>
		[DynamicDisplayName( "name" )]
		class WeaponActionParameterMap
		{
			/// <summary>
			/// name feeds DynamicDisplayName so each entry shows as its weapon and action type. The
			/// stored fields below are hidden from the inspector and are edited through the
			/// properties further down.
			/// </summary>
			[Browsable( false )]
			[IgnoreDataMember]
			string name => WeaponID.ToString() + " - " + ActionType.ToString();
			[DataMember] [Browsable( false )]
			private WeaponID		WeaponID;
			[DataMember] [Browsable( false )]
			private ActionType		ActionType;
			[DataMember] [Browsable( false )]
			private int				WeaponActionID;
			[DataMember] [Browsable( false )]
			uint					HandRotationByCameraParameterNameHash;
			[DataMember] [Browsable( false )]
			uint					ArmRotationByCameraParameterNameHash;
			[DataMember] [Browsable( false )]
			string	HandRotationByCameraParameterName	= string.Empty;
			[DataMember] [Browsable( false )]
			string	ArmRotationByCameraParameterName	= string.Empty;

			[DisplayName( "武器ID" )]
			[IgnoreDataMember]
			WeaponID weaponID
			{
				get => WeaponID;
				// Setting either weaponID or actionType recomputes WeaponActionID, the value that
				// getRotationByCameraParameter compares against.
				set
				{
					WeaponID	= value;
					updateWeaponActionID();
				}
			}

			[DisplayName( "アクションタイプ" )]
			[IgnoreDataMember]
			ActionType actionType
			{
				get => ActionType;
				set
				{
					ActionType	= value;
					updateWeaponActionID();
				}
			}

			public int weaponActionID => WeaponActionID;

			[DisplayName( "カメラによる手の回転パラメーターの名前" )]
			[IgnoreDataMember]
			string handRotationByCameraParameterName
			{
				get => HandRotationByCameraParameterName;
				// Each name setter stores the string and its makeHash value together. Lookups
				// compare only the hash, so a name changed without this setter leaves the old hash
				// in effect.
				set
				{
					HandRotationByCameraParameterName		= value;
					HandRotationByCameraParameterNameHash	= str.makeHash( HandRotationByCameraParameterName );
				}
			}
			public uint handRotationByCameraParameterNameHash => HandRotationByCameraParameterNameHash;

			[DisplayName( "カメラによる腕の回転パラメーターの名前" )]
			[IgnoreDataMember]
			string armRotationByCameraParameterName
			{
				get => ArmRotationByCameraParameterName;
				set
				{
					ArmRotationByCameraParameterName	= value;
					ArmRotationByCameraParameterNameHash	= str.makeHash( ArmRotationByCameraParameterName );
				}
			}
			public uint armRotationByCameraParameterNameHash => ArmRotationByCameraParameterNameHash;

			void updateWeaponActionID()
			{
				WeaponActionID	= makeWeaponActionID( WeaponID, ActionType );
			}
		}

		/// <summary>
		/// カメラによる回転パラメーター
		/// </summary>
		[DynamicDisplayName( "Name" )]
		public class RotationByCameraParameter
		{
			[DataMember] [Browsable( false )]
			uint NameHash;

			[DataMember] [Browsable( false )]
			string	Name			= string.Empty;

			[DataMember]
			[DisplayName( "回転（上）" )]
			Quaternion	RotationUp		= Quaternion.Identity;
			[DataMember]
			[DisplayName( "回転（下）" )]
			Quaternion	RotationDown	= Quaternion.Identity;
			[DataMember]
			[DisplayName( "回転（左）" )]
			Quaternion	RotationLeft	= Quaternion.Identity;
			[DataMember]
			[DisplayName( "回転（右）" )]
			Quaternion	RotationRight	= Quaternion.Identity;
			[DataMember] [Slider( 0, 1 )]
			[DisplayName( "張力" )]
			float Tension				= 1f;
			[DataMember] [Slider( 0, 1 )]
			[DisplayName( "慣性力" )]
			float Inertia				= 0f;

			[DisplayName( "名前" )]
			[IgnoreDataMember]
			string name
			{
				get => Name;
				set
				{
					Name		= value;
					NameHash	= str.makeHash( Name );
				}
			}

			public uint nameHash => NameHash;
			public float tension => Tension;
			public float inertia => Inertia;

			/// <summary>
			/// データのコピー処理
			/// </summary>
			/// <param name="src">参照もと</param>
			public void copy( RotationByCameraParameter src )
			{
				// copy takes the four rotations, Tension and Inertia but leaves Name and NameHash,
				// so the target keeps its own identity for lookups.
				RotationUp	= src.RotationUp;
				RotationDown	= src.RotationDown;
				RotationLeft	= src.RotationLeft;
				RotationRight	= src.RotationRight;
				Tension		= src.Tension;
				Inertia		= src.Inertia;
			}

			/// <summary>
			/// 線形補間の設定処理
			/// </summary>
			/// <param name="src">参照もと</param>
			/// <param name="dest">参照先</param>
			/// <param name="rate">補間比率</param>
			public void setLerp( RotationByCameraParameter src, RotationByCameraParameter dest, float rate )
			{
				// setLerp overwrites this object with a blend of src and dest at rate, leaving
				// name and hash untouched. The quaternions are blended with quaternion.lerp here,
				// not slerp.
				RotationUp		= quaternion.lerp( src.RotationUp, dest.RotationUp, rate );
				RotationDown	= quaternion.lerp( src.RotationDown, dest.RotationDown, rate );
				RotationLeft	= quaternion.lerp( src.RotationLeft, dest.RotationLeft, rate );
				RotationRight	= quaternion.lerp( src.RotationRight, dest.RotationRight, rate );
				Tension			= math.lerp( src.Tension, dest.Tension, rate );
				Inertia			= math.lerp( src.Inertia, dest.Inertia, rate );
			}

			/// <summary>
			/// 回転の取得処理
			/// </summary>
			/// <param name="blendRate">加重平均の比率</param>
			/// <returns>回転</returns>
			public Quaternion getRotation( vec2 blendRate )
			{
				// r, the length of blendRate, sets how far the result moves away from identity;
				// below 0.0001 the identity is returned at once.
				float r = vector.length( blendRate );
				if ( MathEx.approximate( r, 0, 0.0001f ) ) { return	Quaternion.Identity; }

				Quaternion result	= Quaternion.Identity;

				// atan2 puts the direction in (-π, π], and the four branches split it into quarter
				// turns, with rate (2/π) turning each quarter into a 0 to 1 blend. Traced: (1,0)
				// gives angle 0, the third branch and rate 1, so RotationLeft. Likewise (0,1)
				// gives RotationDown, (-1,0) gives RotationRight and (0,-1) gives RotationUp.
				float angle = math.atan2( blendRate.y, blendRate.x );
				float rate	= MathEx.M_1_PI * 2f;
				if ( MathEx.M_HPI < angle )
				{
					rate	= math.clamp( rate * ( angle - MathEx.M_HPI ), 0f, 1f );
					result	= quaternion.slerp( RotationDown, RotationRight, rate );
				}
				else if ( 0 < angle )
				{
					rate	= math.clamp( rate * angle, 0f, 1f );
					result	= quaternion.slerp( RotationLeft, RotationDown, rate );
				}
				else if ( -MathEx.M_HPI < angle )
				{
					rate	= math.clamp( rate * ( angle + MathEx.M_HPI ), 0f, 1f );
					result	= quaternion.slerp( RotationUp, RotationLeft, rate );
				}
				else
				{
					rate	= math.clamp( rate * (angle + MathEx.M_PI ), 0f, 1f );
					result	= quaternion.slerp( RotationRight, RotationUp, rate );
				}

				// The final lerp scales by r, which is not clamped here; for (0.5, 0) the result
				// is halfway from identity toward RotationLeft.
				return	quaternion.lerp( Quaternion.Identity, result, r );
			}
		}
	}
}
