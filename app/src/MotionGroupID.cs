/*
 * Acts as an equality key built from a Guid and two integers. Equals and GetHashCode use all
 * three, so equal instances behave as the same key in hashed collections; only GroupHash carries
 * the DataMember attribute.
 */
using System;

namespace app
{
	/// <summary>
	/// モーション接続データ用のグループID
	/// コンパイル中のみ一時的に使用したいですし、それ以上使わないほうがいいです
	/// </summary>
	public class MotionGroupID
	{
		[via.attribute.DataMember]
		private Guid GroupHash = new Guid();
		private int ConnectionType = 0;
		private int LoopType = 0;

		public Guid groupHash { get { return GroupHash; } }
		public int connectionType { get { return ConnectionType; } }
		public int loopType { get { return LoopType; } }

		/// <summary>
		/// filterException:applicationに戻す
		/// </summary>
		[Obsolete]
		public MotionGroupID()
		{

		}

		public MotionGroupID( Guid guid, int connection, int loop )
		{
			GroupHash = guid;
			ConnectionType = connection;
			LoopType = loop;
		}

		public bool Equals( MotionGroupID src )
		{
			if ( src == null ) { return false; }
			return isSame(src);
		}

		// objがnullの時を考慮
		public override bool Equals( object obj )
		{
			if( obj == null ) { return false; }
			MotionGroupID cast = obj as MotionGroupID;
			if( cast == null ) { return false; }
			return isSame(cast);
		}

		public override int GetHashCode()
		{
			// XOR keeps equal IDs on equal hashes. Swapped connection and loop values give the
			// same hash but still compare unequal in isSame.
			return groupHash.GetHashCode() ^ connectionType ^ loopType;
		}

		private bool isSame( MotionGroupID src )
		{
			return groupHash == src.groupHash &&
				connectionType == src.connectionType &&
				loopType == src.loopType;
		}
	}
}
