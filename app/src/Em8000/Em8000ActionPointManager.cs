/*
 * Owns every action point that carries both an Em4000ActionPoint and an Em8000ActionPoint, and
 * chooses which one to use. doStart caches the player, Jack and the Molded objects that the points
 * measure against. doUpdate retries setup each frame until parameters and the world blackboard are
 * available, then refreshes one point's score every UpdateFrameSequence frames in round-robin
 * order. getEm4000WarpPoint reads those stored scores, and callSelected keeps the selection
 * maximum that the points normalise against.
 */
using System;
using System.Collections.Generic;
using via;
using via.navigation;

using via.attribute;

using System.Runtime.CompilerServices;
using app;
using app.AI;

using Em8000BattleDirective = app.Em8000BattleDirective;

namespace app.Em8000
{
[UpdateOrder(-80)]
public class Em8000ActionPointManager : DoomsUpdater
{
	public bool IsSetup
	{
		get
		{
			return MyIsSetup;
		}
		private set
		{
			MyIsSetup = value;
		}
	}

	internal GameObject ObjPlayer
	{
		get
		{
			return MyObjPlayer;
		}
		private set
		{
			MyObjPlayer = value;
		}
	}

	internal GameObject ObjJack
	{
		get
		{
			return MyObjJack;
		}
		private set
		{
			MyObjJack = value;
		}
	}
	internal List<GameObject> ObjMolded
	{
		get
		{
			return MyObjMolded;
		}
		private set
		{
			MyObjMolded = value;
		}
	}

	internal Em8000BattleDirective.ActionPointParameter ActionPointParam
	{
		get
		{
			return MyActionPointParam;
		}
		private set
		{
			MyActionPointParam = value;
		}
	}

	internal uint MaxSelectNum
	{
		get { return MyMaxSelectNum; }
		private set { MyMaxSelectNum = value; }
	}

	internal float DistWeightDenominatorCharacter
	{
		get
		{
			return MyDistWeightDenominatorCharacter;
		}
		private set
		{
			if ( 0.0f < value )
			{
				MyDistWeightDenominatorCharacter = value;
			}
		}
	}

	internal float DistWeightDenominatorElement
	{
		get
		{
			return MyDistWeightDenominatorElement;
		}
		private set
		{
			if ( 0.0f < value )
			{
				MyDistWeightDenominatorElement = value;
			}
		}
	}

	/// <summary>
	/// Returns early when either singleton is missing, leaving ObjMolded unset. Otherwise it
	/// collects the children named Em4000WithFather under the first MoldedWithFather generator.
	/// </summary>
	protected override void doStart()
	{
        base.doStart();
		if ( null == SingletonBehavior<ObjectManager>.Instance ||
        null == SingletonBehavior<EnemyGeneratorManager>.Instance )
        {
            return;
        }
		ObjPlayer = SingletonBehavior<ObjectManager>.Instance.getPlayer();
		ObjJack = SingletonBehavior<ObjectManager>.Instance.findObject( new ObjectID( EnemyID.Em8000 ) );
		ObjMolded = new List<GameObject>();
		List<EnemyGenerator> listMoldedGenerator = SingletonBehavior<EnemyGeneratorManager>.Instance.findGenerator( str.makeHash( "MoldedWithFather" ) );
		GameObject moldedWithFatherGameObject = listMoldedGenerator[0].GameObject;
		GameObject[] arrObjMolded = Util.findChildrenRecursively( moldedWithFatherGameObject, "Em4000WithFather" );
		for ( int idx = 0; idx < arrObjMolded.Length; idx++ )
		{
			ObjMolded.Add( arrObjMolded[idx] );
		}
	}

	protected override void doUpdate()
	{
        base.doUpdate();
		if ( ! IsSetup )
		{
			IsSetup = setup();
			if ( ! IsSetup )
			{
				return;
			}
		}
		// The counter must reach UpdateFrameSequence before a point is scored. With 3 it scores
		// every third frame, so with 10 points each one is refreshed every 30 frames; a value of 0
		// or 1 scores every frame.
		MyUpdateSequenceCount += 1;
		if ( ActionPointParam.UpdateFrameSequence > MyUpdateSequenceCount )
		{
			return;
		}
		MyUpdateSequenceCount = 0;
		MyActionPoint[ (int)( MyEvaluateIdx ) ].Em8000.updateEvaluationScore();
		MyEvaluateIdx += 1;
		if ( MyActionPoint.Count <= MyEvaluateIdx )
		{
			MyEvaluateIdx = 0;
		}
	}

	public void setActionPointParam( Em8000BattleDirective.ActionPointParameter actionPointParam )
	{
		ActionPointParam = actionPointParam;
	}	

	/// <summary>
	/// Skips points whose last clamped player distance is below IgnoreCandidateThreashould and
	/// takes the highest score. Later points win ties, because only strictly lower scores are
	/// rejected. Returns null when every point is skipped.
	/// </summary>
	public Em4000ActionPoint getEm4000WarpPoint()
	{
		Em4000ActionPoint pointEm4000 = null;
		Em8000ActionPoint pointEm8000 = null;

		float maxScore = float.MinValue;
		MyActionPoint.ForEach( c =>
		{
			if ( c.Em8000.CurrentDistanceXZPlayer < MyActionPointParam.IgnoreCandidateThreashould )
			{
				return;
			}

			if ( c.Em8000.EvaluationScore < maxScore )
			{
				return;
			}

			maxScore = c.Em8000.EvaluationScore;
			pointEm4000 = c.Em4000;
			pointEm8000 = c.Em8000;
		});

		return pointEm4000;
	}

