/*
 * Drives inverse kinematics for both hands and both feet of a character after animation has run
 * each frame. Awake finds the hip and toe joints, makes sure a FootLock component exists and
 * builds four IK chains; start looks up the animated offset joints. Each lateUpdate solves the
 * hands first, then the feet. Hand targets come from the offset joints or from the current
 * effector pose, and sphere casts can push them off walls. Foot targets come from the toe
 * positions, adjusted for toe tilt, ground casts, body lean and a hip pull on slopes, with push
 * offsets kept in root-local space and eased over time.
 */
using via;
using via.attribute;
using via.motion;
using via.render;
using app.Collision;

namespace app
{
	[via.attribute.UpdateOrder(-110)]
	public class Humanoid : DoomsBehavior
	{
		//====================================================================
		// IKを作る
        public bool IsMultiBone = false;

        //====================================================================
        // ハンドIK
        public bool IsIKBlendHand = false;
        /// <summary>
        /// Source of the animated local pose of the offset joints; it is looked up in doAwake and
        /// must exist before doStart and lateUpdate run.
        /// </summary>
        private Motion Motion;
        /// <summary>
        /// Moved directly by updateLeaning and by the slope hip pull in calcFootIK.
        /// </summary>
        private Joint Hip;
        private FootLock _FootLock;

        //====================================================================
        // フットIK
        public bool IsIKBlendFoot = true;
        
		/// <summary>
		/// Side indices shared by every per-side array in this class: index 0 is right and index 1
		/// is left.
		/// </summary>
		private const int RL_R = 0;
		private const int RL_L = 1;
		private const int RL_NUM = 2;

		//====================================================================
		// IKHand
		private IKBase[] _IKHand = new IKBase[RL_NUM];
		
		//====================================================================
		// IKFoot
		private IKBase[] _IKFoot = new IKBase[RL_NUM];

		/// <summary>
		/// The private Dir values and the public Up values are passed to IK2Bone.setupIK only once,
		/// in createIK. Editing Up after awake has no effect on the chains already built.
		/// </summary>
		private AxisDirection HandRAxisDir = AxisDirection.NegativeX;
		[DynamicBrowsable("IsAdvanced", true)]
		public AxisDirection HandRAxisUp = AxisDirection.NegativeZ;
		private AxisDirection HandLAxisDir = AxisDirection.PositiveX;
		[DynamicBrowsable("IsAdvanced", true)]
		public AxisDirection HandLAxisUp = AxisDirection.NegativeZ;

		private AxisDirection FootRAxisDir = AxisDirection.NegativeY;
		private AxisDirection FootRAxisUp = AxisDirection.PositiveZ;
		private AxisDirection FootLAxisDir = AxisDirection.NegativeY;
		private AxisDirection FootLAxisUp = AxisDirection.PositiveZ;

		#region  Property
		public IKBase IKHandR { get { return _IKHand[RL_R]; } }
		public IKBase IKHandL { get { return _IKHand[RL_L]; } }
		public IKBase IKFootR { get { return _IKFoot[RL_R]; } }
        public IKBase IKFootL { get { return _IKFoot[RL_L]; } }
		#endregion

		/// <summary>
		/// World-space hand targets, refilled each frame either from the offset joints or from the
		/// effector pose.
		/// </summary>
		private vec3[] WorldHandPos = new vec3[RL_NUM] { vec3.Zero, vec3.Zero };
		private vec3[] WorldFootPos = new vec3[RL_NUM] { vec3.Zero, vec3.Zero };
		private Quaternion[] WorldHandRot = new Quaternion[RL_NUM] { Quaternion.Identity, Quaternion.Identity };
		private Quaternion[] WorldFootRot = new Quaternion[RL_NUM] { Quaternion.Identity, Quaternion.Identity };

		/// <summary>
		/// These stay -1 until initIKBlend runs, and a negative value means the joint was not
		/// found. Hand and toe blending both test for this.
		/// </summary>
		private int[] HandIndex = new int[RL_NUM] { -1, -1 };
		private int[] ToeIndex = new int[RL_NUM] { -1, -1 };
		private int HandParentIndex = -1;
		private int ToeParentIndex = -1;

		//====================================================================
		// 地面処理を実行するかどうか
		public bool IsFootAdjust = true;
		/// <summary>
		/// Toe joints looked up by hash in doAwake; an entry is null when the rig lacks that joint.
		/// </summary>
		private Joint[] Toe = new Joint[RL_NUM] { null, null };
		
		/// <summary>
		/// Hand push offset in root-local space, so it stays attached to the body as the character
		/// moves or turns. Each frame it moves toward its goal by speed*dt; at speed 20 and dt 1/60
		/// a goal of 0.06 gives 0.02 after the first frame.
		/// </summary>
		private vec3[] HandPushSave = new vec3[RL_NUM] { vec3.Zero, vec3.Zero };
		/// <summary>
		/// Cached squared push length, used to decide when a decaying push is small enough to drop.
		/// </summary>
		private float[] HandPushSaveSq = new float[RL_NUM];
		private float HandPushSpeed = 20.0f;

