/*
 * Runs a shadow-matching puzzle: on interaction the object (or its parent) is posed in front of a
 * fixed camera and turned with the sticks until its angle matches a target. startInteract saves
 * the object's transform, the camera FOV and the player's camera state, locks player control and
 * sets NowState to Init behind a black fade. lateUpdate then steps the PuzzleState machine each
 * frame, calling mainMove during MainMove, with KeyWait as the shared countdown gating each
 * transition. A correct answer triggers sound, an effect, a timeline and a motion state on
 * ShadowTargetObj. Every path ends in Close and Exit, where InteractClose restores what
 * startInteract saved.
 */
using System;
using System.Collections.Generic;

namespace app
{
	public class InteractShadowPuzzle : InteractObjectBase
	{
		//操作時の感度
		[via.attribute.HideAttribute]
		public float RotateSpeed = 1.5f;

		/// <summary>
		/// Copied into _NowOffset in startInteract with its y component cleared.
		/// </summary>
		public via.vec3 PositionOffset = new via.vec3( 0.0f, 1.2f, -1.0f );

		/// <summary>
		/// Filled once in doAwake; IsInteract is raised on each entry while the puzzle is open and
		/// cleared in InteractClose.
		/// </summary>
		private List<LightDetailSearch> LightDetailSearchList  = new List<LightDetailSearch> ();

		/// <summary>
		/// Meshes under _SearchObject that get IgnoreDepth set while the puzzle is open; the first
		/// one carrying a joint named "_00" supplies _RotJoint.
		/// </summary>
		private List<via.render.Mesh> MeshList  = new List<via.render.Mesh> ();

		[via.attribute.MessageIdAttribute]
		[via.attribute.DescriptionAttribute("アイテム名のメッセージID")]
		public System.Guid	ItemNameMessageID	= System.Guid.Empty;

		[via.attribute.DescriptionAttribute("メッセージ表示設定\nプリセットに上書きされる。\n何も指定なしでメッセージに設定されている\nプリセットそのまま使用。\n内部的にボイス終了待ち無効、座標やサイズは上書きしてる。")]
		public DrawMessageParam	ItemNameMessageSetting	= new DrawMessageParam();

		[via.attribute.MessageIdAttribute]
		[via.attribute.DescriptionAttribute("メッセージID")]
		public System.Guid	MessageID	= System.Guid.Empty;

		[via.attribute.DescriptionAttribute("メッセージ表示設定\nプリセットに上書きされる。\n何も指定なしでメッセージに設定されている\nプリセットそのまま使用。\n内部的にボイス終了待ち無効、座標やサイズは上書きしてる。")]
		public DrawMessageParam	MessageSetting	= new DrawMessageParam();

		/// <summary>
		/// Played by WwisePlaySE at the start of each interaction after WwiseInit prepares it in
		/// doStart.
		/// </summary>
		public SePlayParam WwiseInteractSe = new SePlayParam();


		/// <summary>
		/// Normal path is Init, MainMove, Success, SuccessWait, Close, Exit; a wrong answer loops
		/// MainMove, NotSuccess, MainMove, and ErrorEndSet routes Init, ErrorWait, Close. NotStart
		/// is the default value 0 until startInteract sets Init.
		/// </summary>
		public enum PuzzleState
		{
			NotStart = 0,
			Init					,
			MainMove				,
			Success					,
			SuccessWait				,
			NotSuccess				,
			ErrorWait				,
			Close					,
			Exit,
		}
		private PuzzleState NowState;

		private float DispGetWait = 3.0f;

		/// <summary>
		/// Pose of _SearchObject and of _RotJoint captured in startInteract and written back by
		/// InteractClose.
		/// </summary>
		private via.vec3 _BackupPos;
		private via.Quaternion _BackupRot;
		private via.Quaternion _BackupJointRot;

		public bool EnableInitRotation;
		public via.vec3 InitRotation;

