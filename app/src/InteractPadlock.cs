/*
 * Runs a combination-padlock puzzle with three or five dials. doAwake builds the dial list from
 * the PadlockNum setting, setInteract checks the optional required item, and startInteract saves
 * the camera pose, disables player control and enters Init. lateUpdate then turns every dial joint
 * from its digit and drives NowState through Init, MainMove, RotUp or RotDown, Success,
 * SuccessWait, Close and Exit. Within that flow, mainMove reads input and successCheck compares
 * the digits to SuccessNumber. KeyWait is the shared timer for camera blends, input repeat and
 * state changes, and InteractClose undoes what startInteract changed.
 */
using System;
using System.Collections.Generic;
using via;
using via.gui;
using via.motion;
using via.render;
using via.wwise;
using app.vr;

namespace app
{
    public class InteractPadlock : InteractObjectBase
    {
        public enum PadlockState
        {
            NotStart,
            Init,
            MainMove,
            RotUp,
            RotDown,
            Success,
            SuccessWait,
            NotSuccess,
            Close,
            Exit,
        }

		/// <summary>蠕税ｦｳ迢ｭ隰帷判縺醍ｹｧ繝ｻ竊醍ｸｺ蜥ｲ竏ｪ驕・ｽｳ邵ｺ・ｾ邵ｺ蜉ｱ竕ｧ陷亥励・｡・待I陋ｻ螢ｹ邯ｩ邵ｺ蠕個邵ｲ繝ｻ/// </summary>
		private List<LightDetailSearch> LightDetailSearchList = new List<LightDetailSearch>();

		/// <summary>
		/// 陝・ｹ・匱隴・ｽｳ郢ｧ蟶ｷ繝ｻWWISE隴假ｽｲ陷カ驛｢譎・ｽｸ・ｲ隰鯉ｽｭ邵ｺ蟶ｷ繝ｻ陟包ｽｦ鬨ｾ鬘費ｼ・
		/// </summary>
		public InteractObjectBase.SePlayParam WwiseInteractSe = new InteractObjectBase.SePlayParam();

		/// <summary>蟲ｨ・ｾ迹・ｽｧ・ｰ郢ｧ蜻磯蕗雋ゑｽｼ繝ｻ/// </summary>
		[via.attribute.Hide]
		public float RotateSpeed = 1.5f;

        /// <summary>郢晏ｳｨ繝｣郢昴・縺・ｹ昜ｻ｣・狗ｹ晢ｽｻS陷ｿ髢・ｽ｡・・ｸｺ・ｮ陷ｿ謔滂ｼ・/// </summary>
        private float DispGetWait = 3.0f;

        /// <summary>
        /// 陋ｻ・｢蜀怜共隴滓ｺｯ・ｼ荵怜干郢ｧ蛛ｵ縺・安・ｴ邵ｺ蜉ｱ竏ｪ郢晢ｽｼ郢晏劦・ｩ・ｵ
        /// </summary>
        private uint MotCoreID;

        /// <summary>
        /// 陋ｻ・｢關捺・縺醍ｹｧ蟲ｨ竕ｫ髫阪・
        /// </summary>
        private WwiseContainerApp MyWwiseContainerApp;

        /// <summary>
        /// Enabled states of the player's camera and upper-body vertical rotation, saved in
        /// startInteract and written back in InteractClose.
        /// </summary>
        private bool PlayerCameraEnabledBack = true;
		private bool PlayerUpperVerticalEnabledBack = true;
        /// <summary>
        /// True while the guide icon opened by dispGuideIcon is shown; each closing path checks it
        /// so the icon and the operation cursor are closed once.
        /// </summary>
        private bool IsOpenUI = false;

		/// <summary>
		/// Set by successCheck when every dial matches; cleared again at each startInteract.
		/// </summary>
		[via.attribute.Hide]
		public bool ReturnSuccess = false;

		[via.attribute.Hide]
		public bool IsReturn = false;

		/// <summary>
		/// Camera position in the search object's local space; Init transforms it by the object's
		/// world matrix.
		/// </summary>
		public vec3 CameraPosInit = new vec3(0.0f, 0.04f, 0.35f);

        [via.attribute.DataMember]
        [via.attribute.Description("VR用のオフセット座標")]
        private vec3 VrCameraPosInit = new vec3(0.0f, 0.0f, 0.5f);

		private vec3 _BackupCameraPos;

		private Quaternion _BackupCameraRot;

		/// <summary>
		/// Roll, pitch and yaw in degrees, converted to radians and combined with the object's
		/// rotation to aim the camera in Init.
		/// </summary>
		public vec3 CameraAngleInit = new vec3();

		/// <summary>
		/// Dial entries in slot order, appended in doAwake; index i is read together with
		/// SuccessNumber[i] and with motion layer i.
		/// </summary>
		public List<PadlockParam> PadlockParamList = new List<PadlockParam>();

