/*
 * Tracks which weapons a character holds in each hand and owns their objects. doAwake creates the
 * listed prefab weapons as dropped items in ManagedWeapons, and doStart equips the serialized
 * right and left IDs. Equipping parents the weapon to the character, places it at its equip joint,
 * notifies the previous weapon and raises OnEquipWeaponChangedHandler. Each late update, sequence
 * tracks can force a right-hand weapon and switch the hand light on or off. On destroy, every
 * managed weapon object is destroyed.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.hid;

namespace app {

public class EquipManager : DoomsBehavior {
	public delegate void EquipWeaponChangeDelegate( Weapon newWeapon, Weapon oldWeapon );

	#region メンバ変数
	[HideAttribute]
	public EquipWeaponChangeDelegate OnEquipWeaponChangedHandler;
	[DescriptionAttribute("右手装備中の武器ID")][DataMember]
	private WeaponID EquipWeaponIdRight;
	[DataMember]
	private List<Prefab> WeaponPrefabs = new List<Prefab>();
	[DescriptionAttribute("左手装備中の武器ID")][DataMember]
	private WeaponID EquipWeaponIdLeft;
	private List<Weapon> ManagedWeapons = new List<Weapon>();
	[DataMember][DescriptionAttribute("デバッグ用に懐中電灯を所持するか？")]
	private bool HasDebugHandLight;
	
	//ライトONフラグ
	private bool _IsLightOn = false;
	/// <summary>
	/// Starts as an empty lambda so IsLightOn can call it without a null check.
	/// </summary>
	public Action<bool> OnLightPowerChanged = (flag) => {};
	private SequenceController SequenceController;

	private SequenceTrackObject.EquipWeaponTrack EquipWeaponTrack = new SequenceTrackObject.EquipWeaponTrack();
	private SequenceTrackObject.HandLightTrack HandLightTrack = new SequenceTrackObject.HandLightTrack();
	#endregion

	#region プロパティ
	public Weapon equipWeaponRight { get; private set; }
	public WeaponID equipWeaponIdRight { get { return EquipWeaponIdRight; } }
	public string   equipWeaponItemIDRight { get; private set; }
	public Weapon equipWeaponLeft { get; private set; }
	public WeaponID equipWeaponIdLeft { get { return EquipWeaponIdLeft; } }
	public List<Weapon> EquipWeaponList { get { return ManagedWeapons; } }
	public bool isNoneEquipped { get { return (equipWeaponRight == null); } }
	public bool isMeleeEquipped { get { return (equipWeaponRight != null && equipWeaponRight.weaponCategory == WeaponCategory.Melee); } }
	public bool isGunEquipped { get { return (equipWeaponRight != null && equipWeaponRight.weaponCategory == WeaponCategory.Gun); } }
	public bool isOthersEquipped { get { return (equipWeaponRight != null && equipWeaponRight.weaponCategory == WeaponCategory.Others); } }
	/// <summary>
	/// The callback fires only when the value actually changes. Setting the same value twice raises
	/// nothing.
	/// </summary>
	public bool IsLightOn { get { return _IsLightOn; } set { if ( _IsLightOn != value ){ _IsLightOn = value; OnLightPowerChanged( _IsLightOn ); } } }
	public bool hasDebugHandLight { get { return HasDebugHandLight; } }
	#endregion

	#region メソッド
	/// <summary>
	/// Any hand value other than Right or Left gives WeaponID.Hand.
	/// </summary>
	public WeaponID getEquipWeaponId( CharacterDefine.Hand hand ) {
		if ( hand == CharacterDefine.Hand.Right ) {
			return equipWeaponIdRight;
		} else if ( hand == CharacterDefine.Hand.Left ) {
			return equipWeaponIdLeft;
		}
		return WeaponID.Hand;
	}
	public string getEquipWeaponIdName( CharacterDefine.Hand hand ) {
		WeaponID weaponID = getEquipWeaponId( hand );
		// IDs at or above WeaponID.Num have no name and give an empty string.
		if ( weaponID < WeaponID.Num ) {
			return Enum.GetName(typeof(WeaponID), weaponID);
		}
		return "";
	}
	public void equipWeapon( WeaponID weaponId, CharacterDefine.Hand hand = CharacterDefine.Hand.Right ) {
		// Returns the first managed weapon with a matching ID that is not already held in the
		// opposite hand. A weapon that is unequipped or held in the same hand qualifies. If
		// nothing matches, weapon is null and the hand is emptied.
		Weapon weapon = ManagedWeapons.Find( (wp) => {
			if ( wp == null ) {
				return false;
			}
			if ( wp.isEquip ) {
				if ( wp.equipHand == CharacterDefine.Hand.Right && hand == CharacterDefine.Hand.Left ) {
					return false;
				}else if ( wp.equipHand == CharacterDefine.Hand.Left && hand == CharacterDefine.Hand.Right ) {
					return false;
				}
			}
			return (wp.weaponID == weaponId);
		});
		equipWeapon( weapon, hand );
	}
	public void equipWeapon( Weapon weapon, CharacterDefine.Hand hand = CharacterDefine.Hand.Right ) {
		// Equipping the weapon already in that hand, including null on an empty hand, returns
		// without raising the change handler.
		Weapon changedWeapon = (hand == CharacterDefine.Hand.Right ? this.equipWeaponRight : this.equipWeaponLeft);
		if ( changedWeapon == weapon ) {
			return;
		}
		if ( changedWeapon != null && changedWeapon.equipOwner != null ) {
			//すでに装備済みだったら
			if ( weapon != null ) {
				// The outgoing weapon is told which ID replaces it. An empty hand is reported as
				// WeaponID.Hand.
				changedWeapon.offEquip( weapon.weaponID );
			}else{
				changedWeapon.offEquip( WeaponID.Hand );
			}
		}
		if ( weapon == null || weapon.GameObject == null ) {
			applyEquipWeapon( null, hand );
		} else {
			Util.connectParent( base.GameObject, weapon.GameObject, false );		//親子付け
			var param = weapon.findEquipParam( base.GameObject );		//装備部位取得
			if ( param != null ) {
			    weapon.GameObject.Transform.ParentJoint 		= param.JointName;	//設定関節名設定
				weapon.GameObject.Transform.LocalPosition		= param.Position;	//位置設定
				// Angle is in degrees and converted to radians before building the roll-pitch-yaw
				// rotation.
				weapon.GameObject.Transform.LocalRotation		= quaternion.makeRotationRollPitchYaw( MathEx.deg2rad( param.Angle ) );	//向き設定
			}

			weapon.onEquip( base.GameObject, hand );

			//リストに持っていない武器だったら追加
			Weapon findWeapon = ManagedWeapons.Find( wep => { return (wep != null ? wep.weaponID == weapon.weaponID : wep); });
			if ( findWeapon == null ) {
				ManagedWeapons.Add( weapon );
			}
			//武器を装備した際に、装備中の武器を保持しておく変数に現在装備中の武器を格納
			applyEquipWeapon( weapon, hand );
		}
		if ( OnEquipWeaponChangedHandler != null ) {
			// The handler receives the new weapon first and the old one second. The new one is
			// null when the hand was emptied.
			OnEquipWeaponChangedHandler( weapon, changedWeapon );
		}
	}
	/// <summary>
	/// Drops only the right-hand weapon, then empties that hand, which raises the change handler.
	/// </summary>
	public void dropWeapon() {
		Weapon weapon = this.equipWeaponRight;
		if ( weapon != null ) {
			weapon.drop();
		}
		equipWeapon(null, CharacterDefine.Hand.Right);
	}
	public bool isEquipBothHands() {
		return false;
	}

	///<summmary>
	///装備種別：モーション名から取得
	///</summary>
	///<param name="motionName">モーション名文字列</param>
	public static WeaponID getWeaponIDForMotionName( string motionName ) {
		// WeaponID values are tested in declaration order and the first match wins, so earlier
		// values take priority. Example: a motion named "em2000_Battle2" maps to WoodChip unless
		// an earlier value's rule matches first. If nothing matches, the result is WeaponID.Hand.
		foreach (WeaponID value in Enum.GetValues(typeof(WeaponID)))
		{
			switch ( value )
			{
			 	case WeaponID.KitchenKnife:	//：キッチンナイフ
					if ( motionName.Contains( "Knife" ) ) {
						return value;
					}

					if ( motionName.Contains( "em2000_Battle1" ) ) {
						return value;
					}
				break;

			 	case WeaponID.HandAxe:	//：ハンドアックス
					if ( motionName.Contains( "_Ax" ) ) {
						return value;
					}
					// Besides the "_Ax" marker, HandAxe also matches its own enum name
					// case-insensitively, as the default branch does.
					if ( motionName.IndexOf( value.ToString(), StringComparison.CurrentCultureIgnoreCase ) >= 0 ) {
						return value;
					}
				break;

			 	case WeaponID.WoodChip:	//：ウッドチップ
					if ( motionName.Contains( "em2000_Battle2" ) ) {
						return value;
					}
				break;

			 	case WeaponID.ChainSaw:	//：チェンソー
					if ( motionName.Contains( "em2000_Battle4" ) ) {
						return value;
					}
				break;

			 default:
				if ( motionName.IndexOf( value.ToString(), StringComparison.CurrentCultureIgnoreCase ) >= 0 ) {
					return value;
				}
				break;
			}
		}

		return WeaponID.Hand;
	}
	#endregion

	#region	overrideメソッド
	protected override void doAwake() {
		base.doAwake();
		SequenceController = base.GameObject.getComponent<SequenceController>();
		//予定されている武器の一覧を作成
		foreach ( var prefab in WeaponPrefabs ) {
			if ( prefab.Valid ) {
				// Each prefab is created at the character's position. Only prefabs whose object
				// has a Weapon component are added to the managed list.
				var weaponObject = prefab.instantiate(base.GameObject.Transform.Position);
				if ( weaponObject != null ) {
					//投げたり地面に落ちているアイテムの切り替え用のステートに切り替え
					var item = weaponObject.getComponent<Item>();
					if ( item != null ) {
						item.setStateDropItem();
					}
					Weapon weapon = weaponObject.getComponent<Weapon>();
					if ( weapon != null ) {
						//所持武器のリストの初期化
						weapon.initializeFromPrefab();
						ManagedWeapons.Add( weapon );
					}
				}
			}
		}
	}

	protected override void doStart() {
		base.doStart();
		// Right is equipped before left, so the left-hand lookup can skip a weapon already held in
		// the right hand.
		equipWeapon( EquipWeaponIdRight, CharacterDefine.Hand.Right );
		equipWeapon( EquipWeaponIdLeft, CharacterDefine.Hand.Left );
	}

    public override void lateUpdate() {
		if ( SequenceController != null ) {
			SequenceController.foreachTrackObj(0, EquipWeaponTrack, (obj) =>
			{
				// Tracks with zero weight are ignored. Only layer 0 is read.
				if ( obj.Weight <= 0.0f ) {
					return;
				}
				if ( obj.isValid ) {
					// An object found by name takes priority. If none is found, or it has no
					// Weapon component, the track's WeaponID is looked up among the managed
					// weapons instead.
					var find = SingletonBehavior<ObjectManager>.Instance.findObject(obj.WeaponName);
					if ( find != null ) {
						Weapon weapon = find.getComponent<Weapon>();
						if ( weapon != null ) {
							equipWeapon( weapon, CharacterDefine.Hand.Right );
							return;
						}
					}
					equipWeapon( obj.WeaponID, CharacterDefine.Hand.Right );
				}
			});
			//懐中電灯を持っているなら、ライトを操作するトラックを解析する。
		    if (
		        equipWeaponIdLeft == WeaponID.HandLight ||
		        equipWeaponIdRight == WeaponID.HandLight
		    ) {
				// When a track sets both flags, LightON wins. Across layers, the last track that
				// sets a flag decides the final state.
				SequenceController.foreachTrackObjAtAllLayers(HandLightTrack, (obj) => {
					if ( !obj.IsSet ) {
						return;
					}
					if ( obj.LightON ) {
						IsLightOn = true;
						return;
					}
					if ( obj.LightOFF ) {
						IsLightOn = false;
					}
				});
			}
		}
	}
	protected override void doOnDestroy() {
		base.doOnDestroy();
		//破棄
		ManagedWeapons.ForEach( w =>  {
			if ( w != null && w.GameObject != null ) {
				GameObject.destroy(w.GameObject);
			}
		});
	}
	#endregion
	#region privateメソッド
	private void applyEquipWeapon( Weapon weapon, CharacterDefine.Hand hand ) {
		if ( hand == CharacterDefine.Hand.Right ) {
			// Only the right hand records an item ID. It is cleared first so it stays empty when
			// the weapon has no Item component.
			equipWeaponItemIDRight = string.Empty;
			if ( weapon != null ) {
				EquipWeaponIdRight = weapon.weaponID;
				var item = weapon.GameObject.getComponent<Item>();
				if ( item != null ) {
					equipWeaponItemIDRight = item.ItemDataID;
				}
			}else{
				EquipWeaponIdRight = WeaponID.Hand;
			}
			equipWeaponRight = weapon;
			return;
		}
		if ( weapon != null ) {
			EquipWeaponIdLeft = weapon.weaponID;
		}else{
			EquipWeaponIdLeft = WeaponID.Hand;
		}
		equipWeaponLeft = weapon;
	}
	#endregion
}
}