		/// <summary>
		/// Enabled states of the player's PlayerCamera and PlayerUpperVerticalRotate before the
		/// puzzle, put back in InteractClose.
		/// </summary>
		private bool PlayerCameraEnabledBack = true;
		private bool PlayerUpperVerticalEnabledBack = true;

		/// <summary>
		/// mainMove overwrites the FOV with CamerFovInit every frame, so this saved value is what
		/// InteractClose restores.
		/// </summary>
		private float _BackupCameraFov = 70.0f;

		/// <summary>
		/// Target angle in degrees; the answer passes only if all three axes lie within
		/// PuzzleSuccessMargin. Example: target y 90, margin y 10, current y 97 gives a difference
		/// of 7, so that axis passes.
		/// </summary>
		[via.attribute.IgnoreDataMemberAttribute]
		public via.vec3	PuzzleSuccessAngle = new via.vec3( 0.0f, 0.0f, 0.0f );

		[via.attribute.IgnoreDataMemberAttribute]
		public via.vec3	PuzzleSuccessMargin = new via.vec3( 0.0f, 0.0f, 0.0f );
		
		/// <summary>
		/// Position and scale forced on the puzzle object every MainMove and ErrorWait frame;
		/// PuzzleAngleInit (degrees) is applied once in startInteract when IsCorrectItem is true.
		/// </summary>
		[via.attribute.IgnoreDataMemberAttribute]
		public via.vec3 PuzzlePosInit = new via.vec3( 0.0f, 0.0f, 0.0f );
		[via.attribute.IgnoreDataMemberAttribute]
		public via.vec3 PuzzleAngleInit = new via.vec3( 0.0f, 0.0f, 0.0f );
		[via.attribute.IgnoreDataMemberAttribute]
		public via.vec3 PuzzleScaleInit = new via.vec3( 0.0f, 0.0f, 0.0f );

		/// <summary>
		/// Camera pose and FOV reapplied every MainMove and ErrorWait frame, so the camera stays
		/// fixed while only the object turns.
		/// </summary>
		[via.attribute.IgnoreDataMemberAttribute]
		public via.vec3 CameraPosInit = new via.vec3( 0.0f, 0.0f, 0.0f );
		[via.attribute.IgnoreDataMemberAttribute]
		public via.vec3 CameraAngleInit = new via.vec3( 0.0f, 0.0f, 0.0f );
		[via.attribute.IgnoreDataMemberAttribute]
		public float CamerFovInit = 70.0f;

		/// <summary>
		/// ReturnSuccess becomes true only on an accepted answer and IsReturn once the puzzle has
		/// closed; startInteract clears both.
		/// </summary>
		[via.attribute.HideAttribute]
		public bool ReturnSuccess = false;
		[via.attribute.HideAttribute]
		public bool IsReturn = false;

		/// <summary>
		/// When false, the starting angle is not applied and the angle test is skipped, so every
		/// confirm press goes to NotSuccess.
		/// </summary>
		[via.attribute.HideAttribute]
		public bool IsCorrectItem = true;

		/// <summary>
		/// When true, Init goes to ErrorWait instead of MainMove: the fixed pose is shown for 3 s
		/// and the puzzle closes without reading input.
		/// </summary>
		[via.attribute.HideAttribute]
		public bool ErrorEndSet = false;

		/// <summary>
		/// If unset, it is filled from _SearchObject's parent on the first correct answer.
		/// </summary>
		[via.attribute.HideAttribute]
		public via.GameObject ShadowTargetObj;

		/// <summary>
		/// When set, its rotation frames the right-stick step and gives the axis for the left-stick
		/// roll.
		/// </summary>
		[via.attribute.HideAttribute]
		public via.GameObject ShadowLightObj;

		private via.vec3 _BackupPos2;

		private via.vec3 _NowOffset;

		/// <summary>
		/// Kept across interactions once found; when present the object pivots around this joint
		/// instead of its own origin.
		/// </summary>
		private via.Joint _RotJoint;
		
