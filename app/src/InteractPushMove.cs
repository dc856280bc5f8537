/*
 * Lets the player push an object in one direction with the left stick. setInteract places the user
 * at a set point, aligns the user and camera with the object, locks normal movement and shows key
 * help for sideways pushes. Each lateUpdate then moves the search object and the user by the same
 * offset, plays move and stop sounds on changes, and ends on the hold-off button. InteractClose
 * gives movement back, stops the sound, hides the help and records a height for the downward
 * settle step that runs while idle.
 */
using System;
using via;
using via.gui;
using via.motion;
using via.render;
using via.wwise;

namespace app
{
	public class InteractPushMove : InteractObjectBase
	{
		/// <summary>
		/// Front pushes with stick Y, and Left and Right with stick X; each type accepts only one
		/// sign of the stick.
		/// </summary>
		public enum PushMoveTypeEnum
		{
			Front,
			Left,
			Right,
		}

		/// <summary>髫補・・・､陋ｻ・・・｢譎・＞鬩会ｽｨ陟紋ｼ∝干郢晢ｽｻ郢晢ｽｻ/// </summary>
		public vec3 PositionOffset = new vec3(0.0f, 1.1f, 1.3f);

		/// <summary>陟｢譏ｶ陝ｼ醍園霆崎興貊ゥ蛬穂ｹ昴・縺・ｹ晢ｽｻ繧・ｹ晢ｽｻ繝ｻ/// </summary>
		public float MoveSpeed = 0.4f;

		/// <summary>隰撰ｽｨ陷代・クｲ・ｿ髣会ｽｨ陋ｻ・ｭ郢ｧ螳夲ｽｽ繝ｻ/// </summary>
		public PushMoveTypeEnum PushMoveType = PushMoveTypeEnum.Front;

		/// <summary>
		/// 雋・・隰ｳ蛟･蜃ｾ・梧･守伜・郢ｧ繧托ｽｻ・｣陟・ｽｳ隲､繝ｻ
		/// </summary>
		public GameObjectRef PlayerSetPosObj;
		/// <summary>
		/// 雋・・隰ｳ蛟･蜃ｾ・梧･守伜・郢ｧ繧托ｽｻ・｣陟・ｽｳ隲､繝ｻ
		/// </summary>
		protected GameObject PlayerSetPosObjObj = null;

		/// <summary>
		/// 陝・ｹ・匱隴・ｽｳ郢ｧ蟶ｷ繝ｻWWISE隴假ｽｲ陷カ驛｢譎・ｽｸ・ｲ隰鯉ｽｭ邵ｺ蟶ｷ繝ｻ陟包ｽｦ鬨ｾ鬘費ｼ・
		/// </summary>
		public InteractObjectBase.SePlayParam Wwise_MoveSe;

		/// <summary>
		/// 陝・ｹ・匱隴・ｽｳ郢ｧ蟶ｷ繝ｻWWISE隴假ｽｲ陷カ驛｢譎・ｽｸ・ｲ隰鯉ｽｭ邵ｺ蟶ｷ繝ｻ陟包ｽｦ鬨ｾ鬘費ｼ・
		/// </summary>
		public InteractObjectBase.SePlayParam Wwise_StopSe;

		/// <summary>
		/// 陝・ｹ・匱隴・ｽｳ剄ｧ隰壽刪繝ｻ隰会ｽｲ邵ｺ貅假ｽ繝ｻ
		/// </summary>
		private bool _IsFall;

		/// <summary>
		/// Lowest height for the settle step, recorded from the search object's position in
		/// InteractClose.
		/// </summary>
		private vec3 _FallPos;

		/// <summary>
		/// True between the move sound and the matching stop sound, so each plays once per start or
		/// stop of motion.
		/// </summary>
		private bool _IsPlaySe = false;

		/// <summary>隴蛛ｺ陷肴腸繝ｻ髫謫ｾn陷茨｣ｰ隲帷判繝ｻ繝ｻ郢晢ｽｻ/// </summary>
		private float _StopWait = 0.0f;




		// Start is called before the first frame update
		protected override void doAwake()
		{
			//髫ｪ・ｻ髫ｪ・ｰ髫ｪ・｢陷ｷ蜈逕・・｡・咲・邵ｺ・ｪ驕企スｮ・ｦ髮具ｽｳ邵ｺ・・ｸｺ・ｮ邵ｺ・ｧ陋ｻ・｢陜難ｽｪ隶匁ｺｯ・蜉ｱ遶俄握豕樒ｸｺ・ｧ驍ｵ諞翫・邵ｺ阮吶・
			_InteractCategory = Category.ManualInteract;

			//邵ｺ・ｾ邵ｺ蟶呻ｻ頑Β螳壻ｻ｣・ｼ蜴・ｼ邵ｺ蟷慕ｸｺ・ｮ隰壽じN髣ｴ・匁楜閾ｭ鴒・ｽ檎ｹｧ螳夲ｽｽ繝ｻ
			_InteractType = Type.ManualPushMove;

			// Uses the parent when there is one, else this object. setInteract chooses again at use time.
			_SearchObject = GameObject;
			if (GameObject.Transform.Parent != null)
			{
				_SearchObject = GameObject.Transform.Parent.GameObject;
			}

			base.doAwake();
		}

