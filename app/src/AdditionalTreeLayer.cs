using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;

namespace app
{
	// AdditionalTreeLayer.cs Behavior to the Main GameObject that has the Motion component

	[UpdateOrder(-5)]
	[MenuCategory("Behavior/Animation")]
	public class AdditionalTreeLayer : DoomsBehavior
	{
		public enum PriorityLevel
		{
			None, Low, Middle, High,
		}

		private enum State
		{
			None,
			Start, EaseIn, LoopCk, ClipEnd, EaseOut,
			End, Deactivate,
		}

		private class Task
		{
			public int Id = 0;
			public bool Active = false;
			public State State = State.None;
			public float Weight = 0.0f;
			public bool IsLoop = false;
			public PriorityLevel Priority = PriorityLevel.None;

			public float BlendScale = 1.0f;
			public float EaseInSec = 0.6f;
			public float EaseOutSec = 0.6f;

			public UInt32 BankId = 0;
			public UInt32 MotionId = 0;
			public UInt32 MaskId = 0;
			public BlendMode BlendMode;

			public TreeLayer Layer = null;
			public GameObject Owner = null;

			private ChangeMotionParam ChangeMotParam = new ChangeMotionParam();

			public void changeMotion()
			{
				ChangeMotParam.clear();
				ChangeMotParam.BankID = BankId;
				ChangeMotParam.MotionID = MotionId;
				ChangeMotParam.JointMaskID = MaskId;
				ChangeMotParam.BlendMode = BlendMode;

				Layer.changeMotionApp(Owner, ChangeMotParam);
			}
		}

		public UInt32 AdditionalLayerNum = 5;
		private UInt32 AdditionalLayerTop;
		private Motion Motion;
		private List<Task> TaskList = new List<Task>();
		private List<Task> RequestList = new List<Task>();

		private UInt32 UniqueIdTop = 0;

		private TreeLayer emptyLayer = null;

		public bool IsDebugDraw;

		protected override void doStart()
		{
			Motion = GameObject.getComponent<Motion>();

			uint layerNum = Motion.getLayerCount();
			AdditionalLayerTop = layerNum;

			Motion.setLayerCount(AdditionalLayerTop + AdditionalLayerNum);
			emptyLayer = null;

			for (int i = 0; i < AdditionalLayerNum; i++)
			{
				Motion.Layer[(int)AdditionalLayerTop + i] = emptyLayer;
			}

			initHip();
		}

		public override void update()
		{
			rebuildTaskList();
			execTaskList();
		}

		public override void lateUpdate()
		{
			procHip();
		}


		/// <summary>
		/// Runs once per update before execTaskList, so a task made inactive in one frame is only
		/// dropped from the list in the next update.
		/// </summary>
		private void rebuildTaskList()
		{
			// You can stop playing while playback is in progress, so delete invalid tasks once.
			bool isRemove = false;
			// Walks backwards so that RemoveAt does not shift the tasks still to be checked.
			for (int i = TaskList.Count - 1; i >= 0; i--)
			{
				Task task = TaskList[i];
				// Delete inactive tasks
				if (task.Active == false)
				{
					TaskList.RemoveAt(i);
					isRemove = true;
				}
			}

			// Inserted in order of priority
			bool isRequest = false;
			foreach (Task rtask in RequestList)
			{
				// TaskList is kept in ascending priority, so index 0 is always the lowest. The new
				// task goes after the last task whose priority is lower or equal. For example,
				// inserting Middle into [Low, Middle, High] places it at index 2, after the older
				// Middle task.
				int insertTo = 0;

				for (int i = 0; i < TaskList.Count; i++)
				{
					Task task = TaskList[i];
					if (task.Priority <= rtask.Priority)
					{
						insertTo = i+1;
					}
				}

				if (insertTo < TaskList.Count)
				{
					TaskList.Insert(insertTo, rtask);
				}
				else
				{
					TaskList.Add(rtask);
				}

				if (TaskList.Count > AdditionalLayerNum)
				{
					debug.warningLine("@AdditionalLayerController TaskList.Count > AdditionalLayerNum");

					// Trimming from index 0 drops the lowest priority first, and among equal
					// priorities the oldest. A task that was just requested can be dropped this
					// way, and getTask will then no longer find its ID.
					while (TaskList.Count > AdditionalLayerNum)
					{
						// Delete from the lowest priority items
						Task task2 = TaskList[0];
						TaskList.Remove(task2);
					}
				}

				isRequest = true;
			}

			if (isRequest)
			{
				RequestList.Clear();
			}

			// Layers are rebound only when the list changed, because each task's list index
			// decides which motion layer it occupies.
			if (isRemove || isRequest)
			{
				rebuildLayer();
			}
		}

