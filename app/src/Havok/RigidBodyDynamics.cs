/*
 * Havok rigid body that stays keyframed until activated and then runs as a dynamic body.
 * setupModifier sets the layer and keyframed type and creates the impulse, velocity and transform
 * modifiers, which later calls need to exist first. startActivate runs from hits, contact,
 * setVelocity or setImpulse, and IsDynamic keeps it to one run. It makes the body dynamic, applies
 * the start velocity, snaps the body to its joints and turns Motion off. With IsEffectBreak, ray
 * and sphere hits break the object instead, and update destroys it after EraseTimerMax seconds.
 */
using System.Collections.Generic;

namespace app.Havok {
	[via.attribute.MenuCategoryAttribute("Behavior/Havok/")]
	public class RigidBodyDynamics : RigidBodyController {

		private via.havok.BodyImpulseModifier ModImpulse;
		private via.havok.BodyVelocityModifier ModVelocity;
		private via.havok.BodyTransformModifier ModTransform;
		private via.motion.Motion Motion;
		public bool IsResetJoint = false;
		private ObjectEffectManager ObjectEffectManager;
		private via.render.Mesh Mesh;
		public bool IsEffectBreak = false;
		private float EraseTimer = 0;
		public via.vec3 StartLinearVelocity = via.vec3.Zero;
		public via.vec3 StartAngularVelocity = via.vec3.Zero;
		private via.havok.ActivationModifier ModActivate;

		/// <summary>
		/// Local pose of one joint, captured in doStart when IsResetJoint is set and written back
		/// by initTransform.
		/// </summary>
		class JointSave {
			public via.Joint Joint = null;
			public via.vec3 LocalPosition = via.vec3.Zero;
			public via.Quaternion LocalRotation = via.Quaternion.Identity;
		}
		List<JointSave> JointSaveList = new List<JointSave>();

		class Effect {
			public static readonly EffectID
			Break = new EffectID(0, 0);
		};

		public float EraseTimerMax = 1.0f;
		protected override void doAwake() {
			base.doAwake();
			IsEnableRemove = true;
		}

		protected override void doStart() {
			base.doStart();

			//初期化
			if (IsResetJoint) {
				JointSaveList.Clear();
				// The snapshot is taken at start, before physics has moved any joint.
				foreach (var joint in GameObject.Transform.Joints) {
					var jsv = new JointSave();
					jsv.Joint = joint;
					jsv.LocalPosition = joint.LocalPosition;
					jsv.LocalRotation = joint.LocalRotation;
					JointSaveList.Add(jsv);
				}
			}
			Motion = this.GameObject.getComponent<via.motion.Motion>();
			int i;
			if (IsEffectBreak == true) {
				this.ObjectEffectManager = this.GameObject.getComponent<ObjectEffectManager>();
				this.Mesh = this.GameObject.getComponent<via.render.Mesh>();
				ModActivate = new via.havok.ActivationModifier();
				ModActivate.setupRigidBody(RigidBody);
				ModActivate.setTargetIdCount(RigidBody.BodyNum);
				// Targets every body index, so BodyNum 3 gives ids 0, 1 and 2, and setBreak
				// deactivates all of them.
				for (i = 0; i < RigidBody.BodyNum; i++) {
					ModActivate.TargetId[i] = i;
				}
			}
		}

		public override void update() {
			base.update();
			if (IsEffectBreak == true) {
				// setBreak starts EraseTimer at 0; once broken it counts up and the object is
				// destroyed when it passes EraseTimerMax.
				if (IsBreak == true) {
					EraseTimer += via.Application.ElapsedSecond;
				}
				if (EraseTimer > EraseTimerMax) {
					via.GameObject.destroy(GameObject);
				}
			}
		}
		public override void setEnable(bool flag) {
			// Only toggles RigidBody.Enabled; with no body it does nothing.
			if (RigidBody == null) {
				return;
			}
			RigidBody.Enabled = flag;
		}


		public override void doHitRay(Hit hit) {
			// In break mode a hit skips base handling, activation and impulses entirely.
			if (IsEffectBreak == true) {
				setBreak();
				return;
			}
			base.doHitRay(hit);

			//レイキャストに起動タスクが無いとき
			if ((IsSkipHitRay == false) && (isHitStartCommon(hit) == true)) {
				startActivate();
			}
			//ベクトルを設定
			setVector(hit);
		}
		public override void doHitSphere(Hit hit) {
			if (IsEffectBreak == true) {
				setBreak();
				return;
			}
			base.doHitSphere(hit);

			//スフィアキャストに起動タスクが無いとき
			if ((IsSkipHitSphere == false) && (isHitStartCommon(hit) == true)) {
				startActivate();
			}

			//ベクトルを設定
			setVector(hit);
		}

		//CollisionEnter
		public override void doOnContact() {
			// もし、接触タスクに起動が無いとき
			if (IsSkipOnContact == false) {
				// Contact activates unless the contact trigger is skipped; it applies no vector.
				startActivate();
			}
		}

		//モディファイアをセットアップ
		public override void setupModifier() {
			//レイキャストとスフィアキャストの少なくても１つに起動タスクが無いとき
			if ((IsSkipHitRay == false) || (IsSkipHitSphere == false) || (IsSkipOnContact == false)) {
				var Mod = new via.havok.LayerModifier();
				Mod.LayerId = HavokSystem.Layer.Rigidbody;
				Mod.setupRigidBody(RigidBody);
				Mod.request();
			}

			var Mod2 = new via.havok.BodyTypeModifier();
			// The body stays keyframed until startActivate switches it to dynamic.
			Mod2.setBodyType(via.havok.BodyTypeModifier.BodyType.Keyframed);
			Mod2.setupRigidBody(RigidBody);
			Mod2.request();
			//インパルスで使用するモディファイア
			ModImpulse = new via.havok.BodyImpulseModifier();
			ModImpulse.setupRigidBody(RigidBody);

			//ベクトルで使用するモディファイア
			ModVelocity = new via.havok.BodyVelocityModifier();
			ModVelocity.setupRigidBody(RigidBody);

			//トランスフォームで使用するモディファイア
			ModTransform = new via.havok.BodyTransformModifier();
			ModTransform.setupRigidBody(RigidBody);
		}

