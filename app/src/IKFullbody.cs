/*
 * Runs a whole-body Jacobian IK solver built from a mass-weighted link list and two hand
 * effectors, then can re-pin the feet with two-bone IK. doAwake creates a child object for each
 * hand effector and binds it to that effector. doStart builds the solver and finds the foot
 * solvers. doUpdate pushes tuning values and the support-polygon feet each frame. doLateUpdate
 * updates the support polygon, aims the center of mass at its center, runs the solver and restores
 * the feet.
 */
using System;
using System.Collections.Generic;
using via.motion;
using via;
using via.attribute;

namespace app
{
	[UpdateOrderAttribute(30)]
	[MenuCategoryAttribute("Behavior/Animation")]
	public class IKFullbody : DoomsUpdater
	{
		private const int R = 0;
		private const int L = 1;


		/// <summary>
		/// Links in solver order. FootLIndex and FootRIndex index into this list to choose the
		/// support-polygon feet.
		/// </summary>
		public List<IkJacobian.Link> Skeleton = new List<IkJacobian.Link>
		{
			new IkJacobian.Link{JointName = "Hip", Mass = 15 },
			new IkJacobian.Link{JointName = "Chest", Mass = 26},
			new IkJacobian.Link{JointName = "Neck", Mass = 2},
			new IkJacobian.Link{JointName = "Head", Mass = 7},
			new IkJacobian.Link{JointName = "R_UpperArm", Mass = 3.5f},
			new IkJacobian.Link{JointName = "R_Forearm", Mass = 2.2f},
			new IkJacobian.Link{JointName = "R_Hand", Mass = 0.8f},
			new IkJacobian.Link{JointName = "L_UpperArm", Mass = 3.5f},
			new IkJacobian.Link{JointName = "L_Forearm", Mass = 2.2f},
			new IkJacobian.Link{JointName = "L_Hand", Mass = 0.8f},
		};

		public List<via.motion.IkJacobian.Effector> Effectors = new List<via.motion.IkJacobian.Effector>
		{
			new via.motion.IkJacobian.Effector{JointName = "R_Hand", Attribute = 7u },

			new via.motion.IkJacobian.Effector{JointName = "L_Hand", Attribute = 7u },
		};

		public int Iteration = 10;
		public int DerivationCulling = 4;
		/// <summary>
		/// 減衰係数
		/// </summary>
		public float Lambda = 1.0f;

		/// <summary>
		/// 速度一致のゲイン
		/// </summary>
		public float GainDiffVelocityPos = 1.0f;

		/// <summary>
		/// 角速度一致のゲイン
		/// </summary>
		public float GainDiffVelocityRot = 1.0f;

		/// <summary>
		/// 基準姿勢一致のゲイン
		/// </summary>
		public float GainDiffReference = 0.01f;

		/// <summary>
		/// 	角運動量一致のゲイン
		/// </summary>
		public float GainDiffMomentum = 15f;

		public IkJacobian.MomentumModeType MomentumMode = IkJacobian.MomentumModeType.BackwardDifference;

		public SupportPolygon.SupportModeType SupportMode;

		public bool IsIK2BoneFoot = true;

		private IK2Bone[] FootIK = new IK2Bone[2];

		public int FootLIndex = 0;
		public int FootRIndex = 0;

		public bool IsSkipWriteBack = false;
		public bool IsDebugDraw = false;

		private via.motion.IkJacobian ik = null;
		protected override void doAwake()
		{
			string[] footNames = new string[]
			{
				"FBIKTargetHandR",
				"FBIKTargetHandL",
			};
			string[] targetNames = new string[]
			{
				"R_Hand",
				"L_Hand",
			};

			//IKEffector用ゲームオブジェクト生成
			for (int i = 0; i < footNames.Length; i++)
			{
				// The objects are created before the next loop so it can find them by name.
				// footNames[i] pairs with targetNames[i].
				var effectorObj = via.GameObject.create(footNames[i]);
				effectorObj.Transform.Parent = GameObject.Transform;
			}

			//IKEffectorに対象ジョイントを設定
			for (int i = 0; i < targetNames.Length; i++)
			{
				// Each effector whose joint name matches receives the child object at that index.
				// Effectors with other names keep whatever object they already hold.
				foreach (var effector in Effectors)
				{
					if (effector.JointName == targetNames[i])
					{
						var effectorObj = Util.findChild(GameObject, footNames[i]);
						effector.GameObject = effectorObj;
					}
				}
			}
		}
		
