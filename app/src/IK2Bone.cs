/*
 * Solves a two-segment chain (Joint0, Joint1, Joint2) so that Joint2 reaches a target transform,
 * weighted by the inherited Transition. init resolves the target and root objects, hashes any
 * joint names and finds the joints, taking Joint1 and Joint0 from Joint2's parents unless hashes
 * name them, then records the chain length. calc builds a goal point, optionally rescales and
 * clamps it, runs the engine's hinge solver on copies of the world matrices and writes rotation
 * and position back to each joint. The setupIK helpers create a child object as the target and
 * leave the component idle (Transition 0, no self update), so the owner must raise Transition and
 * call calc itself.
 */
using via;
using via.attribute;
using via.motion;

namespace app
{
	[MenuCategoryAttribute("Behavior/Animation")]
	public class IK2Bone : IKBase
	{
		/// <summary>
		/// Name hashes that init uses to look up the joints. setupIK sets them, and init replaces
		/// any of them whose NameJoint string is non-empty.
		/// </summary>
		private uint HashJoint0 = 0;
		private uint HashJoint1 = 0;
		private uint HashJoint2 = 0;
		private uint HashJoint3 = 0;

		public via.Joint Joint0;
		public via.Joint Joint1;
		public via.Joint Joint2;
		public via.Joint Joint3;

		public GameObjectRef TargetGameObject;
		private via.GameObject _TargetGameObject;

		public GameObjectRef RootGameObject;
		private via.GameObject _RootGameObject;

		public float TransitionPos = 0.0f;
		public float TransitionRot = 0.0f;

		/// <summary>
		/// Segment lengths measured from the pose at init time. Their sum becomes TotalLength,
		/// which bounds the goal when LimitLengthRatio is below 1.
		/// </summary>
		private float Length01;
		private float Length12;

		public EffectorJointType EffectorJoint = EffectorJointType.Default;

		/// <summary>
		/// Selects the engine solver in calc. Any value other than 1 reaches the hinge solver
		/// through the default label.
		/// </summary>
		private int CalculateMode = 0; // 0 : Normal , 1 : Arc

		[DescriptionAttribute("0番関節名")]
		public string NameJoint0 = "";
		[DescriptionAttribute("1番関節名")]
		public string NameJoint1 = "";
		[DescriptionAttribute("2番関節(=EndEffector)名")]
		public string NameJoint2 = "";
		[DescriptionAttribute("3番関節(TargetTypeがJoint3の場合のみ必要)名")]
		public string NameJoint3 = "";

		/// <summary>
		/// Offset in Joint2's space. calc subtracts its world position from the target, so the goal
		/// shifts by the offset's current displacement from Joint2.
		/// </summary>
		public vec3 OffsetPos = vec3.Zero;
		public Quaternion OffsetRot = Quaternion.Identity;

		/// <summary>
		/// Values below 1 clamp the goal's distance from Joint0 to this fraction of TotalLength.
		/// For example, 0.9 with TotalLength 1.0 allows at most 0.9. A value of 1 or more disables
		/// the clamp.
		/// </summary>
		public float LimitLengthRatio = 1.0f;

		/// <summary>
		/// Origin -> EndEffecotr の向きを表す 局所座標系軸を指定
		/// </summary>
		public AxisDirection AxisDir = AxisDirection.Z;

		/// <summary>
		/// Origin,Target方向ベクトルに垂直だが、ひねりの無い方向を表す軸 
		/// 垂直にすれば何でも良いが、腕などはこの軸を除いてどちらにもまげない
		/// </summary>
		public AxisDirection AxisUp = AxisDirection.Y;

		public bool IsActive = true;

		public bool IsSelfUpdate = true;

		public bool IsDebugDraw = false;

		public bool IsLerpLength = true;

		public override Joint JointRoot => Joint0;
		public override Joint JointMiddle => Joint1;
		public override Joint JointEffector => Joint2;

		public enum EffectorJointType
		{
			TargetJoint2 = 0,
			TargetJoint3 = 1,

			Default = TargetJoint2,
		}

