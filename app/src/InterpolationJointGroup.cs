/*
 * Controls extended interpolation per joint group on a Motion's layers. A 12-by-6 table holds one
 * pending setting for each layer and group. setInterpolation and clrInterpolation only edit that
 * table; updateInterpolation applies the entries to the layer when it receives the construct
 * transition state. setGroup assigns joints to groups, and presetGroup runs on
 * JointsConstructedEvent to put root and Null_Offset on layer 0 into their own groups. init must
 * be called before anything else, because it fills the table and stores the Motion.
 */
using System;
using via;
using via.fsm;
using via.motion;

namespace app {
	/// <summary>ジョイントグループの補間に関する機能を纏めたもの</summary>
	/// <remarks>
	/// レイヤ0、レイヤ1にジョイント階層の上位から下位へ全て補間する余計な処理がかかっている問題の解消
	/// </remarks>
	public class InterpolationJointGroup {

		/// <summary>
		/// Size of the table's second dimension; group indices come from casting JointGroup values.
		/// </summary>
		private const int GroupNum = 6;
		private const int LayerNum = 12;
		/// <summary>制御対象ゲームオブジェクト</summary>
		private GameObject GameObject = null;
		/// <summary>制御対象モーション</summary>
		private Motion Motion = null;
		/// <summary>補完情報</summary>
		private InterpolationInfo[,] InfoList = new InterpolationInfo[LayerNum,GroupNum];

		/// <summary>初期化</summary>
		public void init(GameObject gameObject, Motion motion) {
			this.GameObject = gameObject;
			this.Motion = motion;
			createInterpolationInfoList();
			// Group presets are reapplied each time the motion rebuilds its joints.
			this.Motion.JointsConstructedEvent += presetGroup;
		}

		/// <summary>補間状態開始</summary>
		public void updateInterpolation(uint layerIndex, TransitionState state) {
			// Layers at index 12 and above are ignored here.
			if (LayerNum <= layerIndex) { return; }
			if (this.Motion.isAnyLayerReloaded()) { return; }
			TreeLayer layer = this.Motion.Layer[(int)layerIndex];
			switch (state) {
				// Only the construct state applies settings; other states leave the table
				// untouched.
				case TransitionState.construct:
					//各グループに補間を設定
					for (int group = 0; group < GroupNum; group++) {
						InterpolationInfo info = this.InfoList[layerIndex, group];
						if (null != layer) {
							JointGroup jGroup = (JointGroup)group;
							switch (info.State) {
								case StateType.None: {
									//なにもしない
									break;
								}
								case StateType.Setup: {
									//補完設定
									layer.setExtendInterpolationEnable(jGroup, true);
									// A negative HokanFrame means the layer's own
									// InterpolationFrame is used.
									if (0 <= info.HokanFrame) {
										layer.setExtendInterpolationSetting(jGroup, info.DelayFrame, info.HokanFrame, InterpolationCurve.InterpolationCurve_Linear);
									} else {
										layer.setExtendInterpolationSetting(jGroup, info.DelayFrame, layer.InterpolationFrame, InterpolationCurve.InterpolationCurve_Linear);
									}
									// For example, setInterpolation(0, Root, 2, 10) enables a
									// 2-frame delay and 10-frame blend at the next construct and
									// moves to Reset, so the construct after that disables it.
									// With isAlways and HokanFrame 10 it moves to None and stays
									// enabled. With isAlways and HokanFrame -1 it stays Setup and
									// is re-applied at every construct.
									if (info.IsAlways) {
										//設定したら削除されてしまうので通常補間が0以上か判定
										if (0 <= info.HokanFrame) {
											info.State = StateType.None;
										} else {
											info.State = StateType.Setup;
										}
									} else {
										info.State = StateType.Reset;
									}
									break;
								}
								case StateType.Reset: {
									//やめるレイヤなら補完クリア
									layer.setExtendInterpolationEnable(jGroup, false);
									info.State = StateType.None;
									break;
								}
							}
						}
					}
					break;
			}
		}

		/// <summary>各レイヤのグループを最小版に</summary>
		public void clrGroup(uint layerIndex, uint jointNameHash, bool isFollowOn = false) {
			setGroup(layerIndex, JointGroup.JointGroup_Self, jointNameHash, isFollowOn);
		}