		[System.Serializable]
		public class PadlockParam
		{
			[via.attribute.Description("ジョイント名")]
			public string JointName = "";
			/// <summary>
			/// Digit currently shown by the dial; RotUp and RotDown keep it in 0 to 9 by wrapping.
			/// </summary>
			public int RotNum = 0;

			public PadlockParam(string jointname)
			{
				JointName = jointname;
			}
		}

		public enum PadlockNumType
		{
			Num3,
			Num5,
		}

		/// <summary>驍ｵ讎翫・驛｢譎・畑陷胙ｿｽ郢晁・笆ｼ驍ｵ讎翫・驛｢譎・畑陝ゑｽｸ陷胙ｿｽ郢晁・笆ｼ驍ｵ讎翫・驛｢譎・畑陟・ｽｱ郛冗客の驍ｵ讎翫・驛｢譎・畑驍ｵ讓哲ｹ晢ｽｻ邵ｺ荵昶Φ2騾墓ｶ亥ｾ狗ｸｺ・ｮ邵ｺ蜥ｲ竏ｪ邵ｺ・ｿ</summary>
		public PadlockNumType PadlockNum = PadlockNumType.Num5;

		/// <summary>陷ｿ謔滂ｼ雁､・-・ｾ迢暦ｽｺ蜥ｲ・ｵ莠包ｼ・・ｿｳ陋倥・/// </summary>
		private int AllNum = 5;

		/// <summary>
		/// Target digit per dial; only the first AllNum entries are compared, so a three-dial lock
		/// ignores the last two. A value above 9 can never be matched, since RotNum stays within 0
		/// to 9.
		/// </summary>
		public uint[] SuccessNumber = new uint[5];

		private PadlockState NowState = PadlockState.NotStart;

		/// <summary>
		/// Index of the selected dial, kept between 0 and AllNum - 1 by mainMove; startInteract
		/// does not reset it, so the previous selection carries over.
		/// </summary>
		private int CursorNum;

		/// <summary>隮会ｽｭ遶企ｲ壹・髫匱滂ｼ・・ｸｺ・ｮ隶ｿ・ｱ</summary>
		private Motion MyMotion = null;




		// Start is called before the first frame update
		protected override void doAwake()
		{
			//關難承ﾂ郢晏・・樒ｸｲ竏ｪ・句抄蛹呵恭驍ｵ繝ｻ・ｼ髦ｪ讓溽ｺｺ閧ｲ・∫ｸｺ・ｾ邵ｺ蜷ｶ・区ｸｴ蟲ｨ・ｽ譏・
			_InteractCategory = Category.NoManageInteract;

			//隰溘・・ｼ隴滓ｺｯ蝟梧慣邵ｲ闕ｳ蝓溽ｺｽ郢晢ｽ｣郢ｧ螢ｻ笙驍ｵ讎姑・邵ｺ・譴ｧ邵ｺ蠕継ｸｺ・ｮ髯句ｹ暮Δ繧翫・邵ｺ・ｨ邵ｲ諤懶ｼ冗ｹｧ蠕後◆邵ｺ貊ゑｽ区Β謫ｾn隰壽刪逕･陷ｿ蜥ｲﾂｰ隶匁ｺｯ・蜉ｱ遶企アｱ蠕鯉ｼ・ｹｧ蜈ｷ・ｼ繝ｻ
			_InteractType = Type.NoManagePadlock;

			//UI邵ｲ
			_SearchObject = GameObject;
			MyWwiseContainerApp = _SearchObject.getComponent<WwiseContainerApp>();
			// Lights found among the children, plus the object's own one when present, are
			// collected so their IsInteract flag can follow the interaction.
			Util.getComponentsInChildren(_SearchObject, LightDetailSearchList);
			LightDetailSearch lightDetailSearchTemp = _SearchObject.getComponent<LightDetailSearch>();
            if (lightDetailSearchTemp != null)
            {
                LightDetailSearchList.Add(lightDetailSearchTemp);
            }

            //陋ｻ・｢隰壽ｧｭ・堤ｹｧ蠕個邵ｲ
			ReturnSuccess = false;
			IsReturn = false;

			//陜難ｽｪ譴ｧ邵ｺ・ｮJoint陷ｷ髢・ｽｺ・ｰ隹ｺ蠑ｱ竏ｪ邵ｺ・ｩ驍ｵ讌・ｽ蟷慕ｹｧ螢ｻ・ｼ谺・ｭ蛟･蠕崎氛・ｱ郢ｧ霈披・邵ｺ蜉ｱ笳・ｸｺ・ｮ遶奇ｽ｢隰ｰ・ｩ陷会ｽｳ郢ｧ蜻磯豪陷雁ｹ・ｽｿ
			//********************
			PadlockParamList.Add(new PadlockParam("Slot_01"));
			PadlockParamList.Add(new PadlockParam("Slot_02"));
			PadlockParamList.Add(new PadlockParam("Slot_03"));
			// The slot count chooses AllNum and how many joints are listed: Num3 keeps Slot_01 to
			// Slot_03, and Num5 adds Slot_04 and Slot_05, giving five entries for the loops that
			// run to AllNum.
			if (PadlockNum == PadlockNumType.Num3)
			{
				AllNum = 3;
			}
			if (PadlockNum == PadlockNumType.Num5)
			{
				AllNum = 5;

				PadlockParamList.Add(new PadlockParam("Slot_04"));
				PadlockParamList.Add(new PadlockParam("Slot_05"));
			}
			//********************

			base.doAwake();
		}

