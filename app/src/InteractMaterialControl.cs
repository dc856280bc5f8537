/*
 * Drives shader parameters on the materials of one mesh through a small state machine. awake finds
 * or creates a MaterialIndexGetter, records per material the lookups for three parameter names,
 * and notes which materials carry the flag variable; start then enters Wait. chageStatus sets the
 * start, target and per-second rate of Intensity and writes the parameters at once. update keeps
 * stepping Intensity by elapsed time outside Wait and Stay. On reaching the target, endAnimation
 * chains Lock to Stay, UnLock to Wait, and Choise to ChoiseEnd and then Wait. Writes reach only
 * materials listed in TargetMaterialIndex.
 */
using System.Collections.Generic;
using via;
using via.attribute;

using via.render;

namespace app
{
	/// <summary>
	/// インタラクトMeshのマテリアル制御
	/// </summary>
	public class InteractMaterialControl : via.Behavior
	{
		/// <summary>
		/// 制御ステータス
		/// </summary>
		public enum Status
		{
			/// <summary>
			/// None is the starting value, so the first chageStatus(Wait) passes the same-state
			/// guard and writes the resting parameters.
			/// </summary>
			None = 0,
			Wait,//待機
			Stay,//停止
			Lock,//ロック時
			UnLock,//アンロック時
			Choise,//選択時
			ChoiseEnd,//待機に戻る
		};

		/// <summary>
		/// 制御する変数（雷みたいな座標とか、フラグでON/OFFとか）
		/// </summary>
		public struct Variable {
			/// <summary>
			/// Current moves toward Target by Add per second; the sign of Add sets the direction
			/// and decides which comparison ends the step.
			/// </summary>
			public float Current;//現在値
			public float Target;//目標値
			public float Add;//毎秒の増減値
		}

		/// <summary>
		/// Stays null only if creation fails; every setter then returns early and no material is
		/// touched.
		/// </summary>
		private MaterialIndexGetter MaterialIdx;

		private Status CurrentStatus = Status.None;

		[DataMember]
		private float TargetIntensity = 0.1f;
		[DataMember]
		private float FocusIntensity = 0.01f;
		/// <summary>
		/// Only Intensity is interpolated; the env press pair is set directly when a state starts.
		/// </summary>
		private Variable Intensity = new Variable();

		private Variable EnvPress_y = new Variable();
		private Variable EnvPress_z = new Variable();

		//集約対象のインデックス
		private List<uint> IntensityIndex = new List<uint>();
		/// <summary>
		/// These three lists hold one entry per material, so they are indexed by material number,
		/// not by position in TargetMaterialIndex.
		/// </summary>
		private List<uint> EnvIndex = new List<uint>();
		private List<uint> FlagIndex = new List<uint>();
		/// <summary>
		/// Materials that own a variable named interaction_Flag; only these receive writes.
		/// </summary>
		private List<int> TargetMaterialIndex = new List<int>();

		public bool IsDebug = false;

		public override void awake()
		{
			//MaterialIndexGetter取得
			MaterialIdx = GameObject.getComponent<MaterialIndexGetter>();
			if(MaterialIdx == null) {
				MaterialIdx = GameObject.createComponent<MaterialIndexGetter>();
			}
			if(MaterialIdx != null) {
				//今回の対象MaterialのInfo取得
				setMaterialIndexData();
				// setIndexList runs after the name lookups so the getter sees the names just
				// registered.
				MaterialIdx.setIndexList();
			}
		}

		public override void start()
		{
			if(MaterialIdx != null) {
				chageStatus(Status.Wait);
			}
		}

		public override void update()
		{
			if(CurrentStatus != Status.Wait &&CurrentStatus != Status.Stay) {
				//アニメーション
				updateAnimation();
			}
		}