		/// <summary>
		/// init runs only when Joint2 is still unset. A component whose init already found Joint2
		/// through setupIK is not resolved a second time.
		/// </summary>
		protected override void doStart()
		{
			base.doStart();
			if (Joint2 == null)
				init();
		}
		public override void lateUpdate()
		{
			if (!IsActive)
				return;
			if (IsSelfUpdate)
			{
				calc();
			}
		}
		/// <summary>
		/// Returns without touching any joint while Transition is zero or negative, or while a
		/// required joint or the target is missing.
		/// </summary>
		public override void calc()
		{
			

			if (Transition <= 0.0f)
				return;

			if (Joint0 == null)
				return;
			if (Joint1 == null)
				return;
			if (Joint2 == null)
				return;
			if (Target == null)
				return;

			Quaternion savQuat = Joint2.Rotation;
			Quaternion localQuat = Joint2.LocalRotation;
			Quaternion joint3Quat = Quaternion.Identity;

			mat4 joint3HeightMat = mat4.Identity;

			var mat0 = Joint0.WorldMatrix;
			var mat1 = Joint1.WorldMatrix;
			var mat2 = Joint2.WorldMatrix;

			// The goal is the target minus Joint2's offset point, scaled by Transition and added
			// to Joint2's position. With OffsetPos zero and Transition 1 it equals the target;
			// with Transition 0.5 it lies halfway between Joint2 and the target.
			var ikPos = (Target.Position - MathEx.multiply(mat2, OffsetPos)) * Transition + Joint2.Position;

			// Joint3 mode expresses the target in Joint3's local frame, built from Joint3's local
			// TRS with the root object's local scale, and uses that position as the goal. The
			// whole matrix is kept so Joint2's rotation can be blended toward it at the end. This
			// branch reads _RootGameObject.
			if (EffectorJoint == EffectorJointType.TargetJoint3)
			{
				if (Joint3 == null)
					return;

				joint3Quat = Joint3.Rotation;
				var lrot = Joint3.LocalRotation;
				var lmatrix = MathEx.makeMatrixTRS(Joint3.LocalPosition, Joint3.LocalRotation, Joint3.LocalScale);
				var targetWorldMat = MathEx.makeMatrixTRS(Target.Position, Target.Rotation, _RootGameObject.Transform.LocalScale);
				var targetLocalMat = MathEx.inverse(lmatrix) * targetWorldMat;

				joint3HeightMat = targetLocalMat;
				ikPos = (MathEx.getPosition(targetLocalMat) - MathEx.multiply(mat2, OffsetPos)) * Transition + Joint2.Position;
			}
			// Keeps the goal's direction from Joint0 but sets its distance to the Transition blend
			// of the offset point's distance and the target's distance. For example, distances 1.0
			// and 2.0 at Transition 0.5 give 1.5.
			if(IsLerpLength)
			{
				var p0 = Joint0.Position;
				var currLength = MathEx.length(MathEx.multiply(mat2,OffsetPos) - p0);
				var targetLength = MathEx.length(Target.Position - p0);
				var currLength2 = currLength + (targetLength - currLength) * Transition;
				var dir = MathEx.normalize(ikPos - p0);
				ikPos = p0 + dir * currLength2;
			}

			if (LimitLengthRatio < 1.0f)
			{
				var maxLength = TotalLength * LimitLengthRatio;
				var toTarget = ikPos - Joint0.Position;
				var length = MathEx.length(toTarget);
				if (length > maxLength)
				{
					ikPos = Joint0.Position + MathEx.normalize(toTarget) * maxLength;
				}
			}


			// The solver runs on local copies of the three world matrices, which the engine
			// rewrites in place through ref.
			switch (CalculateMode)
			{
				default:
				case 0:
					via.motion.ik.calculate2BoneHingeIK(ref mat0, ref mat1, ref mat2, ikPos, AxisDir, AxisUp);
					break;
				case 1:
					via.motion.ik.calculate2BoneHingeIKArc(ref mat0, ref mat1, ref mat2, ikPos, AxisDir, AxisUp);
					break;
			}

			
			// 行列からスケール除去
			var joint0Scale = MathEx.getScale(mat0);
			// Multiplying by the reciprocal of each axis scale removes scale so that a pure
			// rotation can be extracted. No scale is written back to the joints.
			mat4 joint0ScaleMat = via.matrix.makeScale(new vec3(1.0f / joint0Scale.x, 1.0f / joint0Scale.y, 1.0f / joint0Scale.z));
			Joint0.Rotation = via.quaternion.makeRotationMatrix(joint0ScaleMat * mat0);
			Joint0.Position = MathEx.getPosition(mat0);

			var joint1Scale = MathEx.getScale(mat1);
			mat4 joint1ScaleMat = via.matrix.makeScale(new vec3(1.0f / joint1Scale.x, 1.0f / joint1Scale.y, 1.0f / joint1Scale.z));
			Joint1.Rotation = via.quaternion.makeRotationMatrix(joint1ScaleMat * mat1);
			Joint1.Position = MathEx.getPosition(mat1);

			var joint2Scale = MathEx.getScale(mat2);
			mat4 joint2ScaleMat = via.matrix.makeScale(new vec3(1.0f / joint2Scale.x, 1.0f / joint2Scale.y, 1.0f / joint2Scale.z));
			Joint2.Rotation = via.quaternion.makeRotationMatrix(joint2ScaleMat * mat2);
			Joint2.Position = MathEx.getPosition(mat2);
			// In Joint3 mode, Joint2 blends toward the rotation of the Joint3-local target matrix.
			// Otherwise, Default keeps the solved rotation, KeepLocalRotation blends back toward
			// the local rotation saved before solving, and UseTargetRotation blends toward the
			// target's world rotation, each weighted by Transition.
			if (EffectorJoint == EffectorJointType.TargetJoint3)
			{
				Joint2.Rotation = via.quaternion.slerp(Joint2.Rotation, MathEx.getRotation(joint3HeightMat), Transition);
			}
			else
			{
				switch(EffectorRotationType)
				{
					case EffectorRotation.Default:
						break;
					case EffectorRotation.KeepLocalRotation:
						Joint2.LocalRotation = via.quaternion.slerp(Joint2.LocalRotation, localQuat, Transition);
						break;
					case EffectorRotation.UseTargetRotation:
						Joint2.Rotation = via.quaternion.slerp(Joint2.Rotation, Target.Rotation, Transition);
						break;
				}
			}
		}
		/// <summary>
		/// Creates a named child of root as the target, attaches the solver to it and resolves the
		/// chain from the hashes. Transition starts at 0 and IsSelfUpdate is false, so nothing
		/// moves until the caller raises Transition and calls calc.
		/// </summary>
		public static void setupIK(out IK2Bone ik
			, string name
			, via.GameObject root
			, uint hashJoint0
			, uint hashJoint1
			, uint hashJoint2
			, AxisDirection axisDir
			, AxisDirection axisUp
			, EffectorRotation effectorRotationType)
		{
			var targetObject = GameObject.create(name);
			targetObject.Transform.Parent = root.Transform;
			ik = targetObject.createComponent<IK2Bone>();
			ik._RootGameObject = root;

			ik.HashJoint0 = hashJoint0;
			ik.HashJoint1 = hashJoint1;
			ik.HashJoint2 = hashJoint2;
			ik.EffectorJoint = EffectorJointType.Default;
			ik._TargetGameObject = targetObject;
			ik.Target = ik._TargetGameObject.Transform;
			ik.AxisDir = axisDir;
			ik.AxisUp = axisUp;
			ik.Transition = 0.0f;

			ik.EffectorRotationType = effectorRotationType;
			ik.IsSelfUpdate = false;
			ik.init();

		}