		public override void setInteract(via.GameObject userObject)
		{
			//遶乗｡・・ｼ医・・ｴ驛・ｊ・樒ｸｺ蠕鯉ｽ狗ｸｺ・ｪ邵ｺ・・ｳ・ｽ隨倥・ｽ・句ｿ暦ｽｻ・｣
			if (IsDetailSearch == false)
			{
				//隶灘・・・
				_UserObject = userObject;

				// ItemBase comes from doStart; when one is set, checkItemSlotIn must pass, or the
				// interaction does not start and nothing changes.
				if (ItemBase != null)
				{
					//髫ｪ・ｺ髯晢ｽｳ邵ｺ・ｪ邵ｺ・・ｩ・ｶ髦ｮ蜻域肩
					if (SingletonBehavior<InventoryManager>.Instance.checkItemSlotIn(ItemBase) == false)
					{
						return;
					}
					else
					{
						startInteract(_UserObject);
					}
				}
				else
				{
					startInteract(_UserObject);
				}
			}
		}

		private void startInteract(GameObject userObject)
		{
			//隻・・・｣邵ｺ・ｮfalse邵ｲ竏・H陋滂ｽ｡eck陷ｿ髢・ｽ｡邵ｺ蜷ｶ・区ｮ狗ｸｺ・ｼ郢ｧ蜑・ｽ牙とefalse邵ｺ・ｮ邵ｺ・ｾ邵ｺ蟶ｷ・・
			IsReturn = false;
			ReturnSuccess = false;

			NowState = PadlockState.Init;

			//Motion髫阪・縲定撻・ｽｮ
			MyMotion = _SearchObject.getComponent<Motion>();

			//UI邵ｲ
			_MainCamera = SingletonBehavior<CameraManager>.Instance.mainCamera;
			_MainCameraObj = _MainCamera.GameObject;
			_BackupCameraPos = _MainCameraObj.Transform.Position;
			_BackupCameraRot = _MainCameraObj.Transform.Rotation;

			// Player camera control and movement are turned off on the Interact operation layer;
			// InteractClose turns them back on on the same layer.
			SingletonBehavior<GameManager>.Instance.setPlayerCameraOperatable(false, PlayerDefine.OperationLayer.Interact);
			SingletonBehavior<GameManager>.Instance.setPlayerMove(false, PlayerDefine.OperationLayer.Interact);

			//髣難・・牙恭陋ｻ・・ｨ邵ｺ・ｮ隶灘・蜃ｾ陜｣ﾂ
			if (LightDetailSearchList.Count > 0)
			{
				foreach (LightDetailSearch light in LightDetailSearchList)
				{
					light.IsInteract = true;
				}
			}

			//邵ｲ豁・ｽｸ・ｻ驥崎ｬ暦ｽｺ・｣邵ｺ・ｾ邵ｺ蜉ｱﾂ０I陋ｻ螢ｹ邯ｩ邵ｺ蛟･竏ｪ繝ｻ讀懶ｽｪ・ｭ陝・ｾ後︻邵ｺ・ｧ鬯会ｽｯ髫憺さ繝ｻ郢ｧ螟茨ｽ倡ｸｲ蠑ｱ竕ｧ陷醍ｿｫ・ｶ謔滂ｼ・
			GameObject player = GameManager.getPlayer();
			PlayerCamera playerCamera = player.getComponent<PlayerCamera>();
			// The player's own camera and body drawing are switched off while the padlock camera
			// is in use; the previous enabled states are kept for InteractClose.
			if (playerCamera != null)
			{
                PlayerCameraEnabledBack = playerCamera.Enabled;
				playerCamera.Enabled = false;
				player.DrawSelf = false;
				PlayerUpperVerticalRotate playerUpperVerticalRotate = player.getComponent<PlayerUpperVerticalRotate>();
				PlayerUpperVerticalEnabledBack = playerUpperVerticalRotate.Enabled;
				playerUpperVerticalRotate.Enabled = false;
			}

			//隶灘・・画女・ｰ
			IsDetailSearch = true;
			InteractManager.IsNowInteract = true;
			InteractManager.NowInteractObject = this;

			WwisePlaySE(WwiseInteractSe);

			//鬮｢蛹・ｽｹ譎・・陋ｻ螢ｹ・・・､陿会ｽｹ
			successInteract();

			//隴倡距ログ陷ｿ髢・ｽ｡・梧ｳ・雎趣ｽｦ陝・ｽｳ郢ｧ蟶逢ｽｸﾂ
			FsmExecute();

			// Init eases the camera toward the puzzle view until this half second runs out, then
			// snaps to it.
			KeyWait = 0.5f;

			//隹ｺ・～S隹育刮VR陞ｳ隧・・隰ｳ謨鳴荵晢ｽｸ螟懶ｽｭ・ｦ隰ｫ譎擾ｽｸ邨鷹Δ・ｺ隴堺ｻ｣荳千ｸｺ蜉ｱ竕ｧﾂｰ髯ｦ譏ｴ・醍ｸｺ蜉ｱ笳・ｸｺ・ｾ邵ｺ蜉ｱ・邵ｺ蜻磯Δ
			if (VrManager.IsStereoModeWithInstanceCheck)
			{
				// In stereo mode the VR camera is overridden and a fade starts; Init ends the fade
				// when the camera snaps into place.
				this.vrStartCameraOverride();
				SingletonBehavior<MenuManager>.Instance.dispStartVrFade(false, "InteractPadLock");
			}
		}