		//起動
		public override void startActivate() {
			//すでに起動が終わっている場合は実行しない
			if (IsDynamic == true) {
				return;
			}
			if (RigidBody == null) {
				return;
			}
			//物理的に静止している場合に外部からの衝撃で動作を起動
			if ((IsSkipHitRay == true) && (IsSkipHitSphere == true) && (IsSkipOnContact == true)) {
				var Mod = new via.havok.LayerModifier();
				Mod.LayerId = HavokSystem.Layer.Rigidbody;
				Mod.setupRigidBody(RigidBody);
				Mod.request();
			}
			var Mod2 = new via.havok.BodyTypeModifier();
			Mod2.setBodyType(via.havok.BodyTypeModifier.BodyType.Dynamic);
			Mod2.setupRigidBody(RigidBody);
			Mod2.request();

			//スタートベロシティがゼロでない時
			if (StartLinearVelocity != via.vec3.Zero) {
				//スタートアングラーがゼロでない時
				if (StartAngularVelocity != via.vec3.Zero) {
					ModVelocity.setVelocity(StartLinearVelocity, StartAngularVelocity);
					ModVelocity.request();
				}
				else {
					ModVelocity.setLinearVelocity(StartLinearVelocity);
					ModVelocity.request();
				}
			}

			// On first activation physics is switched on and the body is aligned to the joints,
			// restored first if IsResetJoint is set.
			if ((RigidBody != null) && (RigidBody.PhysicsActive == false)) {
				RigidBody.PhysicsActive = true;
				initTransform();
			}
			if (Motion != null) {
				Motion.Enabled = false;
			}

			//起動完了
			IsDynamic = true;
		}
		//リジットボディとジョイント位置を合わせる
		public void initTransform() {
			// Restores the joint snapshot before setToJoint, so the body is placed at the pose
			// from start rather than the current animated one.
			if (IsResetJoint) {
				foreach (var v in JointSaveList) {
					var joint = v.Joint;
					joint.LocalPosition = v.LocalPosition;
					joint.LocalRotation = v.LocalRotation;
				}
			}

			ModTransform.setToJoint();
			ModTransform.request();
		}
		//速度指定
		public void setVelocity(via.vec3 lvel) {
			startActivate();
			ModVelocity.setLinearVelocity(lvel);
			ModVelocity.request();
		}
		//速度指定
		public void setVelocity(via.vec3 lvel, via.vec3 avel) {
			startActivate();
			ModVelocity.setVelocity(lvel, avel);
			ModVelocity.request();
		}
		//力＆向き指定
		public void setImpulse(via.vec3 limp, via.vec3 aimp = default(via.vec3)) {
			startActivate();
			ModImpulse.setLinearImpulse(limp);
			// The angular impulse is sent only when aimp differs from its default.
			if (aimp != default(via.vec3)) {
				ModImpulse.setAngularImpulse(aimp);
			}
			ModImpulse.request();
		}

		//ベクトルを設定
		private void setVector(Hit hit) {
			// The vector goes to the single body named by the hit in Impulse or Velocity mode,
			// other modes apply nothing, and the effect is played in every case.
			switch (hit.Mode) {
				//インパルスで設定
				case (int)ModeType.Impulse:
					ModImpulse.setTargetIdCount(1);
					ModImpulse.TargetId[0] = hit.RigidBodyIndex;
					ModImpulse.setLinearImpulse(hit.Vector);
					ModImpulse.request();
					break;
				case (int)ModeType.Velocity:
					ModVelocity.setTargetIdCount(1);
					ModVelocity.TargetId[0] = hit.RigidBodyIndex;
					ModVelocity.setLinearVelocity(hit.Vector);
					ModVelocity.request();
					break;
			}
			//エフェクト再生
			callEffect(hit.AttackGameObject, hit.Position, hit.Vector, hit.Normal);
		}


		/// <summary>
		/// Like setVector, but applies at the hit position, plays no effect and does not activate.
		/// </summary>
		public void setVectorAt(Hit hit) {
			switch (hit.Mode) {
				//インパルスで設定
				case (int)ModeType.Impulse:
					ModImpulse.setTargetIdCount(1);
					ModImpulse.TargetId[0] = hit.RigidBodyIndex;
					ModImpulse.setImpulseAt(hit.Vector, hit.Position);
					ModImpulse.request();
					break;
				case (int)ModeType.Velocity:
					ModVelocity.setTargetIdCount(1);
					ModVelocity.TargetId[0] = hit.RigidBodyIndex;
					ModVelocity.setVelocityAt(hit.Vector, hit.Position);
					ModVelocity.request();
					break;
				default:
					break;
			}
		}

		//割れる
		private void setBreak() {
			// Breaking happens once; the timer is reset so update destroys the object
			// EraseTimerMax seconds later.
			if (IsBreak == true) {
				return;
			}
			if (this.ObjectEffectManager) {
				this.ObjectEffectManager.requestEffect(Effect.Break);
			}
			if (this.Mesh) {
				this.Mesh.Enabled = false;
			}
			if (this.RigidBody) {
				ModActivate.Activate = false;
				ModActivate.request();
			}
			//心配だからタイマーで強制削除
			EraseTimer = 0;
			IsBreak = true;
		}
	}
}