		/// <summary>
		/// Sphere radius for the hand wall cast; the cast end is pulled back by this radius.
		/// </summary>
		public float HandCastRadius = 0.03f;

		//====================================================================
		// 高度な設定
		public bool IsAdvanced = false;
		public bool IsHandAdjust = false;

		/// <summary>
		/// Serialized in radians; the degree property below is its editor view. It is also
		/// subtracted from ToeAngle when the toe tilt is computed.
		/// </summary>
		[DataMember]
		[Browsable(false)]
		private float SlopeAngleMin = via.math.deg2rad(5.0f);

		[IgnoreDataMember]
		public float SlopeAngleMinDegree
		{
			get { return via.math.rad2deg(SlopeAngleMin); }
			set { SlopeAngleMin = via.math.deg2rad(value); }
		}

		[IgnoreDataMember]
		[Browsable(false)]
		private float ToeAngleMin = via.math.deg2rad(5.0f);

		[IgnoreDataMember]
		public float ToeAngleMinDegree
		{
			get { return via.math.rad2deg(ToeAngleMin); }
			set { ToeAngleMin = via.math.deg2rad(value); }
		}

		[IgnoreDataMember]
		public HandAdjustModeType HandAdjustMode = HandAdjustModeType.AdjustFromRoot;

		/// <summary>
		/// Scales the toe tilt angle. For example 0 disables the tilt and 1 applies it fully.
		/// </summary>
		[NumberEdit("F", minValue: 0, maxValue: 1)]
		[IgnoreDataMember]
		public float ToeRotateDamp = 0.8f;

		/// <summary>
		/// A negative value sets the slope reach limit to the current root-to-effector distance.
		/// Otherwise the limit is this fraction of TotalLength; for example 0.9 × 0.98 gives 0.882.
		/// </summary>
		[NumberEdit("F", minValue: -1, maxValue: 1)]
		[IgnoreDataMember]
		public float FootLimitRatio = 0.98f;

		public bool IsSlopeAdjust = false;
		/// <summary>
		/// ToeAngle and GroundAngle are inputs that this class reads but never writes. IsOnSlope is
		/// recomputed at the start of each foot update.
		/// </summary>
		[ReadOnly(true)]
		public float ToeAngle = 0.0f;
		[ReadOnly(true)]
		public float GroundAngle = 0.0f;
		[ReadOnly(true)]
		public bool IsOnSlope = false;

		/// <summary>
		/// Subtracted from FootCastRadius when the foot cast end and the hit point are placed, so a
		/// larger value lifts the toe off the surface.
		/// </summary>
		public float ToeHeight = 0.0f;

		/// <summary>
		/// Hip offset eased toward the larger of the two leg pulls and added to the hip position
		/// while on a slope.
		/// </summary>
		vec3 HipPull = vec3.Zero;

		/// <summary>
		/// ToeOffsetPos holds the root-local toe positions. Pull is the leg overshoot, FootPos and
		/// FootRot are the foot IK targets, and ToePos and ToeRot are the world toe pose.
		/// </summary>
		vec3[] ToeOffsetPos = new vec3[RL_NUM];
		vec3[] Pull = new vec3[RL_NUM] { vec3.Zero, vec3.Zero };
		vec3[] FootPos = new vec3[RL_NUM] { vec3.Zero, vec3.Zero };
		Quaternion[] FootRot = new Quaternion[RL_NUM] { Quaternion.Identity, Quaternion.Identity };

		vec3[] ToePos = new vec3[RL_NUM] { vec3.Zero, vec3.Zero };
		Quaternion[] ToeRot = new Quaternion[RL_NUM] { Quaternion.Identity, Quaternion.Identity };

		/// <summary>
		/// One hit result shared by every cast; each cast overwrites it, so it is read right after
		/// its own cast.
		/// </summary>
		CollisionSystem.HitResult Result = new CollisionSystem.HitResult();

		#region  滑り禁止座標の傾き
		[ReadOnly(true)]
		public mat4 RootMat = mat4.Identity;
		/// <summary>
		/// GroundMat is an input ground frame; CurrentGroundMat is its smoothed copy, used to place
		/// the toes while on a slope.
		/// </summary>
		[ReadOnly(true)]
		public mat4 GroundMat = mat4.Identity;
		private mat4 CurrentGroundMat = mat4.Identity;
		#endregion
		#region  滑り禁止座標の高さ
		/// <summary>
		/// Foot push offset in root-local space, eased at FootPushSpeed. At 10 and dt 1/60 it
		/// closes about a sixth of the gap per frame, and unlike the hand push it is never snapped
		/// to zero.
		/// </summary>
		private vec3[] FootPushSave = new vec3[RL_NUM] { vec3.Zero, vec3.Zero };
		private float[] FootPushSaveSq = new float[RL_NUM];
		private float FootPushSpeed = 10.0f;
		public float FootCastRadius = 0.03f;
		#endregion