		private void dispGuideIcon()
		{
			GuideIcon.SettingData SettingData = new GuideIcon.SettingData();
			SettingData.GuideID = "guide30";
			SingletonBehavior<MenuManager>.Instance.openGuideIcon(SettingData, "");
			IsOpenUI = true;

        }


        // Update is called once per frame
        public override void lateUpdate()
		{
			//髴趣ｽ｡髮趣ｽ｢・ｽ・ｽ郢昴・縺・ｹ晄じ繝ｻ邵ｲ

			for (int i = 0; i < AllNum; i++)
			{
				// Every frame, each dial joint is looked up by name and turned from its digit,
				// whether or not the interaction is active.
				Joint joint = _SearchObject.Transform.getJointByName(PadlockParamList[i].JointName);
				if (joint != null)
				{
					// 36 degrees per step gives ten digits per full turn; for example, RotNum 3
					// gives 108 degrees.
					float rotAngle = via.math.deg2rad(36.0f);
					rotAngle *= PadlockParamList[i].RotNum;
					// While the selected dial is mid-turn, the X Euler angle of the Slot_Rot joint
					// on that dial's motion layer is added, so the dial follows the animation
					// between digit steps.
					if (i == CursorNum)
					{
						if (NowState == PadlockState.RotUp || NowState == PadlockState.RotDown)
						{
							if (MyMotion != null)
							{
								//Joint index隨ｨ蝣ｺ・・郢晏現・ｽ・ｽ邵ｺ荳岩・邵ｺ貅假ｽ臥ｸｲ繝ｻ
								int index = MyMotion.getJointIndexByNameHash(via.str.makeHash("Slot_Rot"));
								//郢ｧ・ｹ郢晢ｽｭ郢昴・縺・ｹ晢ｽｻ繧・・・ｽ髦ｮ螢ｹﾂ繝ｻIndex髯ｦ・ｵ邵ｺ竏壹・雎・ｽｻ蜥ｲ笳・ｳ蟷｢豁・ｽｸ・ｻvalue陷茨｣ｰ隲帷握・
								Quaternion qua = MyMotion.Layer[CursorNum].getLocalRotation(index);
								//陷ｷ髢・ｽｺ・ｰ邵ｺ・ｨ邵ｺ蜉ｱ笳・ｸｺ・ｨ隹ｺ譎滂ｼ樣ｫｮ・ｾ隲｢譁絶・邵ｺ繝ｻ・ｸ・ｭ邵ｺ蠕娯・邵ｺ・ｿ謖√・
								var vec = via.quaternion.eulerAngle(qua);
								rotAngle += vec.x;
							}
						}
					}

					joint.rotateAxis(new via.vec3(1.0f, 0.0f, 0.0f), rotAngle);

				}
			}

			//髫補・・・､陋ｻ・・S陷ｿ髢・ｽ｡・ｧ隴帙・
			if (IsDetailSearch)
			{
				//陋ｻ・｢髮趣ｽ｢・ｽ・ｽ郢晢ｽｻ遶丞宍遨・ｹｧ蛛ｵ・ｹ諤懶ｿｽ・ｽ縺､・樔ｹ昶・縺・ｹ昴・繧ｹ邵ｺ・ｧXrot陷牙ｴ趣ｽｼ蛟･竕ｧ陷醍榊親隴取溯・郢ｧ螳夲ｽｽ譁絶・邵ｺ繝ｻ交eft陟・ｽｱ郛冗史郢昴・縺・ｹ昴・繧ｹ邵ｺ・ｧ邵ｺ蜷ｶ笳・ｽｽ蜉ｱ蜃ｾ
				//隹ｻ螳壽･会ｽｽ菫ｶ繝ｻ隹ｻ譴ｧNEW_RENEW遶貞､ｲ謔・ｹｧ蜻磯味陞ｳ蜴・ｽ樔ｹ昶・縺・ｹ晄じ突荵晏･倩・邵ｺ蜥ｲ竏ｪ隹ｺ譎会スｽ髦ｮ螢ｹﾂ繝ｻ繝ｻ
				switch (NowState)
				{
					case PadlockState.Init:
						{
							mat4 mat = _SearchObject.Transform.WorldMatrix;
							vec3 targetPos = via.vector.transformCoord(CameraPosInit, mat);
							if (VrManager.IsStereoModeWithInstanceCheck)
							{
								targetPos = via.vector.transformCoord(VrCameraPosInit, mat);
							}
							// Each frame the camera position, and below it the rotation, is
							// blended between the target and its current value with weight 0.85,
							// so it eases in over the KeyWait period.
							_MainCameraObj.Transform.Position = via.vector.lerp(targetPos, _MainCameraObj.Transform.Position, 0.85f);

							mat4 mat2 = _SearchObject.Transform.WorldMatrix;
							var rotMtx = via.quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(CameraAngleInit));
							rotMtx = via.quaternion.mul(rotMtx, via.matrix.rotateQuaternion(mat2));
							_MainCameraObj.Transform.Rotation = via.quaternion.lerp(rotMtx, _MainCameraObj.Transform.Rotation, 0.85f);

							if (KeyWait <= 0.0f)
							{
								_MainCameraObj.Transform.Position = targetPos;
								_MainCameraObj.Transform.Rotation = rotMtx;
								dispGuideIcon();
								KeyWait = 0.0f;
								NowState = PadlockState.MainMove;
								if (VrManager.IsStereoModeWithInstanceCheck)
								{
									SingletonBehavior<MenuManager>.Instance.dispEndVrFade(false, "InteractPadLock");
								}
							}

							if (VrManager.IsStereoModeWithInstanceCheck)
							{
								this.vrUpdateCameraPosition(_MainCameraObj.Transform.Position);
								this.vrUpdateCameraRotation(_MainCameraObj.Transform.Rotation);
							}
						}
						break;

					case PadlockState.MainMove:
						{
							mainMove();

							var joint = _SearchObject.Transform.getJointByName(getCurrentJoint());
							SingletonBehavior<MenuManager>.Instance.startDispInteractOperationCursor(MenuManager.InteractOperationCursorType.Right, joint.Position);
						}
						break;

					case PadlockState.RotUp:
						{
							// The digit changes only when the turning motion on this dial's layer
							// has ended; for example, RotNum 9 becomes 10 and wraps to 0.
							if (MyMotion.Layer[CursorNum].StateEndOfMotion == true)
							{
								PadlockParamList[CursorNum].RotNum++;

								if (PadlockParamList[CursorNum].RotNum >= 10)
								{
									PadlockParamList[CursorNum].RotNum = 0;
								}

								// NowState is set back to MainMove before successCheck, so a
								// completed combination can override it with Success.
								NowState = PadlockState.MainMove;

								//陷ｿ髮♂・邵ｺ・ｮ陟懶ｽ､隨ｳ荵晢ｽ｡・枷ｺ邵ｺ・ｧ邵ｺ・ｯ邵ｺ蠕娯・邵ｺ・ypadlockset_senser邵ｺ・ｧ邵ｺ蜷ｶ縲定氛・ｾ蟲ｨ・ｽ譏主求邵ｺ・､邵ｺ蜉ｱ・狗ｸｺﾂ
								successCheck();
							}
						}
						break;

					case PadlockState.RotDown:
						{
							if (MyMotion.Layer[CursorNum].StateEndOfMotion == true)
							{
								PadlockParamList[CursorNum].RotNum--;

								if (PadlockParamList[CursorNum].RotNum < 0)
								{
									PadlockParamList[CursorNum].RotNum = 9;
								}

								NowState = PadlockState.MainMove;

								//陷ｿ髮♂・邵ｺ・ｮ陟懶ｽ､隨ｳ荵晢ｽ｡・枷ｺ邵ｺ・ｧ邵ｺ・ｯ邵ｺ蠕娯・邵ｺ・ypadlockset_senser邵ｺ・ｧ邵ｺ蜷ｶ縲定氛・ｾ蟲ｨ・ｽ譏主求邵ｺ・､邵ｺ蜉ｱ・狗ｸｺﾂ
								successCheck();
							}
						}
						break;


					case PadlockState.Success:
						{
							// successCheck sets KeyWait to 0, so this runs on the next frame.
							if (KeyWait <= 0.0f)
							{
								// UAnimation State邵ｺ・ｸ邵ｺ・ｮ闔牙･・在陷ｷ蜿･蛯ｵ郢晢ｿｽ蠑ｱ竕ｧ驛｢譎・縺醍ｹｧ・ｿ邵ｺ逎ｯ繝ｻ
								MotionFsm motionFsm = _SearchObject.getComponent<MotionFsm>();
								if (motionFsm != null)
								{
									// The open animation is started on the motion FSM with core ID
									// 0, and KeyWait caps the wait for it at three seconds;
									// without a MotionFsm, KeyWait stays at or below zero and
									// SuccessWait ends at once.
									MotCoreID = 0;

                                    //陷ｿ蟷｢譁絶・邵ｺ蛻・・驍ｵ讓・△郢ｧ蟶晢ｼ樣Δ蠕娯ｻ邵ｺ蜉ｱ竕ｧ
                                    var setStateInfo = new via.fsm.SetStateInfo() { Name = "Gimmick_Open", CoreID = MotCoreID, Immediate = false, ForceExecute = true, PassSelect = true };
                                    motionFsm.setCurrentState(setStateInfo);

                                    //驕会ｽｻ隶灘関讒ｭ繝ｻ・慕ｸｺ・ｪ邵ｺ・・罰雋趣ｽｦ陝・ｽｳ邵ｺ蛹ｻ・狗ｸｺ蟶ｷ・・
                                    KeyWait = 3.0f;
								}

								SingletonBehavior<MenuManager>.Instance.endDispInteractOperationCursor();

								NowState = PadlockState.SuccessWait;
							}
						}
						break;

					case PadlockState.SuccessWait:
						{
							//隶ｿ・ｭ驍ｵ繝ｻ・・祭驛・ｽｪ・ｭ陝・ｽｻ邵ｺ・ｨmotion驍ｵ讌懶ｽｲ竏壹・
							if (KeyWait <= 0.0f || checkEndMotion())
							{
								NowState = PadlockState.Close;
							}
						}
						break;

					case PadlockState.NotSuccess:
						{
							//鬨ｾ謔滂ｽｽ蜿｣原ｰ陷ｿ髮矩ｫｪﾂ邵ｺ霈披守ｸｺ・ｰ

							if (KeyWait <= 0.0f)
							{
								dispGuideIcon();

								NowState = PadlockState.MainMove;
							}
						}
						break;


					case PadlockState.Close:
						{
							if (IsOpenUI)
							{
								SingletonBehavior<MenuManager>.Instance.endDispInteractOperationCursor();
								SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
								IsOpenUI = false;
							}

							KeyWait = 0.5f;
							NowState = PadlockState.Exit;
						}
						break;

					case PadlockState.Exit:
						{
							// The camera eases back toward the pose saved in startInteract; it is
							// not snapped there when Exit ends.
							_MainCameraObj.Transform.Position = via.vector.lerp(_BackupCameraPos, _MainCameraObj.Transform.Position, 0.85f);
							_MainCameraObj.Transform.Rotation = via.quaternion.lerp(_BackupCameraRot, _MainCameraObj.Transform.Rotation, 0.85f);


							if (VrManager.IsStereoModeWithInstanceCheck)
							{
								this.vrUpdateCameraPosition(_MainCameraObj.Transform.Position);
								this.vrUpdateCameraRotation(_MainCameraObj.Transform.Rotation);
							}

							if (KeyWait <= 0.0f)
							{
								// InteractClose is called while IsDetailSearch is still true,
								// because it does nothing once the flag is cleared.
								InteractClose();


								IsReturn = true;
								//隶ｿ・ｭ驍ｵ荳岩擂驍ｫ譎ｶ・・っ陋ｻ・｢髮趣ｽ｢・ｽ・ｽ郢晢ｽｻ繝ｻ陋ｻ譏ｴ隨ｳ荵晢ｽ｡・夐勣螟ら遯・ｹｧ蜻磯蕗雋・ｽｰ
								IsDetailSearch = false;
								InteractManager.IsNowInteract = false;
								InteractManager.NowInteractObject = null;
								InteractManager.KeyWait = 1;
							}
						}
						break;

					default:
						break;
				}
			}


