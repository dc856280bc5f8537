/*
 * Caches the portal positions of a navigation path. setPotalPos always clears first, then copies
 * the points in order and sets valid only if the path has any.
 */
using System.Collections.Generic;
using via;

namespace app.AI
{
	public class PotalPosInfo
	{
		private List<vec3> PotalPosList       = new List<vec3>();

		public bool valid { get; private set; }
		/// <summary>
		/// This returns the live list, so changes made through it affect this object.
		/// </summary>
		public List<vec3> potalPosList { get { return PotalPosList; } }

		public void setPotalPos(via.navigation.map.PathInfo info)
		{
			clear();
			if( info.PathPointCount > 0 )
			{
				// リストが作成可能なパスが返却される
				valid = true;
				for ( uint idx = 0; idx < info.PathPointCount; idx++ )
				{
					potalPosList.Add( info.getPortalPos( idx ) );
				}
			}
		}

		public void clear()
		{
			valid = false;
			PotalPosList.Clear();
		}
	}
}