		#region  体の傾き
		[Description("体の傾き処理をするかどうか")]
		public bool IsLeaning = false;

		[Description("体の傾きのMax [deg]")]
		public float LeanDegreeMax = 0.0f;

		public float DebugLeanDegree = 0.0f;

		/// <summary>
		/// Ramps toward LeanDegreeMax or toward 0 and only gates the lean; the applied angle is
		/// MoveDegree.
		/// </summary>
		[ReadOnly(true)]
		public float LeanCurrentMax = 0.0f;

		[ReadOnly(true)]
		public float MoveDegree = 0.0f;

		[Description("進行角度をどれくらい体の傾きに反映するか")]
		public float LeanRatio = 0.5f;

		[Description("傾かせる速度 [deg/sec]")]
		public float LeanFollowSpeed = 5.0f;

		[Description("傾きがMaxの時の腰を下げる量")]
		public float LeanHipDrop = 0.05f;
		#endregion

		//====================================================================
		// デバッグ
		public bool IsDebugDraw = false;

		/// <summary>
		/// The IK chains are created here so that they exist before doStart and the first
		/// lateUpdate use them.
		/// </summary>
		protected override void doAwake()
		{
			Motion = GameObject.getComponent<Motion>();
			Hip = GameObject.Transform.getJointByHash(HumanJoint.Hash.Hip);
			Toe[RL_R] = GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Toe);
			Toe[RL_L] = GameObject.Transform.getJointByHash(HumanJoint.Hash.L_Toe);

			_FootLock = GameObject.getComponent<FootLock>();
			if (_FootLock == null)
			{
				_FootLock = GameObject.createComponent<FootLock>();
			}

			createIK();
		}

		/// <summary>
		/// Offset joint indices need Motion, which doAwake has already fetched.
		/// </summary>
		protected override void doStart()
		{
			initIKBlend();
		}

		/// <summary>
		/// The hands are solved first. Hip changes made by the foot pass (lean and slope pull)
		/// happen after the hand chains have been solved this frame.
		/// </summary>
		public override void lateUpdate()
		{
			updateHandIK();
			updateFootIK();
		}

		/// <summary>
		/// Returns the local pose of a foot offset joint as a matrix. ToeIndex[i] must be valid,
		/// which means doStart has run and the joint was found.
		/// </summary>
		public mat4 getFootOffset(int i)
		{
			vec3 pos = Motion.getLocalPosition(ToeIndex[i]);
			Quaternion rot = Motion.getLocalRotation(ToeIndex[i]);
			return MathEx.makeMatrixTRS(pos, rot, vec3.One);
		}

		/// <summary>
		/// Multi-bone chains are set up by joint name, while two-bone chains use joint hashes plus
		/// axis directions. Hands get IsLerpLength true and feet get false; the child names given
		/// here are the ones LimbConstraint searches for.
		/// </summary>
		private void createIK()
		{
			if (IsMultiBone)
			{
				IKMultiBone handR = null;
				IKMultiBone handL = null;
				IKMultiBone.setupIK(out handR, "IKHandR", GameObject, "R_UpperArm", "R_Hand", IKBase.EffectorRotation.UseTargetRotation);
				IKMultiBone.setupIK(out handL, "IKHandL", GameObject, "L_UpperArm", "L_Hand", IKBase.EffectorRotation.UseTargetRotation);
				_IKHand[RL_R] = handR;
				_IKHand[RL_L] = handL;

				IKMultiBone footR = null;
				IKMultiBone footL = null;
				IKMultiBone.setupIK(out footR, "IKFootR", GameObject, "R_Thigh", "R_Foot", IKBase.EffectorRotation.UseTargetRotation);
				IKMultiBone.setupIK(out footL, "IKFootL", GameObject, "L_Thigh", "L_Foot", IKBase.EffectorRotation.UseTargetRotation);
				_IKFoot[RL_R] = footR;
				_IKFoot[RL_L] = footL;
				return;
			}

			IK2Bone ikHandR = null;
			IK2Bone ikHandL = null;
			IK2Bone.setupIK(out ikHandR, "IKHandR", GameObject, HumanJoint.Hash.R_UpperArm, HumanJoint.Hash.R_Forearm, HumanJoint.Hash.R_Hand, HandRAxisDir, HandRAxisUp, IKBase.EffectorRotation.UseTargetRotation);
			IK2Bone.setupIK(out ikHandL, "IKHandL", GameObject, HumanJoint.Hash.L_UpperArm, HumanJoint.Hash.L_Forearm, HumanJoint.Hash.L_Hand, HandLAxisDir, HandLAxisUp, IKBase.EffectorRotation.UseTargetRotation);
			ikHandR.IsLerpLength = true;
			ikHandL.IsLerpLength = true;
			_IKHand[RL_R] = ikHandR;
			_IKHand[RL_L] = ikHandL;

			IK2Bone ikFootR = null;
			IK2Bone ikFootL = null;
			IK2Bone.setupIK(out ikFootR, "IKFootR", GameObject, HumanJoint.Hash.R_Thigh, HumanJoint.Hash.R_Shin, HumanJoint.Hash.R_Foot, FootRAxisDir, FootRAxisUp, IKBase.EffectorRotation.UseTargetRotation);
			IK2Bone.setupIK(out ikFootL, "IKFootL", GameObject, HumanJoint.Hash.L_Thigh, HumanJoint.Hash.L_Shin, HumanJoint.Hash.L_Foot, FootLAxisDir, FootLAxisUp, IKBase.EffectorRotation.UseTargetRotation);
			ikFootR.IsLerpLength = false;
			ikFootL.IsLerpLength = false;
			_IKFoot[RL_R] = ikFootR;
			_IKFoot[RL_L] = ikFootL;
		}