		/// <summary>
		/// Uses the parent as _SearchObject when there is one, so the whole assembly is moved, and
		/// gathers LightDetailSearch components before base.doAwake runs.
		/// </summary>
		protected override void doAwake()
		{
			this._InteractCategory = Category.NoManageInteract;
			this._InteractType = Type.NoManageShadowPuzzle;

			_SearchObject = GameObject;

			if( GameObject.Transform.Parent != null )
			{
				_SearchObject = GameObject.Transform.Parent.GameObject;
			}

			Util.getComponentsInChildren<LightDetailSearch>( _SearchObject, LightDetailSearchList );

			// Also picks up a component sitting on _SearchObject itself.
			LightDetailSearch Temp = _SearchObject.getComponent<LightDetailSearch>();
			if( Temp != null )
			{
				LightDetailSearchList.Add( Temp );
			}

			ReturnSuccess = false;
			IsReturn = false;

			base.doAwake();
		}

		/// <summary>
		/// Ignored while a puzzle is already open. With a linked Item the puzzle starts only if
		/// InventoryManager reports the item is in a slot; without one it starts at once.
		/// </summary>
		public override void setInteract( via.GameObject userObject )
		{
			if( IsDetailSearch == false )
			{
				this._UserObject = userObject;
				if( ItemBase != null )
				{
					if( SingletonBehavior<InventoryManager>.Instance.checkItemSlotIn(ItemBase) == true )
					{
						startInteract( this._UserObject );
					}
				}
				else
				{
					startInteract( this._UserObject );
				}
			}
		}

		/// <summary>
		/// Accumulated right-stick rotation in VR, reset to identity on each start and multiplied
		/// onto the pad orientation in mainMove.
		/// </summary>
		private via.Quaternion VrStickRotation = via.Quaternion.Identity;