			//驕会ｽｻ隶頑亊蜃ｾ
			if (KeyWait > 0.0f)
			{
				// KeyWait is counted down after the state logic, so every state reads the value
				// left by the previous frame.
				KeyWait -= Application.ElapsedSecond;
			}

            //隴∵鴫繝ｻ隨倥・髴趣ｽ｣隴擾ｿｽ・・
            if (DispGetWait > 0.0f)
            {
                DispGetWait -= Application.ElapsedSecond;
            }

            base.lateUpdate();
		}

		/// <summary>Motion驍ｵ迹夲ｼ樣IN陷ｿ蜷ｶ・抄f (trueEND)</summary>
		/// <returns></returns>
		private bool checkEndMotion()
		{
            // Returns false when there is no Motion component or no layer for MotCoreID; otherwise
            // it reports whether that layer's motion has ended.
            var motion = _SearchObject.getComponent<Motion>();
            if (motion != null)
            {
                //0郢晢ｿｽ蠑ｱ竕ｧ鬩幢ｽｪgetLayerApp郢晢ｽ｡郢ｧ・ｽ郢昜ｻ｣・帝具ｽｩ隶馴ｲｫ笘・ｸｲ繝ｻ-1髫ｪ蝓滂ｽ定嵜貅假ｽ我ｸ環螟り叉遶翫・・ｼ蜴・ｼ
                var layer = motion.getLayerApp((int)MotCoreID);
                if (layer != null)
                {
                    return layer.StateEndOfMotion;
                }
            }
			return false;
		}