		/// <summary>
		/// The hand and toe parent indices are taken from the right-side joint only, so the left
		/// offset joint is treated as sharing the same parent.
		/// </summary>
		private void initIKBlend()
		{
			uint handRHash = via.str.makeHash("R_Hand_Offset");
			uint handLHash = via.str.makeHash("L_Hand_Offset");
			HandIndex[RL_R] = Motion.getJointIndexByNameHash(handRHash);
			HandIndex[RL_L] = Motion.getJointIndexByNameHash(handLHash);
			HandParentIndex = Motion.getParentJointIndexByNameHash(handRHash);

			uint footRHash = via.str.makeHash("R_Foot_Offset");
			uint footLHash = via.str.makeHash("L_Foot_Offset");
			ToeIndex[RL_R] = Motion.getJointIndexByNameHash(footRHash);
			ToeIndex[RL_L] = Motion.getJointIndexByNameHash(footLHash);
			ToeParentIndex = Motion.getParentJointIndexByNameHash(footRHash);
		}

		private void updateHandIK()
		{
			// With both flags off, this returns before the decay branch, so any remaining hand
			// push is left as it was instead of fading.
			if (!IsIKBlendHand && !IsHandAdjust) return;

			bool isBlendValid = true;
			bool isPushRemain = false;

			if (IsIKBlendHand)
			{
				mat4 parentMat;
				Quaternion parentRot;
				// A negative parent index means no parent was found, so the object's own world
				// transform serves as the parent space.
				if (HandParentIndex < 0)
				{
					parentMat = GameObject.Transform.WorldMatrix;
					parentRot = GameObject.Transform.Rotation;
				}
				else
				{
					Joint parent = GameObject.Transform.Joints[HandParentIndex];
					parentMat = parent.WorldMatrix;
					parentRot = parent.Rotation;
				}

				for (int i = 0; i < RL_NUM; i++)
				{
					// A missing or zero offset on either side marks the whole blend invalid. Both
					// hands then fall back below, even if the right side was already filled.
					if (HandIndex[i] < 0)
					{
						isBlendValid = false;
						break;
					}
					vec3 localPos = Motion.getLocalPosition(HandIndex[i]);
					Quaternion localRot = Motion.getLocalRotation(HandIndex[i]);
					vec3 worldPos = MathEx.multiply(parentMat, localPos);
					Quaternion worldRot = localRot * parentRot;
					if (localPos == vec3.Zero)
					{
						isBlendValid = false;
						break;
					}
					WorldHandPos[i] = worldPos;
					WorldHandRot[i] = worldRot;
				}
			}
			// The fallback targets the effector's current pose, so the IK holds the hand where the
			// animation put it and only the push can move it.
			if (!IsIKBlendHand || !isBlendValid)
			{
				for (int i = 0; i < RL_NUM; i++)
				{
					WorldHandPos[i] = _IKHand[i].JointEffector.Position;
					WorldHandRot[i] = _IKHand[i].JointEffector.Rotation;
				}
			}

			if (IsHandAdjust)
			{
				vec3 castStart = vec3.Zero;
				for (int i = 0; i < RL_NUM; i++)
				{
					IKBase ik = _IKHand[i];
					switch (HandAdjustMode)
					{
						// Root mode casts level from the body centre at hand height. Elbow mode
						// casts from the middle joint along the forearm.
						case HandAdjustModeType.AdjustFromRoot:
							castStart = GameObject.Transform.Position;
							castStart.y = WorldHandPos[i].y;
							break;
						case HandAdjustModeType.AdjustFromElbow:
							castStart = ik.JointMiddle.Position;
							break;
					}

					vec3 castDir = MathEx.normalize(WorldHandPos[i] - castStart);
					// Stopping the cast one radius short leaves the sphere surface ending at the
					// hand.
					vec3 castEnd = WorldHandPos[i] - castDir * HandCastRadius;
					bool isHit = false;
					if (SingletonBehavior<CollisionSystem>.Instance.castSphere(HandCastRadius, castStart, castEnd, ref Result, CollisionSystem.Filter.EffectCheckDefault, false))
					{
						switch (HandAdjustMode)
						{
							case HandAdjustModeType.AdjustFromRoot:
								// Root mode accepts only wall hits. Elbow mode accepts a hit when
								// the dot of cast direction and normal is below 0.5, i.e. more
								// than 60° apart; a head-on wall gives -1.
								if (Result.Plane == CollisionSystem.HitResult.PlaneType.Wall) isHit = true;
								break;
							case HandAdjustModeType.AdjustFromElbow:
								if (via.vector.dot(castDir, Result.Normal) < 0.5f) isHit = true;
								break;
						}
					}

					if (isHit)
					{
						vec3 hitPos = Result.Position;
						// multiplyNormal with the inverse root matrix turns the world offset into
						// a root-local direction offset, without translation.
						vec3 push = MathEx.multiplyNormal(MathEx.inverse(GameObject.Transform.WorldMatrix), hitPos - WorldHandPos[i]);
						HandPushSave[i] += (push - HandPushSave[i]) * HandPushSpeed * via.Application.ElapsedSecond;
					}
					else
					{
						HandPushSave[i] += (vec3.Zero - HandPushSave[i]) * HandPushSpeed * via.Application.ElapsedSecond;
					}
				}
			}
			else
			{
				// With adjustment off the push decays, and it is snapped to zero once its squared
				// length reaches 0.0001, i.e. a length of 0.01. isPushRemain keeps the solve
				// running until then.
				for (int i = 0; i < RL_NUM; i++)
				{
					HandPushSave[i] += (vec3.Zero - HandPushSave[i]) * HandPushSpeed * via.Application.ElapsedSecond;
					HandPushSaveSq[i] = MathEx.lengthSq(HandPushSave[i]);
					if (HandPushSaveSq[i] <= 0.0001f)
					{
						HandPushSave[i] = vec3.Zero;
					}
					else
					{
						isPushRemain = true;
					}
				}
			}

			if (isBlendValid || IsHandAdjust || isPushRemain)
			{
				for (int i = 0; i < RL_NUM; i++)
				{
					HandPushSaveSq[i] = MathEx.lengthSq(HandPushSave[i]);
					// Without a valid blend, a side whose push has already faded is skipped, so
					// its chain is not solved.
					if (!isBlendValid && HandPushSaveSq[i] <= 0.0001f) continue;

					vec3 targetPos = WorldHandPos[i];
					if (HandPushSave[i] != vec3.Zero)
					{
						// The root-local push is turned back into world space with the current
						// root matrix before it is added.
						targetPos += MathEx.multiplyNormal(GameObject.Transform.WorldMatrix, HandPushSave[i]);
					}
					_IKHand[i].Target.Position = targetPos;
					_IKHand[i].Target.Rotation = WorldHandRot[i];
					_IKHand[i].EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
					_IKHand[i].Transition = 1.0f;
					_IKHand[i].calc();
				}
			}
		}