		private void startInteract( via.GameObject userObject )
		{
			// VR視線
			if( app.vr.VrManager.IsStereoModeWithInstanceCheck == true )
			{
				// Resets the pad orientation so the VR rotation in mainMove is measured from the
				// pose at puzzle start.
				Pad Pad = SingletonBehavior<PadManager>.Instance.getPad(PadManager.PadNo.Pad1);
				Pad.resetOrientation();

				vrStartCameraOverride();
	
				VrStickRotation = via.Quaternion.Identity;
			}

			IsReturn = false;
			ReturnSuccess = false;

			NowState = PuzzleState.Init;

			if( SingletonBehavior<Telemetry>.Instance != null )
			{
				SingletonBehavior<Telemetry>.Instance.addCountOthers( Telemetry.OtherCountType.CountOfSetupShadowMatic );
			}


			// Saved before any pose change so InteractClose can put them back.
			_BackupPos = this._SearchObject.Transform.Position;
			_BackupPos2 = _BackupPos;
			_BackupRot = this._SearchObject.Transform.Rotation;

			_MainCamera = SingletonBehavior<CameraManager>.Instance.mainCamera;
			_MainCameraObj = _MainCamera.GameObject;
			_BackupCameraFov = _MainCamera.FOV;

			// Locks player camera and movement on the Interact layer; InteractClose unlocks the
			// same layer.
			SingletonBehavior<GameManager>.Instance.setPlayerCameraOperatable( false, PlayerDefine.OperationLayer.Interact );
			SingletonBehavior<GameManager>.Instance.setPlayerMove( false, PlayerDefine.OperationLayer.Interact );

			if( LightDetailSearchList.Count > 0 )
			{
				foreach( LightDetailSearch Search in LightDetailSearchList )
				{
					Search.IsInteract = true;
				}
			}

			{
				var target = _SearchObject.Transform.Position;
			}

			// Each mesh gets IgnoreDepth, cleared again in InteractClose; the "_00" search only
			// runs while _RotJoint is still null.
			Util.getComponentsInGameObjectOrChildren<via.render.Mesh>( _SearchObject, MeshList );

			if( MeshList != null )
			{
				if( MeshList.Count > 0 )
				{
					foreach( var mesh in MeshList )
					{
						mesh.IgnoreDepth = true;

						if( _RotJoint == null )
						{
							_RotJoint = mesh.GameObject.Transform.getJointByName( "_00" );

							if( _RotJoint != null )
							{
								_BackupJointRot = _RotJoint.Rotation;

								var RotJointPosition = _RotJoint.Position;
							}
						}
					}
				}
			}

			{
				var CameraWorldMatrix = _MainCameraObj.Transform.WorldMatrix;
			}

			//	カメラのワールド
			{

				via.vec3 CameraPosition = PositionOffset;

				_NowOffset = CameraPosition;

				_NowOffset.y = 0.0f;

			}


			// PuzzleAngleInit is in degrees and is converted to radians for EulerAngle.
			if( IsCorrectItem )
			{
				_SearchObject.Transform.EulerAngle = MathEx.deg2rad( PuzzleAngleInit );
			}

			via.GameObject Player = GameManager.getPlayer();

			// Player camera and upper-body rotation are disabled and the player is hidden; the
			// upper-body component is only touched when a PlayerCamera exists.
			PlayerCamera CameraTemp = Player.getComponent<PlayerCamera>();
			if( CameraTemp != null )
			{
				PlayerCameraEnabledBack = CameraTemp.Enabled;
				CameraTemp.Enabled = false;

				Player.DrawSelf = false;

				PlayerUpperVerticalRotate PlayerUpperVerticalTemp = Player.getComponent<PlayerUpperVerticalRotate>();
				PlayerUpperVerticalEnabledBack = PlayerUpperVerticalTemp.Enabled;
				PlayerUpperVerticalTemp.Enabled = false;
			}

			// Registers this as the active interaction on InteractManager; the Exit state clears
			// these.
			IsDetailSearch = true;
			InteractManager.IsNowInteract = true;
			InteractManager.NowInteractObject = this;

			WwisePlaySE( WwiseInteractSe );

			successInteract();

			FsmExecute();

			//	音シグナル
			{
				string sSignalName = "DF_SHADOW_PUZZLE_START";
				SingletonBehavior<WwiseSavableEventManager>.Instance.triggerSystem( sSignalName );
			}

			// The 1 s wait matches the 1 s fade-out, so Init fades back in only once the screen is
			// black.
			KeyWait = 1.0f;

			if( SingletonBehavior<BlackOutManager>.Instance != null )
			{
				SingletonBehavior<BlackOutManager>.Instance.setupFadeTime( 1.0f );
				SingletonBehavior<BlackOutManager>.Instance.requestFadeOut( BlackOutManager.RequestTypeEnum.ShadowPazzle, BlackOutManager.FadeColorEnum.Black, false );
			}
		}

		/// <summary>
		/// Opens guide icon "guide12" when play begins and after a failed attempt; it is closed on
		/// confirm and in InteractClose.
		/// </summary>
		private void dispGuideIcon()
		{
			GuideIcon.SettingData Temp = new GuideIcon.SettingData();

			Temp.GuideID = "guide12";

			SingletonBehavior<MenuManager>.Instance.openGuideIcon( Temp, "" );
		}