        protected override void doStart()
        {
			// Both sound parameters are initialised before the base start-up step.
			WwiseInit(Wwise_MoveSe);
			WwiseInit(Wwise_StopSe);

            base.doStart();
        }



        public override void setInteract(via.GameObject userObject)
		{
			if (IsDetailSearch == false)
			{
				//隶灘・・画女・ｰ邵ｺ・ｫ髫補・・ｸｺ蠕個邵ｲ
				_UserObject = userObject;
				_SearchObject = GameObject;
				if (GameObject.Transform.Parent != null)
				{
					_SearchObject = GameObject.Transform.Parent.GameObject;
				}

				// The referenced placement object is resolved once and cached; when the reference
				// yields nothing, the object itself is the placement point.
				if (PlayerSetPosObjObj == null)
				{
					GameManager.getGameObject(PlayerSetPosObj, ref PlayerSetPosObjObj);
				}
				if (PlayerSetPosObjObj == null)
				{
					PlayerSetPosObjObj = GameObject;
				}

                //雋・・隰ｳ蛟･蜃ｾ・梧･守伜・郢ｧ螳夲ｽｽ

                _UserObject.Transform.Position = PlayerSetPosObjObj.Transform.Position;//髦ｮ譎・乳陷ｲ蝣ｺ邏帷ｹｧ蛛ｵ・堤ｹ晢ｽｻ郢ｧ蜻磯蕗雋・ｽｰ郢晢ｽｻ
                // User and camera take the object's rotation, so the stick axes below line up with
                // the object's local axes.
                _UserObject.Transform.Rotation = GameObject.Transform.Rotation;               

                _MainCamera = SingletonBehavior<CameraManager>.Instance.mainCamera;
                _MainCameraObj = _MainCamera.GameObject;
                _MainCameraObj.Transform.Rotation = GameObject.Transform.Rotation;

vec3 pos = _MainCameraObj.Transform.Position;
                // Only the camera height changes: user height plus PositionOffset.y, for example
                // 1.1 above the user with the default offset.
                pos.y = _UserObject.Transform.Position.y + PositionOffset.y;//髦ｪ讓ｵ邨我立螢ｹﾂ竏崎ｩソ・ｸ髫ｱ蜻育函邵ｲ
                _MainCameraObj.Transform.Position = pos;

				//隶ｿ・ｭ驍ｵ蜉ｱ蜃ｾ郢ｧ蟶ｷ・ｽ・ｿ陷ｿ螳壹・鬯匁ｺ倥・
				SingletonBehavior<GameManager>.Instance.setPlayerMove(false, PlayerDefine.OperationLayer.Interact);

				//髫補・・・､陷ｿ髢・ｽ｡郢ｧ蜻磯豪陞溽判・ｭ蜻育ｷ・
				IsDetailSearch = true;
				InteractManager.IsNowInteract = true;
				InteractManager.NowInteractObject = this;

				// The release check in lateUpdate waits until these 0.2 seconds have passed.
				KeyWait = 0.2f;

				//キーヘルプ
				if (PushMoveType == PushMoveTypeEnum.Left)
                {
					KeyHelpPlayable.SettingData SettingData = new KeyHelpPlayable.SettingData(MsgID.KeyHelp_Move_Shelf, KeyHelpPlayable.DispTypeDef.Up);
					SingletonBehavior<MenuManager>.Instance.openDispKeyHelpPlayable(SettingData, 0.0f);

					SingletonBehavior<MenuManager>.Instance.dispInteractPointGuide(GameObject, SettingData.MessageID);
				}
				else if (PushMoveType == PushMoveTypeEnum.Right)
				{
					KeyHelpPlayable.SettingData SettingData = new KeyHelpPlayable.SettingData(MsgID.KeyHelp_Move_Shelf, KeyHelpPlayable.DispTypeDef.Up);
					SingletonBehavior<MenuManager>.Instance.openDispKeyHelpPlayable(SettingData, 0.0f);

					SingletonBehavior<MenuManager>.Instance.dispInteractPointGuide(GameObject, SettingData.MessageID);
				}

				//鬮｢蛹・ｽｹ譎・・陋ｻ螢ｹ・・・､髯懶ｽ､郢ｧ貅戀穴
				successInteract();

				//隴倡距ログ陷ｿ髢・ｽ｡・梧ｳ・雎趣ｽｦ陝・ｽｳ郢ｧ蟶逢ｽｸﾂ
				FsmExecute();
			}
		}