		private void updateFootIK()
		{
			// Lean is tested by LeanCurrentMax as well as IsLeaning, so a lean still decaying
			// after IsLeaning is cleared keeps being processed.
			if (!IsIKBlendFoot && !IsSlopeAdjust && !IsFootAdjust && !IsLeaning && LeanCurrentMax <= 0.01f) return;

			IsOnSlope = false;
			// The slope mode needs both the flag and a ground angle of at least SlopeAngleMin,
			// which defaults to 5°.
			if (IsSlopeAdjust && via.math.fabsf(GroundAngle) >= SlopeAngleMin)
			{
				IsOnSlope = true;
			}

			if (IsOnSlope)
			{
				// Blends the orientation with last frame's value at 0.8, then copies GroundMat's
				// translation exactly so only the rotation lags.
				CurrentGroundMat = MathEx.lerp(GroundMat, CurrentGroundMat, 0.8f);
				MathEx.setPosition(ref CurrentGroundMat, MathEx.getPosition(GroundMat));
			}
			else
			{
				// Off a slope it resets to the root matrix, so smoothing starts from the root when
				// the character next enters a slope.
				CurrentGroundMat = GameObject.Transform.WorldMatrix;
			}

			// The order matters. Lean moves the hip before adjustToe reads the knee joint for its
			// cast, and calcFootIK needs the final ToePos values.
			calcToeOffset();
			updateLeaning();
			adjustToe();
			calcFootIK();
		}