		/// <summary>
		/// 闔檎､ｺ蒿陷ｷ雋ゑｽｼ譎・･邵ｺ・ｮJoint名
		/// </summary>
		/// <returns></returns>
		private string getCurrentJoint()
		{
			return PadlockParamList[CursorNum].JointName;
		}

		public void mainMove()
		{
			//髫補・・・､陋ｻ・・S陷ｿ髢・ｽ｡邵ｺ・ｧ邵ｺ繝ｻ・堤ｸｺ・ｫ驛｢譎・▲郢ｧ蠕娯・邵ｺ貅假ｽ覓十Pad鬩包ｽｨ陟募ｸ捺ｱ泌女技遶翫・・ｼ謖ｯ・凌ouch_Pad騾・ｽｻ郢ｧ蜑・ｽｮ蝣､・呈ｱｪ・ｺ邵ｺ・､邵ｺ縺励・・・
			if (IsDetailSearch == true)
			{
				if (KeyWait <= 0.0f)
				{

					// Left and right move the selection without wrapping; for example, with five
					// dials, pressing right at index 4 leaves it at 4. Either press sets a 0.3
					// second repeat delay.
					if (getKeyLeft())
					{
						CursorNum--;
						if (CursorNum < 0)
						{
							CursorNum = 0;
						}

						KeyWait = 0.3f;
					}
					else if (getKeyRight())
					{
						CursorNum++;
						if (CursorNum >= AllNum)
						{
							CursorNum = (AllNum - 1);
						}

						KeyWait = 0.3f;
					}

					// KeyWait can be positive here only if left or right was just pressed, so the
					// cursor sound plays once per press, including at an end dial.
					if (KeyWait > 0.0f)
					{
						string seSoundName = "SND_DF_SM_SE_CURSOR";
						if (MyWwiseContainerApp != null)
						{
							MyWwiseContainerApp.trigger(seSoundName);
						}
					}
				}




				if (KeyWait <= 0.0f)
				{
					// Up or down starts motion 50 or 51 on the selected dial's layer and hands
					// over to RotUp or RotDown, which wait for that motion to end. A left or right
					// press in the same frame blocks this through KeyWait.
					if (getKeyUp())
					{
						MyMotion.Layer[CursorNum].changeMotion(0, 50, 0, 0, default(InterpolationMode), default(InterpolationCurve));
						NowState = PadlockState.RotUp;
					}
					else if (getKeyDown())
					{
						MyMotion.Layer[CursorNum].changeMotion(0, 51, 0, 0, default(InterpolationMode), default(InterpolationCurve));
						NowState = PadlockState.RotDown;
					}
				}




				if (KeyWait <= 0.0f)
				{
					//陜ｲ譎・ｿ貅・ｽｽ證ｳ竊鋸dle驍ｵ譁絶畑ｸｲ讙趣ｼ夐勣螟ら豁・
					//鬨ｾ謎ｹ晢ｽｨ・ｪ
					bool isTemp = false;

					// The off button for _UserObject leads to Close, except while the game is
					// paused, when the method returns and the state stays unchanged.
					if (getInteractOffButton(_UserObject))
					{
						isTemp = true;
					}

					//驕ゅ・縺丞麟hougan
					if (isTemp)
					{
						if (SingletonBehavior<GameManager>.Instance.IsPause) return;

						NowState = PadlockState.Close;
						if (VrManager.IsStereoModeWithInstanceCheck)
						{
							SingletonBehavior<MenuManager>.Instance.dispStartVrFade(false, "InteractPadLock");
						}
					}
				}
			}
		}