		/// <summary>
		/// Advances each active task by one state per frame: Start, EaseIn, LoopCk or ClipEnd,
		/// EaseOut, End, Deactivate. After that, rebuildTaskList removes it.
		/// </summary>
		private void execTaskList()
		{
			bool hasNoLayer;
			float time;
			float endFrame;

			foreach (Task task in TaskList)
			{
				if (task.Active)
				{
					if (task.State != State.End)
					{
						if (task.State != State.Deactivate)
						{
							// Layers without information in the blend do not operate
							hasNoLayer = false;

							// A task whose layer is no longer bound to the Motion is forced to
							// End, so it is never weighted or reused.
							foreach (TreeLayer layer in Motion.Layer)
							{
								if (task.Layer == layer)
								{
									hasNoLayer = true;
								}
							}

							if (hasNoLayer == false)
							{
								debug.warningLine("@AdditionalLayerController task.Layer != Motion.Layer");
								task.State = State.End;
							}
						}
					}

					switch (task.State)
					{
						// The motion is changed only here, once per task. Later states only move
						// the weight.
						case State.Start:
							task.changeMotion();
							task.Weight = 0.0f;
							task.State = State.EaseIn;

							// An ease-in time of zero or less skips EaseIn. This also avoids
							// dividing by it.
							if (task.EaseInSec <= 0)
							{
								// Immediate weight 1.0 change
								task.Weight = 1.0f;
								task.State = State.LoopCk;
							}

							// Reflect the change in motion immediately
							task.Layer.BlendRate = task.Weight * task.BlendScale;

							break;
						case State.EaseIn:
							// Weight grows by frame time divided by ease-in time. With 0.6 s at
							// 1/60 s per frame, it reaches 1.0 after about 36 frames.
							task.Weight = task.Weight + (Application.ElapsedSecond / task.EaseInSec);

							if (task.Weight > 1.0f)
							{
								task.State = State.LoopCk;
								task.Weight = 1.0f;
							}

							// Reflect the change in motion immediately
							task.Layer.BlendRate = task.Weight * task.BlendScale;

							break;
						case State.LoopCk:
						case State.ClipEnd:
							time = task.Layer.NormalizeTime;
							// The clip starts easing out early enough for the fade to finish by
							// its end. The 0.01 s margin keeps the fade from being cut short at
							// the last frame.
							endFrame = task.Layer.getNormalizedEaseOutFrame(task.EaseOutSec + 0.01f); // Add a small margin to the ease-out time.

							if (task.IsLoop == false)
							{
								if (time >= endFrame)
								{
									task.State = State.EaseOut;

									if (task.EaseOutSec <= 0)
									{
										task.Weight = 0.0f;
										task.State = State.End;
									}
								}
							}
							else
							{
								// Looping clips never ease out by themselves. Past 90% of the loop
								// they are marked ClipEnd, which isEnd reports as finished, but
								// they keep playing until stopPlaying or killPlaying is called.
								if (time > 0.9f)
								{
									task.State = State.ClipEnd;
								}
							}

							// Reflect the change in motion immediately
							task.Layer.BlendRate = task.Weight * task.BlendScale;

							break;
						case State.EaseOut:
							// EaseOut starts from whatever weight the task has. A stop during
							// ease-in therefore fades from below 1.0.
							task.Weight = task.Weight - (Application.ElapsedSecond / task.EaseOutSec);
							if (task.Weight < 0.0f)
							{
								task.State = State.End;
								task.Weight = 0.0f;
							}

							// Reflect the change in motion immediately
							task.Layer.BlendRate = task.Weight * task.BlendScale;

							break;
						case State.End:
							// The layer is silenced and emptied here. Active is cleared one frame
							// later in Deactivate.
							task.State = State.Deactivate;
							task.Layer.BlendRate = 0.0f;
							task.Layer.changeMotionAppToEmpty(GameObject);
							break;
						case State.Deactivate:
							task.Active = false;
							break;
						default:
							break;
					}
				}
			}
		}

