/*
 * Tweens material parameters on the target object's Mesh from their current values to configured
 * targets over a set number of seconds. Each Setting gets a Worker at the same index. On start the
 * Worker finds the parameter, either as a matching MaterialParam or as a material and variable
 * index pair, and saves its current value as the start point. On later updates it interpolates by
 * the timer ratio and writes the result back. The Mesh is looked up on start and again on later
 * updates whenever it is null or no longer Valid. Unless NoWaitActionEnd is set, the action ends
 * once no Worker is still running.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.fsm;
using via.render;

namespace app
{
	[DisplayName("appFsm.ControlMaterial")]
	public class ControlMaterial : Action
	{
		public enum ParamType
		{
			Float4 = 1,
			Float = 2
		}

		/// <summary>
		/// The editor labels each entry as "MaterialName - VariableName". ValueF and ValueF4 are
		/// both tied to isValueF but with opposite flags, so their visibility switches with Type.
		/// </summary>
		[DynamicDisplayName("DispName")]
		private class Setting
		{
			[DynamicBrowsable("isValueF", true)]
			public float ValueF;

			/// <summary>
			/// A value of zero or less makes Worker.start write the target value at once instead of
			/// starting the timer.
			/// </summary>
			[DescriptionAttribute("何秒間かけて指定の値にするか")]
			public float Sec;

			[IgnoreDataMember]
			[Browsable(false)]
			private string DispName => MaterialName + " - " + VariableName;

			[IgnoreDataMember]
			[Browsable(false)]
			private bool isValueF => Type == ParamType.Float;

			[DescriptionAttribute("マテリアル名")]
			public string MaterialName = "";

			[DescriptionAttribute("変数名")]
			public string VariableName = "";

			[DescriptionAttribute("変数の種類")]
			public ParamType Type = ParamType.Float;

			[DynamicBrowsable("isValueF", false)]
			public Float4 ValueF4 = Float4.Zero;
		}

		/// <summary>
		/// Runtime state for one Setting: the parameter it resolved to, the start value captured by
		/// save, and the timer that drives interpolation.
		/// </summary>
		private class Worker
		{
			public Setting Target;

			public MaterialParam MaterialParam;

			/// <summary>
			/// True when either lookup has succeeded. The index pair is checked first, and a
			/// non-null MaterialParam also counts.
			/// </summary>
			public bool isValid
			{
				get
				{
					if (MatIndex >= 0 && ValueIndex >= 0)
					{
						return true;
					}
					return MaterialParam != null;
				}
			}

			public bool IsStarted { get; private set; }

			public int MatIndex = -1;

			public int ValueIndex = -1;

			public float ValueF;

			public Float4 ValueF4 = Float4.Zero;

			public TinyTimer Timer = new TinyTimer();

			public Worker(Setting setting)
			{
				Target = setting;
			}

			/// <summary>
			/// Resolves the target parameter and records its current value as the start of the
			/// tween. It returns false after logging candidate names when neither lookup succeeds.
			/// </summary>
			public bool save(ActionArg arg, Mesh mesh)
			{
				bool result = false;
				// The loop does not break, so if several entries match, the last one is kept.
				foreach (MaterialParam material in mesh.Materials)
				{
					if (!(Target.MaterialName != material.MaterialName) && !(Target.VariableName != material.VariableName))
					{
						MaterialParam = material;
						result = true;
					}
				}
				int materialIndex = -1;
				Mesh.WrappedArrayContainer_MaterialNames materialNames;
				if (!result)
				{
					materialNames = mesh.MaterialNames;
					// Index lookup is the fallback when no MaterialParam matches; materialIndex records the
					// material even if the variable is missing, to pick the error text.
					for (int i = 0; i < materialNames.Count; i++)
					{
						if (!(materialNames[i] != Target.MaterialName))
						{
							materialIndex = i;
							// This break leaves only the variable loop. The outer loop keeps
							// scanning, so a later material with the same name can overwrite
							// MatIndex and ValueIndex.
							for (uint variableIndex = 0u; variableIndex < mesh.getMaterialVariableNum((uint)i); variableIndex++)
							{
								if (!(mesh.getMaterialVariableName((uint)i, variableIndex) != Target.VariableName))
								{
									MatIndex = i;
									ValueIndex = (int)variableIndex;
									break;
								}
							}
						}
					}
				}
				if (!isValid)
				{
					if (materialIndex >= 0)
					{
						debug.errorLine(arg.OwnerGameObject.Name + "の Mesh の MaterialName：" + Target.MaterialName + " は見つかりましたが、 VariableName : " + Target.VariableName + " がありません");
						debug.errorLine("VariableNameの候補:");
						for (uint variableIndex = 0u; variableIndex < mesh.getMaterialVariableNum((uint)materialIndex); variableIndex++)
						{
							debug.errorLine("  " + mesh.getMaterialVariableName((uint)materialIndex, variableIndex));
						}
					}
					else
					{
						debug.errorLine(arg.OwnerGameObject.Name + "のMeshに、MaterialName：" + Target.MaterialName + " がありません");
						debug.errorLine("MaterialNameの候補:");
						materialNames = mesh.MaterialNames;
						foreach (string item in materialNames)
						{
							debug.errorLine("  " + item);
						}
					}
					return false;
				}
				// The start value is whatever the material holds now, so the tween begins from the
				// current visual state.
				if (MaterialParam != null)
				{
					switch (Target.Type)
					{
					case ParamType.Float:
						ValueF = MaterialParam.ValueF;
						break;
					case ParamType.Float4:
						ValueF4 = MaterialParam.ValueF4;
						break;
					}
				}
				else
				{
					uint matIdx = (uint)MatIndex;
					uint valueIdx = (uint)ValueIndex;
					switch (Target.Type)
					{
					case ParamType.Float:
						ValueF = mesh.getMaterialFloat(matIdx, valueIdx);
						break;
					case ParamType.Float4:
						ValueF4 = mesh.getMaterialFloat4(matIdx, valueIdx);
						break;
					}
				}
				return true;
			}

			/// <summary>
			/// If mesh is null, save is skipped but the worker still proceeds. With Sec above zero
			/// the timer runs and update retries save once a mesh exists. With Sec at zero or
			/// below, end calls setValue, which returns early while no parameter has been resolved.
			/// </summary>
			public void start(ActionArg arg, Mesh mesh)
			{
				IsStarted = false;
				if ((Component)(object)mesh != null && !save(arg, mesh))
				{
					return;
				}
				if (Target.Sec > 0f)
				{
					IsStarted = true;
					// Counts up, so timerRatio rises toward 1 as the configured seconds pass.
					Timer.set(math.max(0f, Target.Sec), false, TinyTimer.Mode.Up);
				}
				else
				{
					end(mesh);
				}
			}

			/// <summary>
			/// Interpolates with the timer ratio, for example start 0, target 10 and ratio 0.25
			/// write 2.5. When the timer reports completion, end writes the exact target instead.
			/// </summary>
			public void update(ActionArg arg, Mesh mesh)
			{
				if (IsStarted)
				{
					if (!isValid && (Component)(object)mesh != null)
					{
						save(arg, mesh);
					}
					if (Timer.checkUpdate(false))
					{
						end(mesh);
					}
					else
					{
						setValue(mesh, Timer.timerRatio);
					}
				}
			}

			/// <summary>
			/// Writing ratio 1 makes the final value equal the target exactly, whatever the last
			/// ratio was.
			/// </summary>
			private void end(Mesh mesh)
			{
				setValue(mesh, 1f);
				IsStarted = false;
			}

			/// <summary>
			/// The ratio is clamped to 0..1. MaterialParam is used in preference to the index pair,
			/// and a Float4 is interpolated one component at a time.
			/// </summary>
			private void setValue(Mesh mesh, float ratio)
			{
				if (!isValid)
				{
					return;
				}
				ratio = MathEx.clamp01(ratio);
				if (MaterialParam != null)
				{
					switch (Target.Type)
					{
					case ParamType.Float:
					{
						float value = math.lerp(ValueF, Target.ValueF, ratio);
						MaterialParam.ValueF = value;
						break;
					}
					case ParamType.Float4:
					{
						Float4 valueF4 = Float4.Zero;
						valueF4.x = math.lerp(ValueF4.x, Target.ValueF4.x, ratio);
						valueF4.y = math.lerp(ValueF4.y, Target.ValueF4.y, ratio);
						valueF4.z = math.lerp(ValueF4.z, Target.ValueF4.z, ratio);
						valueF4.w = math.lerp(ValueF4.w, Target.ValueF4.w, ratio);
						MaterialParam.ValueF4 = valueF4;
						break;
					}
					}
					return;
				}
				uint matIndex = (uint)MatIndex;
				uint valueIndex = (uint)ValueIndex;
				switch (Target.Type)
				{
				case ParamType.Float:
				{
					float value = math.lerp(ValueF, Target.ValueF, ratio);
					mesh.setMaterialFloat(matIndex, valueIndex, value);
					break;
				}
				case ParamType.Float4:
				{
					Float4 valueF = Float4.Zero;
					valueF.x = math.lerp(ValueF4.x, Target.ValueF4.x, ratio);
					valueF.y = math.lerp(ValueF4.y, Target.ValueF4.y, ratio);
					valueF.z = math.lerp(ValueF4.z, Target.ValueF4.z, ratio);
					valueF.w = math.lerp(ValueF4.w, Target.ValueF4.w, ratio);
					mesh.setMaterialFloat4(matIndex, valueIndex, valueF);
					break;
				}
				}
			}
		}

		/// <summary>
		/// When true, start signals the end immediately and the workers keep animating on later
		/// updates. The all-finished check in update is then skipped.
		/// </summary>
		[Description("アクションの終了を待つか")]
		[DataMember]
		private bool NoWaitActionEnd;

		[DataMember]
		[Description("制御対象")]
		private ObjectSet TargetObject = new ObjectSet();

		[DataMember]
		[Description("設定")]
		private List<Setting> Settings = new List<Setting>();

		/// <summary>
		/// Matches Settings by index. Workers are added in start when missing and are never
		/// removed, so they are reused across runs.
		/// </summary>
		private List<Worker> Workers = new List<Worker>();

		/// <summary>
		/// Set in start so that the first update after start does not step the workers. The end
		/// check still runs, so settings that finished instantly can end the action on that first
		/// update.
		/// </summary>
		private bool IsFirst;

		private Mesh Mesh;

		public override void start(ActionArg arg)
		{
			base.start(arg);
			updateMesh(arg);
			IsFirst = true;
			for (int i = 0; i < Settings.Count; i++)
			{
				if (Workers.Count <= i)
				{
					Workers.Add(new Worker(Settings[i]));
				}
				Workers[i].start(arg, Mesh);
			}
			if (NoWaitActionEnd)
			{
				arg.notifyActionEnd();
			}
		}

		public override void update(ActionArg arg)
		{
			base.update(arg);
			if (!IsFirst)
			{
				updateMesh(arg);
				foreach (Worker worker in Workers)
				{
					worker.update(arg, Mesh);
				}
			}
			if (!NoWaitActionEnd)
			{
				bool allEnded = true;
				foreach (Worker worker2 in Workers)
				{
					if (worker2.IsStarted)
					{
						allEnded = false;
						break;
					}
				}
				if (allEnded)
				{
					arg.notifyActionEnd();
				}
			}
			IsFirst = false;
		}

		private void updateMesh(ActionArg arg)
		{
			if ((Component)(object)Mesh != null && Mesh.Valid)
			{
				return;
			}
			// Cleared before the lookup so that a failed lookup leaves null rather than a stale,
			// invalid component.
			Mesh = null;
			if (TargetObject.update())
			{
				GameObject obj = TargetObject.obj;
				if (obj != null)
				{
					Mesh = obj.getComponent<Mesh>();
					if ((Component)(object)Mesh == null)
					{
						debug.errorLine(arg.OwnerGameObject.Name + "のControlMaterialに指定したGameObjectにMeshがありません");
					}
				}
			}
		}
	}
}
