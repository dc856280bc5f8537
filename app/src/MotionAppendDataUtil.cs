/*
 * Reads a foot contact status from motion append data. It picks the highest-weight motion node of
 * a layer and takes that node's frame before trimming. It then fetches the FootStatusList array
 * stored under MotionExtraDataID and indexes that array by the frame. The caller supplies scratch
 * MotionInfo and AppendDataArrayInfo objects, which each call overwrites.
 */
using System;

namespace app
{
	/// <summary>
	/// MotionExtraData(モーションの拡張データ)を再生中のモーションから読むための関数群
	/// </summary>
	public static class MotionAppendDataUtil
	{
		/// <summary>MotionExtraData の AppendData ID</summary>
		public static readonly uint MotionExtraDataID = 0;

		/// <summary>フレーム毎の接地状態(MotionExtraData.FootStatusList)のプロパティ名ハッシュ</summary>
		public static readonly uint PropNameFootStatusList = via.str.makeHash("FootStatusList");

		/// <summary>
		/// 指定レイヤーで一番ウェイトの高いモーションの、現在フレームの接地状態を返す。
		/// 情報が無ければ null。フレームはトリム前の位置で引く。
		/// </summary>
		public static MotionExtraData.ContactStatus? getFootStatus(via.motion.Motion motion, int layerIndex, via.motion.MotionInfo tempMotionInfo, via.motion.AppendDataArrayInfo tempArrayInfo)
		{
			if (motion == null || layerIndex < 0 || layerIndex >= motion.Layer.Count) return null;
			via.motion.TreeLayer layer = motion.Layer[layerIndex];
			via.motion.MotionNodeCtrl node = layer == null ? null : layer.HighestWeightMotionNode;
			float? frame = node.getMotionFrameBeforeTrimming(tempMotionInfo);
			if (frame == null) return null;

			tempArrayInfo.Clear();
			if (!node.getAppendDataArrayByID(MotionExtraDataID, PropNameFootStatusList, tempArrayInfo)) return null;

			// The frame is truncated, so 12.7 reads entry 12. A frame outside 0..Count-1 gives
			// null.
			int absFrame = (int)frame.Value;
			if (absFrame < 0 || absFrame >= tempArrayInfo.Count) return null;
			return (MotionExtraData.ContactStatus)tempArrayInfo.getU32((uint)absFrame);
		}
	}
}