		private void successCheck()
		{
			bool isTemp = true;

			// Stops at the first dial that differs from SuccessNumber; nothing changes unless all
			// AllNum dials match.
			for (int i = 0; i < AllNum; i++)
			{
				if (PadlockParamList[i].RotNum != SuccessNumber[i])
				{
					isTemp = false;
					break;
				}
			}

			if (isTemp)
			{
				//郢ｧ・ｪ郢晢ｿｽ蠑ｱ笳・髫補・・｡繝ｻ・呈ｱｺ陞｢譎傍
				ReturnSuccess = true;

				//陷会ｽｳ雋・・縲堤ｸｺ・ｯ騾包ｽｲ驍ｵ諞堤・邵ｺ・ｮ隴厄ｽｿ隨・・蟲壹・・ｻ蛟･・隶匁ｺｯ繝ｻ邵ｺ・ｮ邵ｺ・ｧ遶丞現・ｼ闌ｨ・ｽ霎懊・繝ｻ
				KeyWait = 0.0f;

				// KeyWait 0 lets the Success state act on the next frame; the guide and cursor are
				// closed here so the input prompts disappear at once.
				NowState = PadlockState.Success;

				if (VrManager.IsStereoModeWithInstanceCheck)
				{
					SingletonBehavior<MenuManager>.Instance.dispStartVrFade(false, "InteractPadLock");
				}

				if (IsOpenUI)
				{
					SingletonBehavior<MenuManager>.Instance.endDispInteractOperationCursor();
					SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
					IsOpenUI = false;
				}
			}
		}