		private void calcToeOffset()
		{
			// Animated foot offsets are used unless both are exactly zero. Otherwise the real toe
			// joints are converted into root-local space.
			if (IsIKBlendFoot && ToeIndex[RL_R] >= 0 && ToeIndex[RL_L] >= 0)
			{
				ToeOffsetPos[RL_R] = Motion.getLocalPosition(ToeIndex[RL_R]);
				ToeOffsetPos[RL_L] = Motion.getLocalPosition(ToeIndex[RL_L]);
				if (ToeOffsetPos[RL_R] != vec3.Zero || ToeOffsetPos[RL_L] != vec3.Zero) return;
			}

			mat4 invRootMat = MathEx.inverse(GameObject.Transform.WorldMatrix);
			for (int i = 0; i < RL_NUM; i++)
			{
				if (Toe[i] != null)
				{
					ToeOffsetPos[i] = MathEx.multiply(invRootMat, Toe[i].Position);
				}
			}
		}

		private void adjustToe()
		{
			if (_IKFoot[RL_R] == null || _IKFoot[RL_L] == null) return;

			for (int i = 0; i < RL_NUM; i++)
			{
				bool isHit = false;
				vec3 push = vec3.Zero;
				IKBase ik = _IKFoot[i];

				// Small angles leave the toe unchanged. Otherwise the angle is pulled toward zero
				// by SlopeAngleMin and damped; for example 15° gives (15-5)×0.8 = 8° about the
				// root X axis.
				if (via.math.fabsf(ToeAngle) >= ToeAngleMin)
				{
					float angle = 0.0f;
					if (ToeAngle > 0.0f)
					{
						angle = ToeAngle - SlopeAngleMin;
					}
					else
					{
						angle = ToeAngle + SlopeAngleMin;
					}
					angle *= ToeRotateDamp;
					Quaternion toeRot = via.quaternion.makeRotationAxis(GameObject.Transform.AxisX, angle);
					ToeRot[i] = Toe[i].Rotation * toeRot;
				}
				else
				{
					ToeRot[i] = Toe[i].Rotation;
				}

				mat4 baseMat = GameObject.Transform.WorldMatrix;
				// On a slope the root-local toe offset is placed in the smoothed ground frame,
				// with the root's local scale applied first.
				if (IsOnSlope)
				{
					baseMat = CurrentGroundMat;
					baseMat = via.matrix.makeScale(GameObject.Transform.LocalScale) * baseMat;
				}
				ToePos[i] = MathEx.multiply(baseMat, ToeOffsetPos[i]);

				if (IsFootAdjust)
				{
					// The cast runs along the knee-to-toe line. It starts halfway down the shin
					// and ends FootCastRadius minus ToeHeight above the toe; with 0.03 and 0 the
					// sphere's lower edge reaches the toe.
					vec3 legVec = ToePos[i] - ik.JointMiddle.Position;
					vec3 legDir = MathEx.normalize(legVec);
					vec3 castStart = ToePos[i] - legVec * 0.5f;
					vec3 castEnd = ToePos[i] - legDir * (FootCastRadius - ToeHeight);
					// The cast is skipped unless the leg points within 60° of straight down, that
					// is a dot below -0.5.
					float dot = via.vector.dot(legDir, GameObject.Transform.AxisY);
					if (dot < -0.5f && SingletonBehavior<CollisionSystem>.Instance.castSphere(FootCastRadius, castStart, castEnd, ref Result, CollisionSystem.Filter.EffectCheckDefault, false))
					{
						switch (Result.Plane)
						{
							case CollisionSystem.HitResult.PlaneType.Ground:
							case CollisionSystem.HitResult.PlaneType.Slope:
								isHit = true;
								break;
						}
						if (isHit)
						{
							// Moves the hit point back along the leg by the same
							// radius-minus-height amount used for the cast end.
							vec3 hitPos = Result.Position + legDir * (FootCastRadius - ToeHeight);
							push = MathEx.multiplyNormal(MathEx.inverse(GameObject.Transform.WorldMatrix), hitPos - ToePos[i]);
						}
					}
				}

				if (isHit)
				{
					FootPushSave[i] += (push - FootPushSave[i]) * FootPushSpeed * via.Application.ElapsedSecond;
				}
				else
				{
					FootPushSave[i] += (vec3.Zero - FootPushSave[i]) * FootPushSpeed * via.Application.ElapsedSecond;
				}

				if (FootPushSave[i] != vec3.Zero)
				{
					ToePos[i] += MathEx.multiplyNormal(GameObject.Transform.WorldMatrix, FootPushSave[i]);
				}
			}
		}