		/// <summary>
		/// Steps the state machine only while IsDetailSearch is true, then counts KeyWait and
		/// DispGetWait down by frame time, so a wait set in a state is already reduced by the
		/// current frame.
		/// </summary>
		public override void lateUpdate()
		{
			var ScreenW = via.SceneManager.MainView.Size.w;
			var ScreenH = via.SceneManager.MainView.Size.h;
			var ScreenHalfH = via.SceneManager.MainView.Size.h/2;

			if( IsDetailSearch )
			{
				switch( NowState )
				{
					case PuzzleState.Init:
					{

						// After the fade-out, fades in with the guide icon and picks MainMove or,
						// with ErrorEndSet, ErrorWait with a 3 s wait.
						if( KeyWait <= 0.0f )
						{
							if( SingletonBehavior<BlackOutManager>.Instance != null )
							{
								dispGuideIcon();

								SingletonBehavior<BlackOutManager>.Instance.setupFadeTime( 1.0f );
								SingletonBehavior<BlackOutManager>.Instance.requestFadeIn( BlackOutManager.RequestTypeEnum.ShadowPazzle );

								KeyWait = 1.0f;
							}

							if( ErrorEndSet == false )
							{
								NowState = PuzzleState.MainMove;
							}
							else
							{
								NowState = PuzzleState.ErrorWait;
								KeyWait = 3.0f;
							}
						}

					}
					break;

					case PuzzleState.MainMove:
					{
						mainMove();
					}
					break;

					case PuzzleState.Success:
					{
						// Eases 5% of the remaining way toward the exact target angle each frame,
						// so the object settles on the solution while the 3.5 s wait runs.
						_SearchObject.Transform.Rotation = via.quaternion.lerp( _SearchObject.Transform.Rotation, via.quaternion.makeRotationRollPitchYaw( MathEx.deg2rad( PuzzleSuccessAngle ) ), 0.05f );

						if( KeyWait <= 0.0f )
						{

							// ShadowTargetObj may still be null here. Success is
							// reached only after mainMove has tried to fill it from the parent.
							var fsm = ShadowTargetObj != null ? ShadowTargetObj.getComponent<via.motion.MotionFsm>() : null;
							if( fsm != null )
							{
								// Starts "Gimmick_Open" and waits 5 s in SuccessWait; without a
								// MotionFsm, KeyWait is already spent and SuccessWait moves on at
								// its first check.
								var setting = new via.fsm.SetStateInfo{ Name = "Gimmick_Open", CoreID = 0, Immediate = false, ForceExecute = true, PassSelect = true };
								fsm.setCurrentState( setting );

								KeyWait = 5;
							}

							NowState = PuzzleState.SuccessWait;
						}

					}
					break;

					case PuzzleState.SuccessWait:
					{
						if( KeyWait <= 0.0f )
						{
							NowState = PuzzleState.Close;
						}

					}
					break;

					case PuzzleState.NotSuccess:
					{
						// After the 1 s set on a wrong answer, reopens the guide icon and returns
						// to play.
						if( KeyWait <= 0.0f )
						{
							//	ガイドアイコン開く
							dispGuideIcon();
							
							NowState = PuzzleState.MainMove;
						}
					}
					break;

					case PuzzleState.ErrorWait:
					{
						// Holds camera and object in the fixed pose every frame until the 3 s wait
						// ends.
						_MainCameraObj.Transform.Position = CameraPosInit;

						via.vec3 Angle = CameraAngleInit;
						_MainCameraObj.Transform.Rotation = via.quaternion.makeRotationRollPitchYaw( MathEx.deg2rad( Angle ) );

						_MainCamera.FOV = CamerFovInit;

						_SearchObject.Transform.Position = PuzzlePosInit;
						_SearchObject.Transform.LocalScale = PuzzleScaleInit;

						if( KeyWait <= 0.0f )
						{
							NowState = PuzzleState.Close;
						}
					}
					break;

					case PuzzleState.Close:
					{
						// Starts the fade-out and goes straight to Exit, which waits out the 1 s
						// fade before tearing down.
						if( SingletonBehavior<BlackOutManager>.Instance != null )
						{
							SingletonBehavior<BlackOutManager>.Instance.setupFadeTime( 1.0f );
							SingletonBehavior<BlackOutManager>.Instance.requestFadeOut( BlackOutManager.RequestTypeEnum.ShadowPazzle, BlackOutManager.FadeColorEnum.Black, false );

							KeyWait = 1.0f;
						}

						NowState = PuzzleState.Exit;
					}
					break;

					case PuzzleState.Exit:
					{
						if( KeyWait <= 0.0f )
						{
							// Restores the scene while black, releases the interaction with a 1 s
							// InteractManager.KeyWait, then fades in; IsDetailSearch false stops
							// further switch steps.
							InteractClose();

							IsReturn = true;

							IsDetailSearch = false;
							InteractManager.IsNowInteract = false;
							InteractManager.NowInteractObject = null;

							InteractManager.KeyWait = 1;

							if( SingletonBehavior<BlackOutManager>.Instance != null )
							{
								SingletonBehavior<BlackOutManager>.Instance.setupFadeTime( 1.0f );
								SingletonBehavior<BlackOutManager>.Instance.requestFadeIn( BlackOutManager.RequestTypeEnum.ShadowPazzle );

								KeyWait = 1.0f;
							}
						}
					}
					break;

				}
			}

			if( KeyWait > 0.0f)
			{
				KeyWait -= via.Application.ElapsedSecond;
			}

			if( DispGetWait > 0.0f )
			{
				DispGetWait -= via.Application.ElapsedSecond;
			}

			base.lateUpdate();
		}

