/*
 * Orients an effect object from Euler angles given in degrees and can re-pin it to its parent each
 * late update. doStart turns Rot into a local rotation using the chosen axis order and looks for a
 * SequenceController on the parent. When IsModelNullRot is set, lateUpdate rebuilds that rotation,
 * puts the parent's world rotation in front of it and cancels the attach joint's rotation. A
 * non-empty PosParent moves the object onto the named parent joint.
 */
using via;

class TestEffectReferece : app.DoomsBehavior
{
	/// <summary>
	/// When true, lateUpdate reapplies Rot every frame relative to the parent and its attach joint.
	/// </summary>
	public bool	IsModelNullRot = false;
	public string	PosParent = "";

	public vec3		Rot = vec3.Zero;
	public app.MathEx.RotationOrder	Order = app.MathEx.RotationOrder.ZXY;

	app.SequenceController SeqController;

	protected override void doStart()
	{
		base.doStart();
		if (GameObject.Transform.Parent!=null)
		{
			SeqController = GameObject.Transform.Parent.GameObject.getComponent<app.SequenceController>();
		}

		mat4 rotMat = default(mat4);
		vec3 angle = app.MathEx.deg2rad(Rot);
		switch( Order)
		{
			case app.MathEx.RotationOrder.XYZ : rotMat = via.matrix.makeRotateXYZ(angle);break;
			case app.MathEx.RotationOrder.XZY : rotMat = via.matrix.makeRotateXZY(angle);break;
			case app.MathEx.RotationOrder.YXZ : rotMat = via.matrix.makeRotateYXZ(angle);break;
			case app.MathEx.RotationOrder.YZX : rotMat = via.matrix.makeRotateYZX(angle);break;
			case app.MathEx.RotationOrder.ZXY : rotMat = via.matrix.makeRotateZXY(angle);break;
			case app.MathEx.RotationOrder.ZYX : rotMat = via.matrix.makeRotateZYX(angle);break;
		}
		Quaternion rot = via.quaternion.makeRotationMatrix(rotMat);
		GameObject.Transform.LocalRotation = rot;
	}
	public override void update()
	{
		if (SeqController!=null)
		{
		}
	}

	public override void lateUpdate()
	{
		if (IsModelNullRot)
		{
			mat4 rotMat = default(mat4);
			vec3 angle = app.MathEx.deg2rad(Rot);
			switch( Order)
			{
				case app.MathEx.RotationOrder.XYZ : rotMat = via.matrix.makeRotateXYZ(angle);break;
				case app.MathEx.RotationOrder.XZY : rotMat = via.matrix.makeRotateXZY(angle);break;
				case app.MathEx.RotationOrder.YXZ : rotMat = via.matrix.makeRotateYXZ(angle);break;
				case app.MathEx.RotationOrder.YZX : rotMat = via.matrix.makeRotateYZX(angle);break;
				case app.MathEx.RotationOrder.ZXY : rotMat = via.matrix.makeRotateZXY(angle);break;
				case app.MathEx.RotationOrder.ZYX : rotMat = via.matrix.makeRotateZYX(angle);break;
			}
			Quaternion rot = via.quaternion.makeRotationMatrix(rotMat);
			// The parent's world rotation is applied in front of the local Euler rotation.
			Quaternion parentrot = GameObject.Transform.Parent.Rotation * rot;
			Joint joint = GameObject.Transform.Parent.getJointByName(GameObject.Transform.ParentJoint);
			// Multiplying by the inverse of the attach joint's rotation turns parent-times-rot
			// into a rotation local to that joint.
			GameObject.Transform.LocalRotation =  app.MathEx.inverse(joint.Rotation) *parentrot;
		}

		if (!string.IsNullOrEmpty(PosParent))
		{
			vec3 pos = default(vec3);
			Transform ObjTf = GameObject.Transform.Parent;

			Joint joint = ObjTf.getJointByName(PosParent);
			// If the parent has no joint with that name, the position is left unchanged.
			if (joint!=null)
			{
				pos = joint.Position;
				GameObject.Transform.Position =pos;
			}
		}
	}
	app.VFXTriggerTrack	TriggerTrackObj = new app.VFXTriggerTrack();
}