		// Update is called once per frame
		public override void lateUpdate()
		{
			//髫補・・・､陋ｻ・・S陷ｿ髢・ｽ｡・ｧ隴帙・
			if (IsDetailSearch)
			{
				vec3 noticeVec = new vec3(0.0f, 0.0f, 0.0f);
				mat4 mat = new mat4();

				switch (PushMoveType)
				{
					//陝ｴ貅ｯ竏ｫ邵ｲ蜻鯉ｽｭ・ｷ
					case PushMoveTypeEnum.Front:
						{
							noticeVec.x = 0.0f;
							noticeVec.y = 0.0f;
							// Pulling the stick back gives a negative value, which is cut to 0, so
							// Front pushes only one way.
							noticeVec.z = getLStickY();

							if (noticeVec.z < 0.0f)
							{
								noticeVec.z = 0.0f;
							}

							// The local vector is turned by the object's rotation into world
							// space.
							mat = via.matrix.makeRotateQuaternion(GameObject.Transform.Rotation);
							noticeVec = via.vector.transformCoord(noticeVec, mat);
						}
						break;

					//陟・ｽｱ郛冗史郢昴・縺・ｹ昴・繧ｹ邵ｲ蝣ｰ・ｽﾂ陷ｿ髢・ｽｺﾂ
					case PushMoveTypeEnum.Left:
						{
							// The stick X is negated, then negatives are cut: stick X -0.5 gives
							// 0.5 and is kept, while stick X 0.5 gives -0.5 and becomes 0.
							noticeVec.x = -getLStickX();
							noticeVec.y = 0.0f;
							noticeVec.z = 0.0f;

							if (noticeVec.x < 0.0f)
							{
								noticeVec.x = 0.0f;
							}

							mat = via.matrix.makeRotateQuaternion(GameObject.Transform.Rotation);
							noticeVec = via.vector.transformCoord(noticeVec, mat);
						}
						break;

					case PushMoveTypeEnum.Right:
						{
							noticeVec.x = -getLStickX();
							noticeVec.y = 0.0f;
							noticeVec.z = 0.0f;

							// Opposite sign to Left: stick X 0.5 gives -0.5 and is kept, while
							// stick X -0.5 gives 0.5 and becomes 0.
							if (noticeVec.x > 0.0f)
							{
								noticeVec.x = 0.0f;
							}

							mat = via.matrix.makeRotateQuaternion(GameObject.Transform.Rotation);
							noticeVec = via.vector.transformCoord(noticeVec, mat);
						}
						break;

					default:
						break;
				}

				// Scales to distance per frame; for example, full stick 1.0 with MoveSpeed 0.4 at
				// 1/60 second moves about 0.0067 units.
				noticeVec *= MoveSpeed * Application.ElapsedSecond;



				//郢ｧ・ｪ郢昜ｻ｣・樒ｸｲ蜀怜現驛｢譎・蜃・エｦvec3陷ｬ・ｭ驍ｵ・ｯ雋趣ｽｳ驕擾ｿｽ邵ｺ貅假ｽ2隰・豁樒ｸｺ・ｮ驛｢譎・険驍ｵ讎翫・驛｢譎・づ郢ｧ螳夲ｽｽ繝ｻ
				_SearchObject.Transform.Position = _SearchObject.Transform.Position - noticeVec;
				_UserObject.Transform.Position = _UserObject.Transform.Position - noticeVec;

				// The move sound starts on the first moving frame, and the stop sound on the first
				// still frame after it.
				if (noticeVec != vec3.Zero)
				{
					if (_IsPlaySe == false)
					{
						WwisePlaySE(Wwise_MoveSe);
						_IsPlaySe = true;
					}
				}
				else
                {
					if (_IsPlaySe)
					{
						WwisePlaySE(Wwise_StopSe);
						_IsPlaySe = false;
					}
				}

				if (KeyWait <= 0.0f)
				{
					//髫晢ｽｳ驍ｵ・ｺ陟・ｽ｣邵ｺ・ｾ邵ｺ蠕娯旺驍ｵ倶ｹ晢ｽｹ・ｧ鬮ｯ・ｦ邵ｺ迢暦ｽ鼾ault:Interact
					//鬨ｾ謎ｹ晢ｽｨ・ｪ
					bool isTemp = false;

					if (getInteractHoldOffButton(_UserObject))
					{
						isTemp = true;
					}

					//驕ゅ・縺丞麟hougan
					if (isTemp)
					{
						// The 2 second KeyWait set after closing delays the idle branch's
						// InteractClothStop call.
						InteractClose();
						KeyWait = 2.0f;

						IsDetailSearch = false;
						InteractManager.IsNowInteract = false;
						InteractManager.NowInteractObject = null;
						InteractManager.KeyWait = 1;
					}
				}
			}
			else
			{
				//閧ｴ・ｺ驍・△・ｩ荳具ｽｴ螟悟ｾ・

				//髫補・・・､陋ｻ・・ｮE隴夲ｽ｣隶懈・縺醍ｹｧ蛛ｵ・・ｽ縺､・輔・郢ｧ・ｹ邵ｺ・ｸ鬯ｯ・ｯ髯ｦ・ｪ
				if (KeyWait <= 0.0f)
				{
					//隴假ｽｲ陷カ驛｢譎・ｽｸ・ｲ驕ｨ謫ｾn隹堺ｼ夲ｼ・ｭ・｢邵ｺ繝ｻ・､荵昴・邵ｺ蜷ｶ・狗ｸｺ蜉ｱ・・・､鬯ｮ諛具ｿｽ・ｽ郢ｧ繧・・郢晏干ﾂ髦ｪ蜃ｾ
					InteractClothStop();

				}




				// The settle step lowers the object by 2 units per second and clears _IsFall once
				// it reaches the height stored by InteractClose.
				if (_IsFall == true)
				{
					vec3 localPos = _SearchObject.Transform.Position;
					localPos.y -= 2.0f * Application.ElapsedSecond;

					if (localPos.y <= _FallPos.y)
					{
						localPos.y = _FallPos.y;
						_IsFall = false;
					}
					_SearchObject.Transform.Position = localPos;
				}
			}

			//驕会ｽｻ隶灘関讒ｭ繝ｻ・慕ｹｧ・ｿ
			if (KeyWait > 0.0f)
			{
				KeyWait -= Application.ElapsedSecond;
			}

			//遶企Δ蠕娯ｻ邵ｺ蜉ｱ竕ｧ驕会ｽｻ隶灘関讒ｭ繝ｻ・慕ｹｧ・ｿ
			if (_StopWait > 0.0f)
			{
				_StopWait -= Application.ElapsedSecond;
			}

			base.lateUpdate();
		}