		/// <summary>
		/// ステータス切り替え
		/// </summary>
		public void chageStatus(Status st)
		{
			// A request for the current state is ignored, so an ongoing fade is not restarted.
			if(st == CurrentStatus) {
				return;
			}
			switch(st) {
			case Status.Stay://静止
				break;
			case Status.Wait://待機
				Intensity.Current = 0.0f;
				EnvPress_y.Current = 1.0f;
				EnvPress_z.Current = 1.0f;
				setInteraction(false);
				setIntensity();
				setEnvmap();
				break;
			case Status.Lock://ロック
				// Lock fades up to FocusIntensity over 15 frames; the rate is computed from 0
				// although Current is left as it is.
				Intensity.Target = FocusIntensity;
				if(EnvPress_y.Current != 1.0f ||EnvPress_y.Current != 1.0f) {
					EnvPress_y.Current = 1.0f;
					EnvPress_z.Current = 1.0f;
					setEnvmap();
				}
				setAddValue(ref Intensity,0.0f,15);
				break;
			case Status.UnLock://アンロック
				Intensity.Target = 0.0f;
				setAddValue(ref Intensity,FocusIntensity,15);
				break;
			case Status.Choise://選択
				// Choise jumps to FocusIntensity and rises to TargetIntensity within one frame's
				// time: with the defaults Add = (0.1 - 0.01) / (1 / BaseFps).
				Intensity.Current = FocusIntensity;
				Intensity.Target = TargetIntensity;
				setAddValue(ref Intensity,FocusIntensity,1);
				break;
			case Status.ChoiseEnd://選択終了
				Intensity.Target = 0.0f;
				// The fade starts from wherever Current is, so ChoiseEnd takes 30 frames' time
				// whatever level was reached.
				setAddValue(ref Intensity,Intensity.Current,30);
				break;
			}
			// Assigned before the flag write and the first step so both see the new state.
			CurrentStatus = st;

			//初期化状態でなければフラグDrawTrue
			if( CurrentStatus != Status.Wait && CurrentStatus != Status.Stay) {
				setInteraction(true);
			}
			// Takes one step at once; when that step completes, endAnimation re-enters
			// chageStatus, so transitions can nest inside this call.
			updateAnimation();
		}

		/// <summary>
		/// マテリアルからインデックス情報取得
		/// </summary>
		private void setMaterialIndexData()
		{
			if(MaterialIdx.MeshRef == null) {
				return;
			}
			for(uint iMaterial = 0; iMaterial < MaterialIdx.MeshRef.MaterialNum; ++iMaterial) {
				//追加
				IntensityIndex.Add(MaterialIdx.inputTargetName(iMaterial, "intensity_All"));
				EnvIndex.Add(MaterialIdx.inputTargetName(iMaterial, "Envmap_pressbutton"));
				FlagIndex.Add(MaterialIdx.inputTargetName(iMaterial, "interaction_Flag"));

				//対象マテリアルかどうか（flagの有無チェック）
				for(uint iVal = 0; iVal < MaterialIdx.MeshRef.getMaterialVariableNum(iMaterial);++iVal) {
					// Membership is decided by an exact match on the variable name.
					if(MaterialIdx.MeshRef.getMaterialVariableName(iMaterial,iVal) == "interaction_Flag") {
						TargetMaterialIndex.Add((int)iMaterial);
					}
				}
			}
		}

		/// <summary>
		/// ステータスの更新
		/// </summary>
		private void updateAnimation()
		{
			//現在の変数の補間更新処理
			bool isEnd = false;
			switch(CurrentStatus) {
			case Status.Lock:
				isEnd = updateAnimation(ref Intensity);
				break;
			case Status.UnLock:
				isEnd = updateAnimation(ref Intensity);
				break;
			case Status.Choise:
				isEnd = updateAnimation(ref Intensity);
				break;
			case Status.ChoiseEnd:
				isEnd = updateAnimation(ref Intensity);
				break;
			}

			//補間結果の適用
			setIntensity();

			//補間完了の場合、ステータス更新
			if(isEnd) {
				endAnimation();
			}
		}

