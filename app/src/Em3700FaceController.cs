/*
 * Drives face material float parameters from a single blend rate. doStart registers each
 * configured material and variable name with a child MaterialIndexGetter. Each update then writes,
 * for every resolved index, a value interpolated between that entry's MinRate and MaxRate.
 * lateUpdate takes the rate from the sequence's Em3700 track, so a rate set in one frame is
 * applied on the next update.
 */
using System.Collections.Generic;
using via.attribute;

namespace app
{
	public class Em3700FaceController : DoomsBehavior
	{
		// マテリアル制御情報
		public class MaterialControl
		{
			public MaterialIndexGetter.TargetMaterialData TargetName;
			public float MinRate;
			/// <summary>
			/// Value written at blend rate 1; MinRate is the value written at blend rate 0.
			/// </summary>
			public float MaxRate = 1f;
		}

		[DataMember]
		private List<MaterialControl> MaterialList = new List<MaterialControl>();
		private MaterialIndexGetter FaceMaterialIndexGetter;
		private float FaceBlendRate;
		private SequenceController SequenceController;
		private SequenceTrackObject.Em3700Track Em3700Track = new SequenceTrackObject.Em3700Track();

		/*-------------------------------- 
		|	Awake                      |
		--------------------------------*/
		protected override void doAwake()
		{
			// super呼び出し
			base.doAwake();
			this.SequenceController = GameObject.getComponent<SequenceController>();
		}	// doAwake()

		/*-------------------------------- 
		|	Start                      |
		--------------------------------*/
		protected override void doStart()
		{
			// super呼び出し
			base.doStart();
			FaceMaterialIndexGetter = Util.getComponentInChildren<MaterialIndexGetter>(GameObject);
			foreach (MaterialControl control in MaterialList)
			{
				FaceMaterialIndexGetter.inputTargetName(control.TargetName.MaterialName, control.TargetName.VariableName);
			}
			FaceMaterialIndexGetter.setIndexList();
			// Starting at 1 means MaxRate is written until a sequence track supplies a rate.
			FaceBlendRate = 1f;
		}	// doStart()

		/*-------------------------------- 
		|	Update                     |
		--------------------------------*/
		public override void update()
		{
			updateMaterialValue();
		}	// update()

		/*-------------------------------- 
		|	LateUpdate                 |
		--------------------------------*/
		public override void lateUpdate()
		{
			// A track that is not set, or that holds a negative rate, leaves the last rate in
			// place, so a negative value means no change.
			this.SequenceController.foreachTrackObj<SequenceTrackObject.Em3700Track>(0, Em3700Track, (SequenceTrackObject.Em3700Track obj) =>
			{
				if (!obj.IsSet)
				{
					return;
				}
				if (obj.FaceChangeBlendRate < 0f)
				{
					return;
				}
				FaceBlendRate = obj.FaceChangeBlendRate;
			});
		}	// lateUpdate()

		/*-------------------------------- 
		|	UpdateMaterialValue        |
		--------------------------------*/
		protected void updateMaterialValue()
		{
			// Also covers update running before doStart has found the getter.
			if (FaceMaterialIndexGetter == null)
			{
				return;
			}

			for (int index = 0; index < FaceMaterialIndexGetter.TargetName.Count; index++)
			{
				uint? materialIndex = FaceMaterialIndexGetter.getMaterialIndex(index);
				uint? variableIndex = FaceMaterialIndexGetter.getVariableIndex(index);
				if (!materialIndex.HasValue || !variableIndex.HasValue)
				{
					continue;
				}

				string materialName = FaceMaterialIndexGetter.TargetName[index].MaterialName;
				string variableName = FaceMaterialIndexGetter.TargetName[index].VariableName;
				// The matching entry is found by both names. For example, with MinRate 0.2,
				// MaxRate 1 and a blend rate of 0.5, the written value is 0.2 + 0.5 × 0.8 = 0.6.
				MaterialControl control = MaterialList.Find((MaterialControl mat) =>
				{
					return mat.TargetName.MaterialName == materialName && mat.TargetName.VariableName == variableName;
				});

				if (control != null)
				{
					// ブレンド率に応じて値を補間
					float value = via.math.lerp(control.MinRate, control.MaxRate, FaceBlendRate);
					FaceMaterialIndexGetter.MeshRef.setMaterialFloat(materialIndex.Value, variableIndex.Value, value);
				}
			}
		}	// updateMaterialValue()
	}
}