		/// <summary>隴帙・・｡・・竊題妙迢暦ｽ邵ｺ・ｾ邵ｺ蜉ｱ笳・ｸｺ・ｨ邵ｺ蜷ｶ繝ｻ邵ｺ薙・竏ｩ邵ｺ螟懶ｽ狗ｹｧ蜻磯豪邵ｲ髦ｮ蜻鬼倦驍ｵ荳岩ｩ･陞ｳ譴ｯ縺｡邵ｺ蜿･・ｼ隴帙・・｡・・竊題蛹ｺ竏ｫ諢・ｸｺ・ｾ邵ｺ跳ｯ繝ｻ/// </summary>
		protected void InteractClothStop()
		{

		}

		/// <summary>陷ｿ髢・ｽｺ・夐具ｽｦ邵ｺ・ｾ邵ｺ蜉ｱ笳・ｸｺ・ｨ邵ｺ蜷ｶ繝ｻ邵ｺ薙・竏ｩ邵ｺ螟懶ｽ製I陋ｻ螢ｹ邯ｩ郢ｧ蜻磯豪隰会ｽｺ隰・捷・ｿｽ</summary>
		protected void InteractClose()
		{
			// Does nothing unless the push is active, so a forced termination afterwards has no
			// effect.
			if (IsDetailSearch)
			{
				//隶ｿ・ｭ驍ｵ蜉ｱ蜃ｾ郢ｧ蟶晉･・握蜉ｱ繝ｻ邵ｺ蜉ｱ竕ｧ鬯会ｿｽ隶懈ｻゑｽｽ・ｮ陟輔・繝ｻ
				SingletonBehavior<GameManager>.Instance.setPlayerMove(true, PlayerDefine.OperationLayer.Interact);

				_IsFall = true;
				// The settle step starts from the object's current position.
				_FallPos = _SearchObject.Transform.Position;

				if (_IsPlaySe)
				{
					WwisePlaySE(Wwise_StopSe);
					_IsPlaySe = false;
				}

				SingletonBehavior<MenuManager>.Instance.fadeOutKeyHelpPlayable();
				SingletonBehavior<MenuManager>.Instance.endDispInteractPointGuide();
			}
		}

		public override void ForcedTermination()
		{
			InteractClose();
			base.ForcedTermination();
		}

	}
}