		/// <summary>
		/// Request playback
		/// </summary>
		/// <param name="priority"></param>
		/// <returns>playing ID</returns>
		private int requestTask(PriorityLevel priority)
		{
			// Each request gets its own new TreeLayer, so tasks never share a layer.
			TreeLayer layer = new TreeLayer();
			layer.BlendRate = 0.0f;

			Task task = new Task();
			task.Layer = layer;
			task.Priority = priority;
			task.Owner = GameObject;

			// Register the task and the unique ID of the task.
			lock (GameObject)
			{
				// IDs come from a counter that only increases, starting at 0. They are not reused
				// within one component.
				task.Id = (int)UniqueIdTop++;
				RequestList.Add(task);
			}

			return task.Id;
		}

		/// <summary>
		/// Get Task
		/// </summary>
		/// <param name="id">idの取得</param>
		/// <returns></returns>
		private Task getTask(int id)
		{
			foreach (Task task in TaskList)
			{
				if (task.Id == id)
				{
					return task;
				}
			}

			foreach (Task rtask in RequestList)
			{
				if (rtask.Id == id)
				{
					return rtask;
				}
			}

			return null;
		}

		/// <summary>
		/// Rebuild layer data
		/// </summary>
		private void rebuildLayer()
		{
			// Slot i of the added layers always holds TaskList[i]. Slots beyond the task count get
			// emptyLayer.
			for (int i = 0; i < AdditionalLayerNum; i++)
			{
				if (i < TaskList.Count)
				{
					Task task = TaskList[i];
					Motion.Layer[(int)AdditionalLayerTop + i] = task.Layer;
				}
				else
				{
					Motion.Layer[(int)AdditionalLayerTop + i] = emptyLayer;
				}
			}
		}

		private void debugPrint()
		{
			if (TaskList.Count <= 0)
			{
				return;
			}

			string data = "";
			data += "ListNum = " + TaskList.Count;
			data += " ";

			for (int i = 0; i < AdditionalLayerNum; i++)
			{
				TreeLayer layer = Motion.Layer[(int)AdditionalLayerTop + i];

				if (layer != null)
				{
					if (layer.BlendRate > 0)
					{
						data += "[" + i + "]";
						data += " mid = ";
						data += layer.MotionID;
						data += " rate = ";
						data += layer.BlendRate;
						data += ", ";
					}
				}
			}

			System.Console.WriteLine(data);
		}

		private string _hipDummyName = "Hip_dummy";
		private uint _hipDummyHash;
		private Joint _hipJoint;
		private Joint _footL;
		private Joint _footR;
		private Joint _thighL;
		private Joint _thighR;
		private IK2Bone _footIkL;
		private IK2Bone _footIkR;
		/// <summary>
		/// Must run after the skeleton and the IKFootL and IKFootR children exist. Joints that are
		/// not found stay null.
		/// </summary>
		private void initHip()
		{
			_hipDummyHash = str.makeHash(_hipDummyName);

			// This current Behavior needs to be assigned to the Player
			_hipJoint = GameObject.Transform.getJointByHash(HumanJoint.Hash.Hip);
			_footL = GameObject.Transform.getJointByHash(HumanJoint.Hash.L_Foot);
			_footR = GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Foot);
			_thighL = GameObject.Transform.getJointByHash(HumanJoint.Hash.L_Thigh);
			_thighR = GameObject.Transform.getJointByHash(HumanJoint.Hash.R_Thigh);
			_footIkL = Util.getComponentInChildren<IK2Bone>(GameObject, "IKFootL");
			_footIkR = Util.getComponentInChildren<IK2Bone>(GameObject, "IKFootR");
		}