		protected override void doStart()
		{

			ik = new via.motion.IkJacobian();
			if (ik != null)
			{
				ik.GameObject = GameObject;
				// Counts are set before the individual entries, and setup runs only after all
				// links and effectors are in place.
				ik.setLinkCount(Skeleton.Count);
				for (int i = 0; i < Skeleton.Count; i++)
				{
					ik.setLink(i, Skeleton[i]);
				}

				ik.setEffectorCount(Effectors.Count);
				for (int i = 0; i < Effectors.Count; i++)
				{
					ik.setEffector(i, Effectors[i]);
				}

				ik.setup();
			}

			// Foot solvers are found in children by object name and stored at R = 0 and L = 1,
			// matching the loops in doLateUpdate.
			FootIK[R] = Util.getComponentInChildren<IK2Bone>(GameObject, "IKFootR");
			FootIK[L] = Util.getComponentInChildren<IK2Bone>(GameObject, "IKFootL");
		}

		protected override void doUpdate()
		{
			if (ik == null)
				return;

			// These values are copied every frame, so changes to the fields take effect while
			// running.
			ik.Iteration = Iteration;
			ik.DerivationCulling = DerivationCulling;
			ik.Lambda = Lambda;

			ik.GainDiffVelocityPos = GainDiffVelocityPos;
			ik.GainDiffVelocityRot = GainDiffVelocityRot;
			ik.GainDiffReference = GainDiffReference;
			ik.GainDiffMomentum = GainDiffMomentum;
			ik.MomentumMode = MomentumMode;

			ik.IsSkipWriteBack = IsSkipWriteBack;

			// Both indices default to 0, which selects the first link for both feet until they are
			// set.
			ik.SupportPolygon.setup(Skeleton[FootLIndex], Skeleton[FootRIndex]);
			ik.SupportPolygon.SupportMode = SupportMode;
		}

		protected override void doLateUpdate()
		{
			ik.SupportPolygon.update();
			ik.TargetCenterOfMass = ik.SupportPolygon.Center;

			var posArray = new vec3[2];
			var rotArray = new Quaternion[2];
			var targetJoints = new via.Joint[2];
			// Foot joint poses are sampled before the solver runs, so the feet can be returned to
			// them after the body has moved.
			if (IsIK2BoneFoot)
			{

				targetJoints[R] = GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Foot);
				targetJoints[L] = GameObject.Transform.getJointByHash(HumanJoint.Hash.L_Foot);

				for (int i = 0; i < 2; i++)
				{
					posArray[i] = targetJoints[i].Position;
					rotArray[i] = targetJoints[i].Rotation;
				}
			}

			ik.update();

			if (IsIK2BoneFoot)
			{
				for (int i = 0; i < 2; i++)
				{
					// Each foot solver runs at full weight, aiming its end joint at the sampled
					// position and rotation.
					FootIK[i].Transition = 1.0f;
					FootIK[i].Target.Position = posArray[i];
					FootIK[i].Target.Rotation = rotArray[i];
					FootIK[i].EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
					FootIK[i].calc();
				}
			}
		}

		/// <summary>
		/// Returns the first effector with a matching joint name, or null when none matches.
		/// </summary>
		public via.motion.IkJacobian.Effector getEffector(string jointName)
		{
			foreach(var effect in Effectors)
			{
				if (effect.JointName == jointName)
					return effect;
			}
			return null;
		}
	}
}