		/// <summary>各レイヤのグループを変更</summary>
		public void setGroup(uint layerIndex, JointGroup group, uint jointNameHash, bool isFollowOn = false) {
			// This bound uses the real layer count, not LayerNum.
			if (this.Motion.Layer.Count <= layerIndex) { return; }
			TreeLayer layer = this.Motion.Layer[(int)layerIndex];
			if (null == layer) { return; }
			//ジョイント名から階層を検索後独立化
			if (isFollowOn) {
				for (int jointIndex = 0; jointIndex < this.GameObject.Transform.Joints.Length; jointIndex++) {
					Joint joint = this.GameObject.Transform.Joints[jointIndex];
					Joint parentJoint = joint;
					bool find = false;
					while (null != joint) {
						if (str.makeHash(joint.Name) == jointNameHash) {
							find = true;
							break;
						}
        				joint = joint.Parent;
					}
					if (find) {
						layer.setJointGroup(str.makeHash(parentJoint.Name), group);
					}
				}
			} else {
				layer.setJointGroup(jointNameHash, group);
			}
		}

		/// <summary>グループに補間を設定</summary>
		/// <remarks>補間設定情報登録するだけ</remarks>
		public void setInterpolation(uint layerIndex, JointGroup group, float delayFrame, float hokanFrame, bool isAlways = false) {
			// layerIndex must be below 12 and the group value below 6, or the array access throws.
			InterpolationInfo info = this.InfoList[layerIndex,(int)group];
			//設定情報の設定と更新
			info.State = StateType.Setup;
			info.DelayFrame = delayFrame;
			info.HokanFrame = hokanFrame;
			info.IsAlways = isAlways;
		}
		public void setInterpolation(LayerJointGroupId id, float delayFrame, float hokanFrame, bool isAlways = false) {
			setInterpolation(id.LayerIndex, id.Group, delayFrame, hokanFrame, isAlways);
		}

        /// <summary>グループの補間を元に戻す</summary>
        public void clrInterpolation(uint layerIndex, JointGroup group) {
			InterpolationInfo info = this.InfoList[layerIndex, (int)group];
			// The layer's extended interpolation is disabled at once only for IsAlways entries;
			// other entries just return to None.
			if (info.IsAlways) {
				TreeLayer layer = this.Motion.Layer[(int)layerIndex];
				//クリアしてもいいかチェック
				if (null != layer) {
					layer.setExtendInterpolationEnable(group, false);
				}
			}
			info.State = StateType.None;
		}
        public void clrInterpolation(LayerJointGroupId id) {
			clrInterpolation(id.LayerIndex, id.Group);
		}

		/// <summary>補間情報のリストを作成</summary>
		private void createInterpolationInfoList() {
			for (int layerIndex = 0; layerIndex < LayerNum; layerIndex++) {
				for (int group = 0; group < GroupNum; group++) {
					this.InfoList[layerIndex,group] = new InterpolationInfo();
				}
			}
		}

		/// <summary>最小サイズの値にプリセット</summary>
		/// <remarks>モデル読み込み完了時に発動目的でAction登録する裏で発動してもらう</remarks>
		private void presetGroup(Motion motion) {
			// Root and Null_Offset on layer 0 are given their own groups, matching the Preset IDs.
			setGroup(Preset.Layer0_Root.LayerIndex, Preset.Layer0_Root.Group, HumanJoint.Hash.root);
			setGroup(Preset.Layer0_NullOffset.LayerIndex, Preset.Layer0_NullOffset.Group, HumanJoint.Hash.Null_Offset);
		}

		/// <summary>レイヤとジョイントグループのID情報</summary>
		public class LayerJointGroupId {
			/// <summary>レイヤ</summary>
			public uint LayerIndex;
			/// <summary>ジョイントグループ</summary>
			public JointGroup Group = JointGroup.JointGroup_Self;
		}

		/// <summary>レイヤとジョイントグループごとの補間</summary>
		private class InterpolationInfo {
			/// <summary>設定状態</summary>
			public StateType State = StateType.None;
			/// <summary>待機フレーム</summary>
			public float DelayFrame = 0.0f;
			/// <summary>補間フレーム</summary>
			public float HokanFrame = 0.0f;
			/// <summary>常時補間か</summary>
			public bool IsAlways = false;
		}

		/// <summary>
		/// Shared IDs for passing to the LayerJointGroupId overloads.
		/// </summary>
		public static class Preset {
			//レイヤ0（標準）
			/// <summary>ルートを補間</summary>
			public static LayerJointGroupId Layer0_Root = new LayerJointGroupId { LayerIndex = 0, Group = JointGroup.JointGroup_Root };
			/// <summary>ルートオフセットを補間</summary>
			public static LayerJointGroupId Layer0_NullOffset = new LayerJointGroupId { LayerIndex = 0, Group = JointGroup.JointGroup_Offset };
		}

		/// <summary>設定状態</summary>
		private enum StateType {
			None,
			Setup,
			Reset
		}
	}
}