		public static void setupIK(out IK2Bone ik
			, string name
			, via.GameObject root
			, string nameJoint0
			, string nameJoint1
			, string nameJoint2
			, AxisDirection axisDir
			, AxisDirection axisUp
			, EffectorRotation effectorRotationType)
		{
			uint hashJoint0 = via.str.makeHash(nameJoint0);
			uint hashJoint1 = via.str.makeHash(nameJoint1);
			uint hashJoint2 = via.str.makeHash(nameJoint2);

			setupIK(out ik, name, root, hashJoint0, hashJoint1, hashJoint2, axisDir, axisUp, effectorRotationType);
		}

		/// <summary>
		/// Same as the three-joint form, but it also records Joint3 and selects TargetJoint3 mode,
		/// which calc requires Joint3 for.
		/// </summary>
		public static void setupIK(out IK2Bone ik
			, string name
			, via.GameObject root
			, uint hashJoint0
			, uint hashJoint1
			, uint hashJoint2
			, uint hashJoint3
			, AxisDirection axisDir
			, AxisDirection axisUp
			, EffectorRotation effectorRotationType)
		{
			var targetObject = GameObject.create(name);
			targetObject.Transform.Parent = root.Transform;
			ik = targetObject.createComponent<IK2Bone>();
			ik._RootGameObject = root;

			ik.HashJoint0 = hashJoint0;
			ik.HashJoint1 = hashJoint1;
			ik.HashJoint2 = hashJoint2;
			ik.HashJoint3 = hashJoint3;
			ik.EffectorJoint = EffectorJointType.TargetJoint3;
			ik._TargetGameObject = targetObject;
			ik.Target = ik._TargetGameObject.Transform;
			ik.AxisDir = axisDir;
			ik.AxisUp = axisUp;
			ik.Transition = 0.0f;

			ik.EffectorRotationType = effectorRotationType;
			ik.IsSelfUpdate = false;
			ik.init();
		}

