/*
 * Solves a chain of any length toward a target, using either cyclic coordinate descent or a
 * position-based particle method. Each Link mirrors a joint and holds cached world and local
 * matrices. At start, setupSkeleton binds links to joints by name, links each one to its nearest
 * ancestor in the list and sums the chain length. calc copies the joint world matrices into the
 * links, derives local matrices, runs the chosen solver on those caches, writes them back to the
 * joints and blends the effector's rotation. setupIK builds the link list from the end joint
 * upward and leaves the component idle until the owner raises Transition and calls calc.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;

namespace app
{
	[MenuCategoryAttribute("Behavior/Animation")]
	public class IKMultiBone : IKBase
	{
		/// <summary>
		/// Parent and ParentIndex refer to the nearest ancestor that is also in Skeleton. WorldMat
		/// and LocalMat are the solvers' working copies.
		/// </summary>
		public class Link
		{
			public via.Joint Joint;
			public string JointName = "";
			[HideAttribute]
			public Link Parent;

			public int Index;
			public int ParentIndex;
			[ReadOnlyAttribute(true)]
			public mat4 WorldMat;
			[ReadOnlyAttribute(true)]
			public mat4 LocalMat;
		}

		public enum SolverType
		{
			CyclicCoordinateDescent = 0,
			Particle = 1
		}

		public GameObjectRef TargetGameObject;
		protected via.GameObject _TargetGameObject;
		public GameObjectRef RootGameObject;
		protected via.GameObject _RootGameObject;


		public SolverType Solver;

		public float RotationGain = 0.5f;

		public bool IsRotateBase = true;

		public int Iteration = 5;

		public bool IsActive = true;

		public bool IsSelfUpdate = true;

		public bool IsDebugDraw = false;

		public List<Link> Skeleton = new List<Link>();

		/// <summary>
		/// The X scale of the root object, used to turn local bone lengths into world lengths.
		/// </summary>
		private float RootScale = 1.0f;

		public override Joint JointRoot => Skeleton[0].Joint;
		/// <summary>
		/// The middle joint sits at index Count / 2, for example index 2 when there are five links.
		/// </summary>
		public override Joint JointMiddle => Skeleton[(Skeleton.Count / 2)].Joint;
		public override Joint JointEffector => Skeleton[(Skeleton.Count - 1)].Joint;
		public Joint JointHead => Skeleton[0].Joint;
		public Joint JointTail => Skeleton[(Skeleton.Count - 1)].Joint;

		protected override void doStart()
		{
			base.doStart();

			setupSkeleton();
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

		public static void setupIK(out IKMultiBone ik
			, string name
			, via.GameObject root
			, string nameJointBase
			, string nameJointEnd
			, EffectorRotation effectorRotationType)
		{
			var targetGameObject = GameObject.create(name);
			targetGameObject.Transform.Parent = root.Transform;
			ik = targetGameObject.createComponent<IKMultiBone>();
			ik._RootGameObject = root;
			ik._TargetGameObject = targetGameObject;
			ik.Target = ik._TargetGameObject.Transform;
			ik.Transition = 0.0f;

			ik.EffectorRotationType = effectorRotationType;
			ik.IsSelfUpdate = false;

			var isFoundBaseJoint = false;
			ik.Skeleton = new List<Link>();
			var footIK = ik._RootGameObject.Transform.getJointByName(nameJointEnd);
			if (footIK)
			{
				// Climbs from the end joint through its parents, inserting each one at the front
				// so the list runs root first. The climb stops after the base joint, or, if the
				// base is never met, before the topmost joint with no parent. Links get only names
				// here; setupSkeleton binds the joints.
				for(var hip = footIK; hip.Parent != null; hip = hip.Parent)
				{
					var link = new Link();
					link.JointName = hip.Name;
					ik.Skeleton.Insert(0, link);

					if (hip.Name == nameJointBase )
					{
						isFoundBaseJoint = true;
						break;
					}
				}
			}
			ik.init();
		}

		public void init()
		{

		}
		public override void calc()
		{
			// The caches are refreshed from the current pose on every call, so each solve starts
			// from the animated pose.
			copyJoint();
			calcLocalMatrix();

			var effector = Skeleton[Skeleton.Count - 1].Joint;
			var sav = effector.Rotation;
			var lsav = effector.LocalRotation;
			switch (Solver)
			{
				case SolverType.CyclicCoordinateDescent:
					solveCCDIK(Iteration);
					break;
				case SolverType.Particle:
					solveParticleIK(Iteration);
					break;
			}
			backJoint();
			// Unlike IK2Bone, Default here blends the effector back toward its world rotation from
			// before the solve. Values not listed keep the solved rotation.
			switch (EffectorRotationType)
			{
				default:
					break;
				case EffectorRotation.Default:
					effector.Rotation = via.quaternion.slerp(effector.Rotation, sav, Transition);
					break;
				case EffectorRotation.KeepLocalRotation:
					
					effector.LocalRotation = via.quaternion.slerp(effector.LocalRotation, lsav, Transition);
					break;
				case EffectorRotation.UseTargetRotation:
					effector.Rotation = via.quaternion.slerp(effector.Rotation, Target.Rotation, Transition);
					break;
			}
		}

		private void copyJoint()
		{
			foreach (var link in Skeleton)
			{
				link.WorldMat = link.Joint.WorldMatrix;
			}
		}
		private void backJoint()
		{
			foreach (var link in Skeleton)
			{
				link.Joint.Position = MathEx.getPosition(link.WorldMat);
				link.Joint.Rotation = MathEx.getRotation(link.WorldMat);
			}
		}

		/// <summary>
		/// The local matrix is world times the inverse of the parent's world, the reverse of
		/// calcWorldMatrix. A link without a parent uses its world matrix as its local matrix.
		/// </summary>
		private void calcLocalMatrix()
		{
			foreach (var link in Skeleton)
			{
				if (link.Parent != null)
				{
					var iparent = MathEx.inverse(link.Parent.WorldMat);
					link.LocalMat = link.WorldMat * iparent;
				}
				else
				{
					link.LocalMat = link.WorldMat;
				}
			}
		}

		/// <summary>
		/// Links are processed in list order, so every parent must come before its children, as the
		/// root-first list from setupIK ensures.
		/// </summary>
		private void calcWorldMatrix()
		{
			foreach (var link in Skeleton)
			{
				if (link.Parent != null)
				{
					link.WorldMat = link.LocalMat * link.Parent.WorldMat;
				}
				else
				{
					link.WorldMat = link.LocalMat;
				}
			}
		}

		private void setupSkeleton()
		{
			if (TargetGameObject.Target)
				_TargetGameObject = TargetGameObject.Target;
			if (RootGameObject.Target)
				_RootGameObject = RootGameObject.Target;

			RootScale = _RootGameObject.Transform.LocalScale.x;
			Target = _TargetGameObject.Transform;

			// Index records the list position, which solveCCDIK uses to fetch links. A name that
			// is not found leaves that link's Joint unchanged.
			for (var i = 0; i < Skeleton.Count; i++)
			{
				Skeleton[i].Index = i;
				var joint = _RootGameObject.Transform.getJointByName(Skeleton[i].JointName);
				if (joint)
				{
					Skeleton[i].Joint = joint;
				}
			}

			// Climbs the joint hierarchy until it reaches an ancestor owned by some link, and
			// makes that link the parent. A link with no such ancestor keeps a null Parent.
			foreach (var link in Skeleton)
			{
				var parent = link.Joint;
				var isFound = false;
				while (!isFound && parent.Parent != null)
				{
					parent = parent.Parent;

					foreach (var cmp in Skeleton)
					{
						if (cmp.Joint == parent)
						{
							link.Parent = cmp;
							link.ParentIndex = cmp.Index;
							isFound = true;
						}
					}
				}
			}

			TotalLength = 0.0f;

			// Sums every link's local offset from its parent joint, the first link's included,
			// then converts the total to world units with RootScale.
			foreach (var link in Skeleton)
			{
				TotalLength += MathEx.length(link.Joint.LocalPosition);
			}
			TotalLength *= RootScale;
			
			copyJoint();
			calcLocalMatrix();
		}
		private void solveParticleIK(int iteration)
		{
			// Each pass snaps the end link onto the target, then walks toward the first link
			// restoring bone lengths. Transition is not applied in this solver.
			for (var i = 0; i < iteration; i++)
			{
				var targetPosition = Target.Position;


				var end = Skeleton[(Skeleton.Count - 1)];

				var vec = targetPosition - MathEx.getPosition(end.WorldMat);

				MathEx.setPosition(ref end.WorldMat, MathEx.getPosition(end.WorldMat)+vec);

				Link horizonOperateLink = null;
				var boneLength = 0.0f;
				horizonOperateLink = end;
				for (; horizonOperateLink.Parent.Parent != null; horizonOperateLink = horizonOperateLink.Parent)
				{
					vec = MathEx.getPosition(horizonOperateLink.Parent.WorldMat) - MathEx.getPosition(horizonOperateLink.WorldMat);
					boneLength = MathEx.length(MathEx.getPosition(horizonOperateLink.LocalMat)) * RootScale;


					// The factor (|vec| - length) / (2|vec|) moves both the child and the parent
					// by half the excess. For example, distance 3 with bone length 2 moves each by
					// 0.5, leaving a gap of 2.
					vec = vec * (0.5f - (boneLength / MathEx.length(vec)) * 0.5f);
					MathEx.setPosition(ref horizonOperateLink.WorldMat, MathEx.getPosition(horizonOperateLink.WorldMat)+vec);
					MathEx.setPosition(ref horizonOperateLink.Parent.WorldMat, MathEx.getPosition(horizonOperateLink.Parent.WorldMat) - vec);
				}

				// The bone attached to the first link moves only the child, by the whole excess,
				// so the first link stays put. Distance 3 with length 2 moves the child by 1.
				vec = MathEx.getPosition(horizonOperateLink.Parent.WorldMat) - MathEx.getPosition(horizonOperateLink.WorldMat);
				boneLength = MathEx.length(MathEx.getPosition(horizonOperateLink.LocalMat)) * RootScale;

				vec = vec * (1.0f - boneLength / MathEx.length(vec));
				MathEx.setPosition(ref horizonOperateLink.WorldMat, MathEx.getPosition(horizonOperateLink.WorldMat)+vec);
			}

			// Rebuilds each parent between the tail and the first link from the child-to-parent
			// direction and the parent's current X axis, applying RootScale and keeping the solved
			// position. The tail and the first link keep their matrices.
			var tail = Skeleton[(Skeleton.Count - 1)];
			for (var link = tail; link.Parent.Parent != null; link = link.Parent)
			{
				var dir = MathEx.getPosition(link.Parent.WorldMat) - MathEx.getPosition(link.WorldMat);
				var mat = MathEx.makeMatrixYX(MathEx.normalize(dir), MathEx.normalize(MathEx.getAxisX(link.Parent.WorldMat)), default(vec3));
				MathEx.setScale(ref mat, RootScale);
				MathEx.setPosition(ref mat, MathEx.getPosition(link.Parent.WorldMat));
				link.Parent.WorldMat = mat;
			}
		}
		private void solveCCDIK(int iteration)
		{
			if (Transition <= 0.0f)
				return;

			var effector = Skeleton[(Skeleton.Count - 1)];
			var ePosition = MathEx.getPosition(effector.WorldMat);
			// The goal is the Transition blend between the effector and the target, so Transition
			// 0.5 puts it halfway.
			var vec = (Target.Position - ePosition) * Transition;
			var toPosition = ePosition + vec;
			var ikTarget = vec3.Zero;
			var ikRoot = vec3.Zero;
			// The first link is turned by the full angle between the tail direction and the goal
			// direction in its own frame. RotationGain is not applied to this turn.
			if (IsRotateBase)
			{
				var root = Skeleton[0];
				var tail = Skeleton[(Skeleton.Count - 1)];
				var tailPos = MathEx.getPosition(tail.WorldMat);


				var invRootMat = MathEx.inverse(root.WorldMat);
				ikRoot = MathEx.multiply(invRootMat, tailPos);
				ikTarget = MathEx.multiply(invRootMat, toPosition);


				var a = MathEx.normalize(ikRoot);
				var b = MathEx.normalize(ikTarget);
				var d = via.vector.dot(a,b);
				var rad = via.math.acosf(d);

				// Nearly parallel or opposite directions, where |dot| is at least 0.99999, are
				// skipped because their cross product gives no usable axis.
				if (via.math.fabsf(d) < 0.99999f)
				{
					var axis = via.vector.cross(a, b);
					axis = MathEx.normalize(axis);
					var localScale = MathEx.getScale(root.LocalMat);
					var localPos = MathEx.getPosition(root.LocalMat);

					var localRotation = MathEx.getRotation(root.LocalMat);
					var rot = via.quaternion.makeRotationAxis(axis, rad);
					localRotation = rot * localRotation;
					// Rebuilds the local matrix from its scale and the new rotation, then restores
					// its translation, so only the orientation changes.
					root.LocalMat = via.matrix.makeScale(localScale) * via.matrix.makeRotateQuaternion(localRotation);
					MathEx.setPosition(ref root.LocalMat, localPos);
				}

				calcWorldMatrix();
			}

			for (int i = 0; i < iteration; i++)
			{
				Link link = Skeleton[(Skeleton.Count - 1)];
				// Each sweep runs from the effector's parent up to the first link, turning each
				// node by RotationGain times the remaining angle; 0.4 rad at gain 0.5 turns 0.2.
				// World matrices are recomputed after each turn so the next node sees the moved
				// effector.
				for (var node = link.Parent; node != null; node = node.Parent)
				{
					var ePos = MathEx.getPosition(link.WorldMat);
					var invBoneMat = MathEx.inverse(Skeleton[node.Index].WorldMat);
					ikRoot = MathEx.multiply(invBoneMat, ePos);
					ikTarget = MathEx.multiply(invBoneMat, toPosition);


					var a = MathEx.normalize(ikRoot);
					var b = MathEx.normalize(ikTarget);

					var d = via.vector.dot(a,b);
					var rad = via.math.acosf(d);
					rad *= RotationGain;

					if (via.math.fabsf(d) < 0.99999f)
					{
						var axis = via.vector.cross(a, b);
						axis = MathEx.normalize(axis);
						var localScale = MathEx.getScale(node.LocalMat);
						var localPos = MathEx.getPosition(node.LocalMat);


						var localRotation = MathEx.getRotation(node.LocalMat);
						var rot = via.quaternion.makeRotationAxis(axis,rad);
						localRotation = rot * localRotation;
						node.LocalMat = via.matrix.makeScale(localScale) * via.matrix.makeRotateQuaternion(localRotation);

						MathEx.setPosition(ref node.LocalMat, localPos);
						calcWorldMatrix();
					}
				}

				// Stops once the node handled last, the one nearest the root, sees the effector
				// within squared distance 0.001 of the goal in its own frame.
				if ( MathEx.lengthSq(ikRoot - ikTarget) < 0.001f)
				{
					return;
				}
			}
		}
	}
}