	/// <summary>
	/// Raises MaxSelectNum to this point's new count, keeping it the largest count seen for the
	/// selection ratio.
	/// </summary>
	public void callSelected( Em8000ActionPoint pointEm8000 )
	{
		if ( null == pointEm8000 )
		{
			debug.errorLine( "[" + base.GetType().ToString() + "]input null !!" );
			return;
		}
		pointEm8000.callSelected();
		if ( MaxSelectNum < pointEm8000.SelectedNum )
		{
			MaxSelectNum = pointEm8000.SelectedNum;
		}
	}

	/// <summary>
	/// Returns false, to be retried next frame, while the parameters or the blackboard are missing
	/// or no object has both components.
	/// </summary>
	private bool setup()
	{
		if ( null == ActionPointParam )
		{
			return false;
		}

		if ( null == SingletonBehavior<AIWorldBlackBoard>.Instance )
		{
			return false;
		}

		MyActionPoint = new List<ActionPointCouple>();
		var pointList = SingletonBehavior<AIWorldBlackBoard>.Instance.findActionList( g =>
		{
			var em4000Comp = g.getComponent<Em4000ActionPoint>();
			if ( null == em4000Comp )
			{
				return false;
			}
			var em8000Comp = g.getComponent<Em8000ActionPoint>();
			if ( null == em8000Comp )
			{
				return false;
			}
			return true;
		} );
		pointList.ForEach( obj =>
		{
			var couple = new ActionPointCouple( obj );
			MyActionPoint.Add( couple );
		});
		if ( 0 == MyActionPoint.Count )
		{
			return false;
		}
		MyActionPoint.ForEach( c => c.Em8000.setManager( this ) );

		// These sums turn each weight into a share. The setters ignore non-positive totals and
		// keep the default 1.0, so all-zero weights never divide by zero. Weights 2, 1 and 1 give
		// a total of 4, so the player term counts half.
		DistWeightDenominatorCharacter =
			ActionPointParam.WeightDistPlayer +
			ActionPointParam.WeightDistJack +
			ActionPointParam.WeightDistMolded;

		DistWeightDenominatorElement =
			ActionPointParam.WeightDistXZCurrent +
			ActionPointParam.WeightDistXZDelta +
			ActionPointParam.WeightDistYCurrent +
			ActionPointParam.WeightDistYDelta +
			ActionPointParam.WeightInCameraView +
			ActionPointParam.WeightSelectedNum;

		// 差分系のパラメータは更新間隔を加味する
		ActionPointParam.MaxDistXZDelta *= ActionPointParam.UpdateFrameSequence;
		ActionPointParam.MinDistXZDelta *= ActionPointParam.UpdateFrameSequence;
		ActionPointParam.MaxDistYDelta *= ActionPointParam.UpdateFrameSequence;
		ActionPointParam.MinDistYDelta *= ActionPointParam.UpdateFrameSequence;

		// The delta limits above are scaled in the parameter object itself: MaxDistXZDelta 0.5
		// with UpdateFrameSequence 4 becomes 2. Setup stops running after its first success, so
		// this scaling happens once per manager.
		return true;
	}

    #region Internal Class
    /// <summary>
    /// Pairs the two components found on the same action point object.
    /// </summary>
    internal class ActionPointCouple
    {
		public GameObject Obj
		{
			get
			{
				return MyObj;
			}
			private set
			{
				MyObj = value;
			}
		}
		public Em4000ActionPoint Em4000
		{
			get
			{
				return MyEm4000;
			}
			private set
			{
				MyEm4000 = value;
			}
		}
		public Em8000ActionPoint Em8000
		{
			get
			{
				return MyEm8000;
			}
			private set
			{
				MyEm8000 = value;
			}
		}

		public ActionPointCouple( GameObject obj )
		{
			Obj = obj;
			Em4000 = Obj.getComponent<Em4000ActionPoint>();
			Em8000 = Obj.getComponent<Em8000ActionPoint>();
		}

		private GameObject MyObj;
		private Em4000ActionPoint MyEm4000;
		private Em8000ActionPoint MyEm8000;
    }
    #endregion

	private bool MyIsSetup;

	private GameObject MyObjPlayer;
	private GameObject MyObjJack;
	private List<GameObject> MyObjMolded;

	Em8000BattleDirective.ActionPointParameter MyActionPointParam;

	private uint MyMaxSelectNum;

	/// <summary>
	/// Index of the next point to score, and frames counted since the last score; doUpdate wraps
	/// the index and resets the counter.
	/// </summary>
	private uint MyEvaluateIdx;
	private uint MyUpdateSequenceCount;

	private List<ActionPointCouple> MyActionPoint = new List<ActionPointCouple>();

	private float MyDistWeightDenominatorCharacter = 1.0f;
	private float MyDistWeightDenominatorElement = 1.0f;
}
}