		protected override void doStart()
		{
			base.doStart();

			// ItemBase is taken from this object or, failing that, from its parent; setInteract
			// uses it to require an item.
			ItemBase = GameObject.getComponent<Item>();

			if (ItemBase == null)
			{
				if (GameObject.Transform.Parent != null)
				{
					GameObject ParentObject = GameObject.Transform.Parent.GameObject;
					ItemBase = ParentObject.getComponent<Item>();
				}
			}

			WwiseInit(WwiseInteractSe);
		}

		/// <summary>陷ｿ髢・ｽｺ・夐具ｽｦ邵ｺ・ｾ邵ｺ蜉ｱ笳・ｸｺ・ｨ邵ｺ蜷ｶ繝ｻ邵ｺ薙・竏ｩ邵ｺ螟懶ｽ製I陋ｻ螢ｹ邯ｩ郢ｧ蜻磯豪隰会ｽｺ隰・捷・ｿｽ</summary>
		protected void InteractClose()
		{
			// Acts only while IsDetailSearch is set, so repeated calls, or a forced termination
			// after Exit, change nothing.
			if (IsDetailSearch)
			{
				//FSM雋趣ｽｦ陝・ｽｳ隰・ｸ・ｽｽ・ｿ隴・ｽｫ羇区ｱ鈴亂繝ｻ蠕後・邵ｺ繝ｻ・・
				IsReturn = true;
				//髫補・・・､陋ｻ・・S陷ｿ髢・ｽ｡郢ｧ蜻禱邵ｺ踏√・陟包ｽｫ繝ｻ・ｽ翫・驍ｵ讎奇ｽ願棔蟷慕クｺ・ｫ邵ｺ貅假ｽ狗ｸｺ・ｰ驍ｵ蠎ｨ・臥ｸｺ・ｿ
				if (_MainCameraObj != null)
				{
					// Control is given back only when _MainCameraObj is set, which startInteract
					// does.
					SingletonBehavior<GameManager>.Instance.setPlayerCameraOperatable(true, PlayerDefine.OperationLayer.Interact);
					SingletonBehavior<GameManager>.Instance.setPlayerMove(true, PlayerDefine.OperationLayer.Interact);
				}
                GameObject player = GameManager.getPlayer();
                PlayerCamera playerCamera = player.getComponent<PlayerCamera>();
                if (playerCamera != null)
                {
                    playerCamera.Enabled = PlayerCameraEnabledBack;
                    player.DrawSelf = true;
                    PlayerUpperVerticalRotate playerUpperVerticalRotate = player.getComponent<PlayerUpperVerticalRotate>();
                    playerUpperVerticalRotate.Enabled = PlayerUpperVerticalEnabledBack;
                }

                //髣難・・牙恭陋ｻ・・ｨ邵ｺ・ｮ隶灘・陷雁ｹ・ｽｿ
                if (LightDetailSearchList.Count > 0)
				{
					foreach (LightDetailSearch light in LightDetailSearchList)
					{
						light.IsInteract = false;
					}
				}

				if (IsOpenUI)
				{
					SingletonBehavior<MenuManager>.Instance.endDispInteractOperationCursor();
					SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
					IsOpenUI = false;
				}


				if (VrManager.IsStereoModeWithInstanceCheck)
				{
					SingletonBehavior<MenuManager>.Instance.dispEndVrFade(false, "InteractPadLock");
					this.vrEndCameraOverride();
				}

			}
		}

		public override void ForcedTermination()
		{
			InteractClose();
			base.ForcedTermination();
		}
	}
}