		/// <summary>
		/// The foot target is found by removing the toe's local transform from the desired toe
		/// world matrix, so the foot lands where the toe needs it to be.
		/// </summary>
		private void calcFootIK()
		{
			if (_IKFoot[RL_R] == null || _IKFoot[RL_L] == null) return;

			for (int i = 0; i < RL_NUM; i++)
			{
				IKBase ik = _IKFoot[i];
				mat4 toeLocalMat = MathEx.makeMatrixTRS(Toe[i].LocalPosition, Toe[i].LocalRotation, Toe[i].LocalScale);
				mat4 toeWorldMat = MathEx.makeMatrixTRS(ToePos[i], ToeRot[i], GameObject.Transform.LocalScale);
				mat4 footMat = MathEx.inverse(toeLocalMat) * toeWorldMat;
				FootPos[i] = MathEx.getPosition(footMat);
				FootRot[i] = MathEx.getRotation(footMat);

				// Pull is the overshoot past the reach limit along root-to-foot. For example, a
				// length of 0.95 with a limit of 0.882 gives 0.068 toward the foot.
				if (IsOnSlope)
				{
					vec3 rootPos = ik.JointRoot.Position;
					vec3 effectorPos = ik.JointEffector.Position;
					float limit = 0.0f;
					if (FootLimitRatio < 0.0f)
					{
						limit = MathEx.length(rootPos - effectorPos);
					}
					else
					{
						limit = ik.TotalLength * FootLimitRatio;
					}
					vec3 toFoot = FootPos[i] - rootPos;
					float length = MathEx.length(toFoot);
					if (length >= limit)
					{
						Pull[i] = toFoot * (1.0f / length) * (length - limit);
					}
					else
					{
						Pull[i] = vec3.Zero;
					}
				}
			}

			if (IsOnSlope)
			{
				// The hip follows whichever leg overshoots more, eased at 10 per second.
				vec3 pull = Pull[RL_R];
				if (MathEx.lengthSq(Pull[RL_L]) > MathEx.lengthSq(Pull[RL_R]))
				{
					pull = Pull[RL_L];
				}
				HipPull += (pull - HipPull) * 10.0f * via.Application.ElapsedSecond;
				if (Hip != null)
				{
					Hip.Position += HipPull;
				}
			}

			for (int i = 0; i < RL_NUM; i++)
			{
				IKBase ik = _IKFoot[i];
				ik.Target.Position = FootPos[i];
				ik.Target.Rotation = FootRot[i];

				// The root position is read again after the hip move, and any remaining overshoot
				// is clamped so the target stays within the reach limit.
				if (IsOnSlope)
				{
					vec3 rootPos = ik.JointRoot.Position;
					vec3 effectorPos = ik.JointEffector.Position;
					float limit = 0.0f;
					if (FootLimitRatio < 0.0f)
					{
						limit = MathEx.length(rootPos - effectorPos);
					}
					else
					{
						limit = ik.TotalLength * FootLimitRatio;
					}
					vec3 toFoot = FootPos[i] - rootPos;
					if (MathEx.lengthSq(toFoot) >= limit * limit)
					{
						ik.Target.Position = rootPos + MathEx.normalize(toFoot) * limit;
					}
				}

				ik.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
				ik.Transition = 1.0f;
				ik.calc();
			}
		}

		/// <summary>
		/// Stops the lean ramp at once; MoveDegree keeps its value.
		/// </summary>
		public void clearLeaning()
		{
			LeanCurrentMax = 0.0f;
		}

		private void updateLeaning()
		{
			float deltaTime = via.Application.ElapsedSecond;
			if (IsLeaning)
			{
				// The ramp rate scales with LeanDegreeMax/0.5. With a maximum of 10 the factor is
				// 20 per second, closing a third of the gap per frame at dt 1/60; with a maximum
				// of 0 the value never moves.
				LeanCurrentMax += (LeanDegreeMax - LeanCurrentMax) * (LeanDegreeMax / 0.5f) * deltaTime;
			}
			else
			{
				LeanCurrentMax += (0.0f - LeanCurrentMax) * (LeanDegreeMax / 0.5f) * deltaTime;
			}
			if (LeanCurrentMax <= 0.01f) return;

			BasicAnimationController controller = GameObject.getComponent<BasicAnimationController>();
			vec3 moveDir = vec3.Zero;
			if (controller)
			{
				moveDir = controller.moveLocalDirection;
			}

			// The move direction is converted to root-local space and its horizontal angle is
			// negated and scaled. For example, 40° with LeanRatio 0.5 gives a goal of -20°, which
			// is then eased and clamped to ±LeanDegreeMax.
			vec3 localMoveDir = MathEx.multiplyNormal(MathEx.inverse(GameObject.Transform.WorldMatrix), moveDir);
			float moveDeg = MathEx.xzAngleDeg(localMoveDir) * -1.0f;
			moveDeg *= LeanRatio;
			MoveDegree += (moveDeg - MoveDegree) * LeanFollowSpeed * via.Application.ElapsedSecond;
			if (MoveDegree > LeanDegreeMax) MoveDegree = LeanDegreeMax;
			if (MoveDegree < -LeanDegreeMax) MoveDegree = -LeanDegreeMax;

			float leanRate = MoveDegree / LeanDegreeMax;
			mat4 rootMat = GameObject.Transform.WorldMatrix;
			// The hip is rotated about the root's Z axis through the root position. It then drops
			// by LeanHipDrop × |rate|; for example MoveDegree 5 with a max of 10 drops it 0.025.
			mat4 leanMat = MathEx.makeMatrixAxisAnglePosition(MathEx.normalize(MathEx.getAxisZ(rootMat)), via.math.deg2rad(MoveDegree), MathEx.getPosition(rootMat));
			mat4 hipMat = Hip.WorldMatrix * leanMat;
			vec3 hipPos = MathEx.getPosition(hipMat);
			Quaternion hipRot = MathEx.getRotation(hipMat);
			hipPos.y = hipPos.y - LeanHipDrop * via.math.fabsf(leanRate);
			Hip.Position = hipPos;
			Hip.Rotation = hipRot;
		}

