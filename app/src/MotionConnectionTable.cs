/*
 * Holds a serializable motion-connection table: a target name, a start frame and a compressed list
 * of integer similarity values. clear resets all three, leaving Version and the static
 * FrameInterval unchanged.
 */
using System.Collections.Generic;

namespace app
{
	// モーション接続用の類似度テーブル
	public class MotionConnectionTable : MotionAppendDataBase
	{
		[via.attribute.DataMember]
		private int Version = 3;

		[via.attribute.DataMember]
		private string ConnectionTarget;
		public string connectionTarget { get { return ConnectionTarget; } }

		[via.attribute.DataMember]
		private int SimilarityStartFrame;
		public int similarityStartFrame { get { return SimilarityStartFrame; } }

		[via.attribute.DataMember]
		[via.attribute.DataCompress]
		private List<int> SimilarityValues = new List<int>();

		[via.attribute.IgnoreDataMember]
		public static readonly int FrameInterval = 2;

		public override void clear()
		{
			ConnectionTarget = null;
			SimilarityStartFrame = 0;
			SimilarityValues.Clear();
		}
	}
}
