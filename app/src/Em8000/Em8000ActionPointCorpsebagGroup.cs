/*
 * Tracks a group of corpsebags and finds which one has the shortest navigation path to a target,
 * both overall and under each NearestCorpsebagFilter. Corpsebags are added until
 * notifyEndAddCorpsebag closes the list and starts a navigation helper. After that, each
 * requestQuery sends one path query from the next corpsebag in turn, and its callback stores that
 * path length and rebuilds the nearest-per-filter table that getNearestInfo reads. requestReset
 * reopens the group for reuse and delete tears it down. The public methods and the query callback
 * all take LockObj.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.navigation;


using System.Runtime.CompilerServices;

using app.AI;
using app.Em3000;

using AINavigationHelper = app.AI.AINavigationHelper;

namespace app.Em8000
{
public class Em8000ActionPointCorpsebagGroup : DoomsBehavior
{
	public enum NearestCorpsebagFilter : int
	{
		None,
		GetableScissors,
		GeneratableMolded,
		MAX,
	}

	/// <summary>
	/// Result of one filter: a corpsebag and its path distance. The parameterless form, with no
	/// corpsebag and float.MaxValue, seeds the search in updateNearest and is what a filter with no
	/// match ends up holding.
	/// </summary>
	public class Info
	{
		private Em8000Corpsebag MyCorpsebag;
		private float MyDistance = float.MaxValue;//∞

		[IgnoreDataMember]
		public Em8000Corpsebag Corpsebag
		{
			get
			{
				return MyCorpsebag;
			}
		}
        [IgnoreDataMember]
		public float Distance
		{
			get
			{
				return MyDistance;
			}
		}

		public Info()
			: this( null, float.MaxValue )
		{
		}

		public Info( Em8000Corpsebag corpsebag, float distance )
		{
			MyCorpsebag = corpsebag;
			MyDistance = distance;
		}
	}
	internal bool isValid
	{
		get
		{
			return IsValid;
		}
		set
		{
			IsValid = value;
		}
	}
    [IgnoreDataMember]

	[ReadOnly(true)]
    private float Debug_NearestDist_None
    {
        get
        {
            return float.MaxValue;
        }
    }

    [IgnoreDataMember]
	[ReadOnly(true)]
    private float Debug_NearestDist_GeneratableMolded
    {
        get
        {
            return float.MaxValue;
        }
    }

    [IgnoreDataMember]
	[ReadOnly(true)]
    private float Debug_NearestDist_GetableScissors
    {
        get
        {
            return float.MaxValue;
        }
    }
    
	[IgnoreDataMember]
	[ReadOnly(true)]
	private float[] Debug_Distances
	{
		get
		{
			return null;
		}
	}

	protected override void doOnDestroy()
	{
        base.doOnDestroy();
		TaskUpdater.cleanup();
	}
	
	/// <summary>
	/// Ignored after notifyEndAddCorpsebag until requestReset, and also for null or duplicate
	/// entries.
	/// </summary>
	public void addCorpsebag( Em8000Corpsebag corpsebag )
	{
		lock( LockObj )
		{
			// 開始したらtrue
			if ( ! IsCanAddCorpsebag )
			{
				return;
			}
			if ( null == corpsebag )
			{
				return;
			}
			if ( CorpsebagList.Contains( corpsebag ) )
			{
				return;
			}
			CorpsebagList.Add( corpsebag );
		}
	}

	/// <summary>
	/// Seeds every corpsebag's distance with float.MaxValue so updateNearest can look each one up.
	/// An empty list stops navigation and marks the group invalid instead of starting a helper.
	/// </summary>
	public void notifyEndAddCorpsebag()
	{
		lock( LockObj )
		{			
			DictCorpsebagDistance.Clear();
			CorpsebagList.ForEach( corpsebag =>
			{
				DictCorpsebagDistance.Add( corpsebag, float.MaxValue );
			} );
			QueryIdx = 0;
			IsQuery = false;
			IsCanAddCorpsebag = false;
			if ( 0 == CorpsebagList.Count )
			{
				if ( null != Navigation )
				{
					Navigation.stop();
				}
				Navigation = null;
				TaskUpdater.cleanup();
				IsValid = false;
				return;
			}
			Navigation = new AINavigationHelper( this );
			TaskUpdater.addTask( Navigation );
			IsValid = true;
		}
	}

	// 作り直す時に、このクラスを使いまわす用に
	public void requestReset()
	{
		lock( LockObj )
		{
			Navigation = new AINavigationHelper( this );
			TaskUpdater = new AITaskUpdater();
			TaskUpdater.addTask( Navigation );
			CorpsebagList = new List<Em8000Corpsebag>();
			QueryIdx = 0;
			IsQuery = false;
			IsCanAddCorpsebag = true;
			DictFilterNearestInfo = new Dictionary<NearestCorpsebagFilter, Info>();
			DictCorpsebagDistance =  new Dictionary<Em8000Corpsebag, float>();
		}
	}

	/// <summary>
	/// Returns false while a query is still pending, so at most one path query is outstanding; the
	/// callback clears IsQuery.
	/// </summary>
	public bool requestQuery( GameObject objTarget, QueryReport handler )
	{
		lock( LockObj )
		{
			if ( null == objTarget )
			{
				return false;
			}
			if ( IsQuery )
			{
				return false;
			}
			if ( null == CorpsebagList )
			{
				return false;
			}
			if ( 0 == CorpsebagList.Count )
			{
				return false;
			}
			
			QueryReport tmpReport = ( report ) =>
			{
			    lock( LockObj )
				{
					if ( null == objTarget || null == CorpsebagList || 0 == CorpsebagList.Count )
					{
						IsQuery = false;
						return;
					}

					// QueryIdx still names the corpsebag this query started from, because
					// requestQuery refuses new queries while IsQuery is set.
					Em8000Corpsebag corpsebag = CorpsebagList[ QueryIdx ];
					// A failed path leaves the earlier distance in place, which is float.MaxValue
					// if none was ever found.
					if ( report.Exist )
					{
						DictCorpsebagDistance[ corpsebag ] = report.PathInfo.calcDistance();
					}

					// Round robin: with three corpsebags the index runs 0, 1, 2, 0.
					QueryIdx++;
					if ( QueryIdx >= CorpsebagList.Count)
					{
						QueryIdx = 0;
					}
					
					updateNearest();
					
					IsQuery = false;
				}
			};
			// Combined delegates run in the order they were added, so the caller's handler sees
			// the table already updated.
			tmpReport += handler;
			Navigation.queryPath( CorpsebagList[ QueryIdx ].GameObject.Transform.Position, objTarget.Transform.Position, tmpReport, 80.0f );
			IsQuery = true;
			return true;
		}
	}

	/// <summary>
	/// Returns null until the first query completes, and again after delete.
	/// </summary>
	public Info getNearestInfo( NearestCorpsebagFilter filter )
	{
		lock( LockObj )
		{
			if ( null == DictFilterNearestInfo || ! DictFilterNearestInfo.ContainsKey( filter ) )
			{
				return null;
			}

			return DictFilterNearestInfo[ filter ];
		}
	}

	/// <summary>
	/// Nulls the list so later requestQuery calls return false; requestReset rebuilds the
	/// collections.
	/// </summary>
	public void delete()
	{
		lock( LockObj )
		{
		TaskUpdater.cleanup();

		if ( null != Navigation )
		{
			Navigation.stop();
		}
		CorpsebagList = null;
		IsQuery = false;
		IsCanAddCorpsebag = false;
		DictFilterNearestInfo = null;
		DictCorpsebagDistance =  null;
		}
	}
	
	/// <summary>
	/// Builds a fresh table and swaps it in whole. Strict comparisons keep the earlier corpsebag in
	/// list order on ties. The nested lock taken from the query callback is re-entrant.
	/// </summary>
	private void updateNearest()
	{
		lock( LockObj )
		{
			// 辞書の初期化
			var tmpInfo = new Dictionary<NearestCorpsebagFilter, Info>();
			// Adds one default Info for each defined filter below MAX, so every filter key exists
			// even without a match.
			for ( int idx = 0; idx < (int)NearestCorpsebagFilter.MAX; idx++ )
			{
				if ( Enum.IsDefined( typeof( NearestCorpsebagFilter ), idx ) )
				{
					tmpInfo.Add( (NearestCorpsebagFilter)Enum.ToObject( typeof( NearestCorpsebagFilter ), idx ), new Info() );
				}
			}

			for ( int i = 0; i < CorpsebagList.Count; i++ )
			{
				Em8000Corpsebag corpsebag = CorpsebagList[ i ];
				if ( tmpInfo[ NearestCorpsebagFilter.None ].Distance > DictCorpsebagDistance[ corpsebag ] )
				{
					tmpInfo[ NearestCorpsebagFilter.None ] = new Info( corpsebag, DictCorpsebagDistance[ corpsebag ] );
				}
				if ( corpsebag.IsGetableScissors && tmpInfo[ NearestCorpsebagFilter.GetableScissors ].Distance > DictCorpsebagDistance[ corpsebag ] )
				{
					tmpInfo[ NearestCorpsebagFilter.GetableScissors ] = new Info( corpsebag, DictCorpsebagDistance[ corpsebag ] );
				}
				if ( corpsebag.IsGeneratableMolded && tmpInfo[ NearestCorpsebagFilter.GeneratableMolded ].Distance > DictCorpsebagDistance[ corpsebag ] )
				{
					tmpInfo[ NearestCorpsebagFilter.GeneratableMolded ] = new Info( corpsebag, DictCorpsebagDistance[ corpsebag ] );
				}
			}
			DictFilterNearestInfo = tmpInfo;
		}
	}

	[ActionAttribute]	// Timeline上で呼びだす時はアトリビュートが必要
	public void debugDrawGroup()
	{
	}

	private AINavigationHelper Navigation;
	private int QueryIdx;
	private bool IsQuery;
	private bool IsValid;

	private AITaskUpdater TaskUpdater = new AITaskUpdater();

	private List<Em8000Corpsebag> CorpsebagList = new List<Em8000Corpsebag>();
	private bool IsCanAddCorpsebag = true;

	private Dictionary<NearestCorpsebagFilter, Info> DictFilterNearestInfo = new Dictionary<NearestCorpsebagFilter, Info>();

	private Dictionary<Em8000Corpsebag, float> DictCorpsebagDistance = new Dictionary<Em8000Corpsebag, float>();

	private object LockObj = new object();
}

}