		/// <summary>
		/// アニメーション・ステータス終了
		/// </summary>
		private void endAnimation()
		{
			// None, Wait and Stay fall here and end nothing.
			switch(CurrentStatus) {
			default://無し
				return;
			case Status.Lock://ロック時→停止
				chageStatus(Status.Stay);
				return;
			case Status.UnLock://アンロック終わり→通常に戻る
				chageStatus(Status.Wait);
				return;
			case Status.Choise://選択終わり→選択終了
				chageStatus(Status.ChoiseEnd);
				return;
			case Status.ChoiseEnd://選択終了終わり→通常に戻る
				chageStatus(Status.Wait);
				return;
			}
		}

		/// <summary>
		/// フラグ設定
		/// </summary>
		private void setInteraction(bool flag)
		{
			if ( MaterialIdx == null ) {
				return;
			}
			foreach(int iMaterial in TargetMaterialIndex) {
				// The stored index must be below the material's variable count and
				// getVariableIndex must give a non-null result, otherwise the material is skipped.
				if( MaterialIdx.MeshRef.getMaterialVariableNum((uint)iMaterial) > FlagIndex[iMaterial]){
					var tempVariableIndex = MaterialIdx.getVariableIndex((int)FlagIndex[iMaterial]);
					if(tempVariableIndex != null){
						MaterialIdx.MeshRef.setMaterialFloat((uint)iMaterial, (uint)tempVariableIndex, ((flag) ? (1.0f) : (0.0f)));
					}
				}
			}
		}

		/// <summary>
		/// 明るさ設定
		/// </summary>
		private void setIntensity()
		{
			if ( MaterialIdx == null ) {
				return;
			}
			foreach(int iMaterial in TargetMaterialIndex) {
				if( MaterialIdx.MeshRef.getMaterialVariableNum((uint)iMaterial) > IntensityIndex[iMaterial]){
					var tempVariableIndex = MaterialIdx.getVariableIndex((int)IntensityIndex[iMaterial]);
					if(tempVariableIndex != null){
						MaterialIdx.MeshRef.setMaterialFloat((uint)iMaterial, (uint)tempVariableIndex, Intensity.Current);
					}
				}
			}
		}
		
		/// <summary>
		/// 環境マップ設定
		/// </summary>
		private void setEnvmap()
		{
			if ( MaterialIdx == null ) {
				return;
			}
			// x is fixed at 1 and w at 0; only y and z come from state.
			var envPress = new via.Float4();
			envPress.x = 1.0f;
			envPress.y = EnvPress_y.Current;
			envPress.z = EnvPress_z.Current;
			envPress.w = 0.0f;
			foreach(int iMaterial in TargetMaterialIndex) {
				if( MaterialIdx.MeshRef.getMaterialVariableNum((uint)iMaterial) > EnvIndex[iMaterial]) {
					var tempVariableIndex = MaterialIdx.getVariableIndex((int)EnvIndex[iMaterial]);
					if(tempVariableIndex != null){
						MaterialIdx.MeshRef.setMaterialFloat4((uint)iMaterial, (uint)tempVariableIndex, envPress);
					}
				}
			}
		}

		/// <summary>
		/// 補間値更新
		/// </summary>
		private bool updateAnimation(ref Variable val)
		{
			val.Current += val.Add * via.Application.ElapsedSecond;
			// Overshoot is clamped to Target: Current 0.009, Add 0.02/s and a 0.1 s frame give
			// 0.011, which becomes 0.01 with Target 0.01, and true is returned.
			if((val.Add > 0.0f && val.Current >= val.Target) || (val.Add < 0.0f && val.Current <= val.Target)) {
				val.Current = val.Target;
				return true;
			}
			return false;
		}

		/// <summary>
		/// フレーム数で補間値設定
		/// </summary>
		private void setAddValue(ref Variable val,float start,int frame){
			// Converts a frame count to seconds through BaseFps, then reuses the seconds overload.
			setAddValue(ref val,start,frame / via.Application.BaseFps);
		}

		/// <summary>
		/// 秒数で補間値設定
		/// </summary>
		private void setAddValue(ref Variable val,float start,float second){
			// Target must already be set; chageStatus assigns it before each call.
			var len = val.Target - start;
			val.Add = (len / second);
		}
	}
}
