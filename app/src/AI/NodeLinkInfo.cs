/*
 * Pairs an optional navigation node and link and records which of them are present. The
 * constructor adds Node (1) for a node and Link (2) for a link, so the sum maps straight onto
 * Validation.
 */
using System;
using via.navigation.map;

namespace app.AI
{
	public class NodeLinkInfo
	{
		public enum Validation
		{
			Invalid = 0,    // 何もない
			Node = 1,       // ノードだけ
			Link = 2,       // リンクだけ
			Valid = 3,      // ある
		}

		public NodeLinkInfo( NodeInfo nodeInfo = null, LinkInfo linkInfo = null )
		{
			Type d = typeof( Validation );
			uint validationSum = 0;
			// ノードを信用
			if( nodeInfo == null )
			{
				// ないのでnullを入れておく
				this.nodeInfo = null;
				existNodeInfo = false;
			}
			else
			{
				this.nodeInfo = nodeInfo;
				existNodeInfo = true;
				validationSum = validationSum + (uint)Validation.Node;
			}
			// リンクを信用
			if( linkInfo == null )
			{
				// ないのでnullを入れておく
				this.linkInfo = null;
				existLinkInfo = false;
			}
			else
			{
				this.linkInfo = linkInfo;
				existLinkInfo = true;
				validationSum = validationSum + (uint)Validation.Link;
			}
			// どっち付かずでない場合
			if( Enum.IsDefined( d, (int)validationSum ) == true )
			{
				// どれかがある
				validation = (Validation)validationSum;
			}
			else
			{
				// どちらかが失敗
				validation = Validation.Invalid;
			}
		}

		public Validation validation { get; private set; }
		public bool existNodeInfo { get; private set; }
		public bool existLinkInfo { get; private set; }
		public NodeInfo nodeInfo { get; private set; }
		public LinkInfo linkInfo { get; private set; }
	}
}