		/// <summary>
		/// Pins one limb's IK chain to a game object or joint plus a fixed offset. Build it, then
		/// call update each frame with the blend weight.
		/// </summary>
		public class LimbConstraint
		{
			private GameObject TargetObject;
			private Joint TargetJoint;
			private mat4 OffsetMatrix;
			private IK2Bone IK;

			public LimbConstraint(GameObject character, LimbType type, GameObject target, vec3 offsetPosition, vec3 offsetAngle)
			{
				this.initialize(character, type, target, offsetPosition, offsetAngle);
			}

			public LimbConstraint(GameObject character, LimbType type, Joint target, vec3 offsetPosition, vec3 offsetAngle)
			{
				this.initialize(character, type, target, offsetPosition, offsetAngle);
			}

			public void initialize(GameObject character, LimbType type, GameObject target, vec3 offsetPosition, vec3 offsetAngle)
			{
				this.getIK2Bone(character, type);
				this.setObjectOffset(target, offsetPosition, offsetAngle);
			}

			public void initialize(GameObject character, LimbType type, Joint target, vec3 offsetPosition, vec3 offsetAngle)
			{
				this.getIK2Bone(character, type);
				this.setJointOffset(target, offsetPosition, offsetAngle);
			}

			/// <summary>
			/// Setting one kind of target clears the other. The offset angle is applied as a ZXY
			/// Euler rotation with unit scale.
			/// </summary>
			public void setObjectOffset(GameObject target, vec3 offsetPosition, vec3 offsetAngle)
			{
				TargetObject = target;
				TargetJoint = null;
				mat4 offsetAngleMat = via.matrix.makeRotateZXY(offsetAngle);
				Quaternion offsetAngleQua = via.quaternion.makeRotationMatrix(offsetAngleMat);
				OffsetMatrix = MathEx.makeMatrixTRS(offsetPosition, offsetAngleQua, vec3.One);
			}

			public void setJointOffset(Joint target, vec3 offsetPosition, vec3 offsetAngle)
			{
				TargetObject = null;
				TargetJoint = target;
				mat4 offsetAngleMat = via.matrix.makeRotateZXY(offsetAngle);
				Quaternion offsetAngleQua = via.quaternion.makeRotationMatrix(offsetAngleMat);
				OffsetMatrix = MathEx.makeMatrixTRS(offsetPosition, offsetAngleQua, vec3.One);
			}

			/// <summary>
			/// The offset is applied in the target's space. With no target set it is used as a
			/// world transform.
			/// </summary>
			public void update(float transition)
			{
				if (IK == null) return;

				mat4 targetMat = mat4.Identity;
				if (TargetObject != null) targetMat = TargetObject.Transform.WorldMatrix;
				if (TargetJoint != null) targetMat = TargetJoint.WorldMatrix;


				mat4 offsetMat = OffsetMatrix * targetMat;
				IK.Target.Position = MathEx.getPosition(offsetMat);
				IK.Target.Rotation = MathEx.getRotation(offsetMat);
				IK.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
				IK.Transition = transition;
				IK.calc();
			}

			/// <summary>
			/// An unknown type leaves IK null, and update then does nothing.
			/// </summary>
			private void getIK2Bone(GameObject character, LimbType type)
			{
				switch (type)
				{
					case LimbType.HandR: IK = Util.getComponentInChildren<IK2Bone>(character, "IKHandR"); break;
					case LimbType.HandL: IK = Util.getComponentInChildren<IK2Bone>(character, "IKHandL"); break;
					case LimbType.FootR: IK = Util.getComponentInChildren<IK2Bone>(character, "IKFootR"); break;
					case LimbType.FootL: IK = Util.getComponentInChildren<IK2Bone>(character, "IKFootL"); break;
				}
			}
		}
		public enum LimbType
		{
			HandR,
			HandL,
			FootR,
			FootL,
		}

		public enum HandAdjustModeType
		{
			AdjustFromRoot,
			AdjustFromElbow,
		}
	}
}