		/// <summary>
		/// Runs in lateUpdate, after the layers have posed the skeleton. Foot and thigh positions
		/// are read before the hip is moved, so the IK can put the feet back where the animation
		/// left them.
		/// </summary>
		private void procHip()
		{
			bool isSetted = false;

			// Without the left foot joint, no hip correction or foot IK is applied.
			if (_footL == null)
			{
				return;
			}

			vec3 footPosL = _footL.Position;
			Quaternion footRotL = _footL.Rotation;
			vec3 footPosR = _footR.Position;
			Quaternion footRotR = _footR.Rotation;

			vec3 thighPosL = _thighL.Position;
			vec3 thighPosR = _thighR.Position;

			// Hip direction control since the result of procIK goes into hip
			float yaw = 0.0f;
			mat4 matHip = matrix.makeRotateQuaternion(_hipJoint.LocalRotation);
			vec3 axisX = matHip.getAxisX();
			vec3 axisY = matHip.getAxisY();
			vec3 axisZ = matHip.getAxisZ();

			// Rebuilds a frame from the hip's local Y axis and world Z. Yaw is the signed angle
			// between that frame's Z axis and the hip's Z axis, and the sign comes from the cross
			// product measured against the hip Y axis.
			mat4 newMat = MathEx.makeMatrixYZ(axisY, vec3.AxisZ, default(vec3));

			vec3 targZ = newMat.getAxisZ();
			float ccc = MathEx.angle(targZ, axisZ);
			vec3 xxx = vector.cross(targZ, axisZ);

			if (vector.dot(xxx, axisY) < 0)
			{
				ccc *= -1;
			}

			yaw = ccc;

			float weight = 0;
			vec3 motPos = vec3.Zero;
			Quaternion motRot = Quaternion.Identity;

			// Only layers whose clip animates the Hip_dummy joint contribute. Layers are folded in
			// slot order, each blended toward its own pose by its BlendRate, so later slots have
			// the final say. The overall weight is the largest BlendRate among them.
			for (int i = 0; i < AdditionalLayerNum; i++)
			{
				TreeLayer layer = Motion.getLayerApp((int)AdditionalLayerTop + i);
				if (layer != null)
				{
					int jointIndex = layer.getJointIndexByNameHash(_hipDummyHash);
					if (jointIndex >= 0)
					{
						bool isPos = layer.isPositionAnimated(jointIndex);
						bool isRot = layer.isRotationAnimated(jointIndex);

						vec3 motPos2 = layer.getLocalPosition(jointIndex);
						Quaternion motRot2 = layer.getLocalRotation(jointIndex);

						if (layer.BlendRate > 0)
						{
							if (isPos)
							{
								motPos = vector.lerp(motPos, motPos2, layer.BlendRate);
								isSetted = true;
							}

							if (isRot)
							{
								motRot = quaternion.lerp(motRot, motRot2, layer.BlendRate);
								isSetted = true;
							}

							if (layer.BlendRate > weight)
							{
								weight = layer.BlendRate;
							}
						}
					}
				}
			}

			if (isSetted)
			{
				mat4 deltaRotX = matrix.makeRotateY(yaw);
				Quaternion deltaRot = quaternion.makeRotationMatrix(deltaRotX); // This method is because there is processing with matrix
				motRot = deltaRot * motRot;

				_hipJoint.LocalPosition += motPos;
				// The dummy rotation, turned by the yaw, is blended onto the hip by the strongest
				// layer weight. The dummy position is added in full.
				_hipJoint.LocalRotation = quaternion.slerp(_hipJoint.LocalRotation, motRot, weight);

				// Measures against cases where the distance between the root and the foot is too far for it to reach naturally, and the foot part is sinking
				{
					// Leg reach is taken from the pose before the hip moved, and the post-move
					// distance is compared against it.
					float thighLenL = (footPosL - thighPosL).length();
					float thighLenR = (footPosR - thighPosR).length();

					vec3 dirL = footPosL - _thighL.Position;
					float chkLenL = 0;

					vec3 dirR = footPosR - _thighR.Position;
					float chkLenR = 0;

					if (dirL.length() > thighLenL)
					{
						vec3 dirL2 = dirL.normalize() * thighLenL;
						vec3 targL = footPosL - dirL2;
						// Measuring the overshoot on the y axis
						chkLenL = (targL - _thighL.Position).y;
					}

					if (dirR.length() > thighLenR)
					{
						vec3 dirR2 = dirR.normalize() * thighLenR;
						vec3 targR = footPosR - dirR2;
						// Measuring the overshoot on the y axis
						chkLenR = (targR - _thighR.Position).y;
					}

					// The more negative of the two leg offsets is used, scaled by 1.2. For
					// example, an offset of -0.05 changes hip y by -0.06.
					if (chkLenL < 0 || chkLenR < 0)
					{
						float chkLen = chkLenL;
						if (chkLenR < chkLenL)
						{
							chkLen = chkLenR;
						}

						vec3 tpos = _hipJoint.LocalPosition;
						// The Hip can be raised according to the foot that was last removed from the ground.
						tpos.y += chkLen * 1.2f;
						_hipJoint.LocalPosition = tpos;
					}
				}
			}

			// Foot IK runs only when a layer drove the hip, pinning both feet to their positions
			// and rotations from before the hip change.
			if (isSetted)
			{
				_footIkL.Transition = 1.0f;
				_footIkL.Target.Position = footPosL;
				_footIkL.Target.Rotation = footRotL;
				_footIkL.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
				_footIkL.calc();

				_footIkR.Transition = 1.0f;
				_footIkR.Target.Position = footPosR;
				_footIkR.Target.Rotation = footRotR;
				_footIkR.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
				_footIkR.calc();
			}
		}