		/// <summary>
		/// Pins camera, position and scale every frame but lets rotation accumulate; stick input
		/// becomes a rotation step applied around the pivot joint, and a confirm press runs the
		/// angle test.
		/// </summary>
		public void mainMove()
		{
			if( IsDetailSearch )
			{
				_MainCameraObj.Transform.Position = CameraPosInit;

				via.vec3 Angle = CameraAngleInit;
				_MainCameraObj.Transform.Rotation = via.quaternion.makeRotationRollPitchYaw( MathEx.deg2rad( Angle ) );

				_MainCamera.FOV = CamerFovInit;

				// vrの場合にカメラの正面行列を取得
				if( app.vr.VrManager.IsStereoModeWithInstanceCheck == true )
				{
					vrUpdateCameraRotation(_MainCameraObj.Transform.Rotation);
					vrUpdateCameraPosition(_MainCameraObj.Transform.Position);
				}

				//	パズルオブジェクトの位置と角度
				if( _RotJoint != null )
				{
					// Shifts the whole object so the pivot joint sits at PuzzlePosInit. Example:
					// joint at (0,1,0) and PuzzlePosInit (0,1.5,0) move the object up 0.5.
					var Offset = PuzzlePosInit - _RotJoint.Position;
					_SearchObject.Transform.Position = _SearchObject.Transform.Position + Offset;
				}else{
					_SearchObject.Transform.Position = PuzzlePosInit;
				}

				_SearchObject.Transform.LocalScale = PuzzleScaleInit;

				const byte DefaultMode = 2;
				byte ControlMode = DefaultMode;

				via.vec3 NowVec = new via.vec3( 0.0f, 0.0f, 0.0f );
				// Right stick X turns about y and stick Y, inverted, about x.
				if( getRStickX() != 0 )
				{
					NowVec.y = getRStickX();
				}

				if( getRStickY() != 0 )
				{
					NowVec.x = -getRStickY();
				}

				NowVec = NowVec * RotateSpeed * via.Application.ElapsedSecond;

				via.mat4 T1 ;

				// The step is taken in the light's frame when ShadowLightObj is set, otherwise in
				// the camera's.
				if( ControlMode != 2 || ShadowLightObj == null )
				{
					T1 = via.matrix.makeRotateQuaternion( _MainCameraObj.Transform.Rotation );
				}else{
					T1 = via.matrix.makeRotateQuaternion( ShadowLightObj.Transform.Rotation );
				}

				NowVec = via.vector.transformCoord( NowVec, T1 );




				if( ControlMode > 0 && ShadowLightObj != null )
				{
					// Left stick X, inverted, adds a roll about the z axis of the light's
					// rotation.
					via.vec3 LightVec = new via.vec3( 0.0f, 0.0f, 0.0f );
					if( getLStickX() != 0 )
					{
						LightVec.z = -getLStickX();
					}

					LightVec = LightVec * RotateSpeed * via.Application.ElapsedSecond;

					via.mat4 T2 = via.matrix.makeRotateQuaternion( ShadowLightObj.Transform.Rotation );

					LightVec = via.vector.transformCoord( LightVec, T2 );

					NowVec = NowVec + LightVec;
				}

				//	ゲートの回転
				if( _RotJoint != null )
				{
					var RotPosition = _RotJoint.Position;

					// Rotates about the joint's position by composing onto the world matrix, then
					// reads position and rotation back from the result.
					var RotOffset = MathEx.makeMatrixAnglePosition( NowVec, RotPosition );

					var NowWorldMatrix = _SearchObject.Transform.WorldMatrix * RotOffset;

					_SearchObject.Transform.Position = MathEx.getPosition(NowWorldMatrix);
					_SearchObject.Transform.Rotation = MathEx.getRotation(NowWorldMatrix);

				}else{
					_SearchObject.Transform.Rotation = via.quaternion.mul( _SearchObject.Transform.Rotation, NowVec );
				}

				// vr視線回転
				if( app.vr.VrManager.IsStereoModeWithInstanceCheck == true )
				{
					Pad Pad = SingletonBehavior<PadManager>.Instance.getPad(PadManager.PadNo.Pad1);
					var Orientation = Pad.getOrientation() * via.quaternion.makeRotationAxis(via.vec3.AxisY, (float)Math.PI);
	
					if( getRStickX() != 0 )
					{
						VrStickRotation = VrStickRotation * via.quaternion.makeRotationAxis(_MainCamera.GameObject.Transform.AxisY, getRStickX() * RotateSpeed * via.Application.ElapsedSecond );
					}

					if( getRStickY() != 0 )
					{
						VrStickRotation = VrStickRotation * via.quaternion.makeRotationAxis(_MainCamera.GameObject.Transform.AxisX, -getRStickY() * RotateSpeed * via.Application.ElapsedSecond );
					}

					_SearchObject.Transform.Rotation = Orientation * VrStickRotation;
				}

				// Input is read only after KeyWait runs out, so the press that started the puzzle
				// is not taken as an answer.
				if( KeyWait <= 0.0f )
				{
					bool bFlag = false;

					if( getInteractButton( _UserObject ) )
					{
						ReturnSuccess = false;

						if( IsCorrectItem )
						{
							if( ( via.math.abs( MathEx.diffAngleDeg( via.math.rad2deg( _SearchObject.Transform.EulerAngle.x ), PuzzleSuccessAngle.x ) ) <= PuzzleSuccessMargin.x ) && ( via.math.abs( MathEx.diffAngleDeg( via.math.rad2deg( _SearchObject.Transform.EulerAngle.y ), PuzzleSuccessAngle.y ) ) <= PuzzleSuccessMargin.y ) && ( via.math.abs( MathEx.diffAngleDeg( via.math.rad2deg( _SearchObject.Transform.EulerAngle.z ), PuzzleSuccessAngle.z ) ) <= PuzzleSuccessMargin.z ) )
							{
								ReturnSuccess = true;

								{
									string sSignalName = "SND_DF_BGM_COM_01";
									SingletonBehavior<WwiseSavableEventManager>.Instance.triggerSystem( sSignalName );
								}


								// Falls back to the parent of _SearchObject as the success target.
								if( ShadowTargetObj == null )
								{
									if( _SearchObject.Transform.Parent != null )
									{
										ShadowTargetObj = _SearchObject.Transform.Parent.GameObject;
									}
								}

								if( ShadowTargetObj != null )
								{
									WwiseContainerApp Wwise = ShadowTargetObj.getComponent<WwiseContainerApp>();
									if( Wwise != null )
									{
										var TriggerName = "SND_DF_SM_SE_SHADOW_PUZZLE_MARK_ON";
										Wwise.trigger( TriggerName );
									}

									ObjectEffectManager EffectManager = ShadowTargetObj.getComponent<ObjectEffectManager>();
									if( EffectManager != null )
									{
										EffectID Effect = new EffectID( 0, 0 );
										EffectManager.requestEffect( Effect );
									}

									var Timeline = ShadowTargetObj.getComponent<via.timeline.Timeline>();
									if( Timeline != null )
									{
										Timeline.PlayState = via.timeline.PlayState.Playing;
									}
								}

								// 3.5 s in Success lets the object ease onto the target and the
								// effects play before the motion state starts.
								KeyWait = 3.5f;

								NowState = PuzzleState.Success;

								//	ガイドアイコンとじる
								SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
							}
						}

						// Any failed press, including every press with IsCorrectItem false, waits
						// 1 s in NotSuccess.
						if( ReturnSuccess == false )
						{
							KeyWait = 1.0f;

							NowState = PuzzleState.NotSuccess;

							//	ガイドアイコンとじる
							SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
						}
					}else if( getInteractOffButton( _UserObject ) ) {
						bFlag = true;
					}

					if( bFlag )
					{
						// Cancel is ignored while the game is paused; otherwise the puzzle closes
						// without success.
						if( SingletonBehavior<GameManager>.Instance.IsPause ) return;

						NowState = PuzzleState.Close;
					}

				}
			}
			
		}