		public static void setupIK(out IK2Bone ik
			, string name
			, via.GameObject root
			, string nameJoint0
			, string nameJoint1
			, string nameJoint2
			, string nameJoint3
			, AxisDirection axisDir
			, AxisDirection axisUp
			, EffectorRotation effectorRotationType)
		{
			uint hashJoint0 = via.str.makeHash(nameJoint0);
			uint hashJoint1 = via.str.makeHash(nameJoint1);
			uint hashJoint2 = via.str.makeHash(nameJoint2);
			uint hashJoint3 = via.str.makeHash(nameJoint3);

			setupIK(out ik, name, root, hashJoint0, hashJoint1, hashJoint2, hashJoint3, axisDir, axisUp, effectorRotationType);
		}

		/// <summary>
		/// GameObjectRef fields that hold an object override objects set by setupIK. Without a
		/// root, the parent object is searched for joints, or this object when there is no parent.
		/// </summary>
		private void init()
		{
			if (TargetGameObject.Target)
				_TargetGameObject = TargetGameObject.Target;
			if (RootGameObject.Target)
				_RootGameObject = RootGameObject.Target;

			Target = _TargetGameObject.Transform;
			if(_RootGameObject == null)
			{
				if (GameObject.Transform.Parent != null)
					_RootGameObject = GameObject.Transform.Parent.GameObject;
				else
					_RootGameObject = GameObject;
			}


			if(NameJoint0 != "")
				HashJoint0 = via.str.makeHash(NameJoint0);
			if(NameJoint1 != "")
				HashJoint1 = via.str.makeHash(NameJoint1);
			if(NameJoint2 != "")
				HashJoint2 = via.str.makeHash(NameJoint2);
			if(NameJoint3 != "")
				HashJoint3 = via.str.makeHash(NameJoint3);

			var root = _RootGameObject.Transform;
			// If Joint2 is not found, init stops here and leaves the chain unset, so calc returns
			// at its null checks.
			Joint2 = root.getJointByHash(HashJoint2);
			if (Joint2 == null)
				return;

			// Joint1 and Joint0 default to Joint2's parent and grandparent. Any hash that differs
			// from the empty string's hash is looked up and replaces the default.
			Joint1 = Joint2.Parent;
			Joint0 = Joint1.Parent;

			var zeroHash = via.str.makeHash("");

			if (HashJoint1 != zeroHash)
				Joint1 = root.getJointByHash(HashJoint1);

			if (HashJoint0 != zeroHash)
				Joint0 = root.getJointByHash(HashJoint0);


			if (HashJoint3 != zeroHash)
				Joint3 = root.getJointByHash(HashJoint3);

			Length01 = MathEx.length(Joint0.Position - Joint1.Position);
			Length12 = MathEx.length(Joint1.Position - Joint2.Position);
			TotalLength = Length01 + Length12;
		}
	}
}