		/// <summary>
		/// You can play it from the specified ID by specifying the number of Tree Layers by AdditionalLayerNum
		/// </summary>
		/// <param name="priority"></param>
		/// <param name="bankId"></param>
		/// <param name="motionId"></param>
		/// <param name="isLoop">Do you want this animation to loop? If it's a one-shot clip, please make it false. Set it to true if you want to loop.</param>
		/// <param name="jointMaskId"></param>
		/// <param name="blendMode"></param>
		/// <param name="easeIn"></param>
		/// <param name="easeOut"></param>
		/// <param name="blendScale">stock rate</param>
		/// <returns>Return id to be controlled externally</returns>
		public int startPlaying(PriorityLevel priority, UInt32 bankId, UInt32 motionId, bool isLoop, UInt32 jointMaskId = 0, BlendMode blendMode = default(BlendMode), float easeIn = 0.6f, float easeOut = 0.6f, float blendScale = 1.0f)
		{
			// If the Motion had no layers before doStart, nothing is queued and 0 is returned.
			if ((float)AdditionalLayerTop <= 0)
			{
				return 0;
			}

			// Get an unused layer
			int id = requestTask(priority);
			Task task = getTask(id);

			if (task == null)
			{
				return -1;
			}

			// Most settings are applied after the task is queued. This is only valid because the
			// task is not evaluated until the next update.
			task.Id = id;
			task.Active = true;
			task.State = State.Start;
			task.IsLoop = isLoop;
			task.BankId = bankId;
			task.MotionId = motionId;
			task.MaskId = jointMaskId;
			task.BlendMode = blendMode;
			task.EaseInSec = easeIn;
			task.EaseOutSec = easeOut;
			task.BlendScale = blendScale;

			return id;
		}

		/// <summary>
		/// Smooth stop
		/// </summary>
		/// <param name="id"></param>
		public void stopPlaying(int id)
		{
			Task task = getTask(id);
			if (task == null)
			{
				return;
			}

			// Ease-out time of zero or less skips the fade and goes straight to End.
			task.State = State.EaseOut;
			if (task.EaseOutSec <= 0)
			{
				task.State = State.End;
			}
		}

		/// <summary>
		/// Stop immediately
		/// </summary>
		/// <param name="id"></param>
		public void killPlaying(int id)
		{
			Task task = getTask(id);
			if (task == null)
			{
				return;
			}

			// End clears the blend rate and empties the layer on the next update, with no fade.
			task.State = State.End;
		}

		/// <summary>
		/// Stays true through End and Deactivate until the task is removed from the list.
		/// </summary>
		public bool isPlaying(int id)
		{
			Task task = getTask(id);
			if (task == null)
			{
				return false;
			}

			if (task.Active)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Is the playback finished?
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public bool isEnd(int id)
		{
			if (isPlaying(id))
			{
				Task task = getTask(id);
				switch (task.State)
				{
					case State.ClipEnd:
					case State.EaseOut:
					case State.End:
						return true;
				}

				return false;
			}

			return true;
		}


		/// <summary>
		/// Layer number controlled by Task ID
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public int getLayerNo(int id)
		{
			Task task = getTask(id);
			if (task != null)
			{
				return (int)task.Layer.LayerNo;
			}

			return -1;
		}
	}
}