		/// <summary>
		/// Looks for an Item on this object, then on its parent; setInteract requires it in the
		/// inventory when found.
		/// </summary>
		protected override void doStart()
		{
			base.doStart();

			ItemBase = base.GameObject.getComponent<Item>();

			if( ItemBase == null && base.GameObject.Transform.Parent != null )
			{
				var ParentObj = base.GameObject.Transform.Parent.GameObject;
				ItemBase = ParentObj.getComponent<Item>();
			}

			WwiseInit( WwiseInteractSe );
		}

		/// <summary>
		/// Restores only while IsDetailSearch is true, so calls after Exit has cleared it restore
		/// nothing; the VR camera override is ended in every case.
		/// </summary>
		protected void InteractClose()
		{
			if( IsDetailSearch == true )
			{
				IsReturn = true;

				_SearchObject.Transform.Position = this._BackupPos;
				_SearchObject.Transform.Rotation = this._BackupRot;

				if( _RotJoint != null )
				{
					_RotJoint.Rotation = _BackupJointRot;
				}

				_MainCamera.FOV = _BackupCameraFov;

				if( _MainCameraObj != null )
				{
					SingletonBehavior<GameManager>.Instance.setPlayerCameraOperatable( true, PlayerDefine.OperationLayer.Interact );
					SingletonBehavior<GameManager>.Instance.setPlayerMove( true, PlayerDefine.OperationLayer.Interact );
				}

				via.GameObject Player = GameManager.getPlayer();
				PlayerCamera CameraTemp = Player.getComponent<PlayerCamera>();
				if( CameraTemp != null )
				{
					CameraTemp.Enabled = PlayerCameraEnabledBack;
					Player.DrawSelf = true;

					PlayerUpperVerticalRotate PlayerUpperVerticalTemp = Player.getComponent<PlayerUpperVerticalRotate>();
					PlayerUpperVerticalTemp.Enabled = PlayerUpperVerticalEnabledBack;
				}

				if( LightDetailSearchList.Count > 0 )
				{
					foreach( LightDetailSearch Search in LightDetailSearchList )
					{
						Search.IsInteract = false;
					}
				}

				if( MeshList != null )
				{
					if( MeshList.Count > 0 )
					{
						foreach( var mesh in MeshList )
						{
							mesh.IgnoreDepth = false;
						}
					}
				}

				{
					string sSignalName = "DF_SHADOW_PUZZLE_END";
					SingletonBehavior<WwiseSavableEventManager>.Instance.triggerSystem( sSignalName );

					//	ガイドアイコンとじる
					SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
				}


			}

			// vr視線カメラを戻す
			if( app.vr.VrManager.IsStereoModeWithInstanceCheck == true )
			{
				vrEndCameraOverride();
			}
		}

		/// <summary>
		/// Restores the saved state before base termination runs.
		/// </summary>
		public override void ForcedTermination()
		{
			this.InteractClose();
			base.ForcedTermination();
		}
	}
}
