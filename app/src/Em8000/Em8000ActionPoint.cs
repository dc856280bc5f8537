/*
 * Scores one action point so that a manager can rank the points against each other. The manager
 * calls setManager first and then calls updateEvaluationScore on each point in turn. That call
 * blends a random number with a weighted sum of six element scores: horizontal and vertical
 * distance to the player, Jack and the nearest Molded object, how those distances changed since
 * this point's previous evaluation, camera visibility, and how often the point has been selected.
 * Weights, clamp limits and denominators come from the manager, and each point keeps its own
 * current and previous distances between calls.
 */
using via;
using via.navigation;

using via.attribute;

using System.Runtime.CompilerServices;
using app;
using app.AI;

namespace app.Em8000
{
[UpdateOrder(0)]
public class Em8000ActionPoint : DoomsBehavior
{
	/// <summary>
	/// Last blended score. It stays float.MinValue until the first updateEvaluationScore, and the
	/// manager's selection loop still accepts that value because it rejects only scores below the
	/// running maximum.
	/// </summary>
	internal float EvaluationScore
	{
		get
		{
			return MyEvaluationScore;
		}
		private set
		{
			MyEvaluationScore = value;
		}
	}

	internal uint SelectedNum
	{
		get
		{
			return MySelectedNum;
		}
		private set
		{
			MySelectedNum = value;
		}
	}

	/// <summary>
	/// Player XZ distance from the last evaluation, already clamped to MaxDistXZCurrent. It is
	/// float.MaxValue before the first evaluation, so an unevaluated point passes the manager's
	/// minimum-distance check.
	/// </summary>
	internal float CurrentDistanceXZPlayer
	{
		get
		{
			return MyCurrentDistanceXZPlayer;
		}
	}

	/// <summary>
	/// Must run before updateEvaluationScore, since every score reads its weights, targets and
	/// denominators through this manager.
	/// </summary>
	internal void setManager( Em8000ActionPointManager manager )
	{
		MyManager = manager;
	}

	internal void callSelected()
	{
		SelectedNum += 1;
	}

	/// <summary>
	/// Blends the deterministic and random parts by WeightRandom: with WeightRandom 0.2, element
	/// score 0.5 and random 0.9, the result is 0.8 × 0.5 + 0.2 × 0.9 = 0.58.
	/// </summary>
	internal void updateEvaluationScore()		
	{
		EvaluationScore =
			( 1.0f - MyManager.ActionPointParam.WeightRandom ) * evaluationElementScore() +
			MyManager.ActionPointParam.WeightRandom * evaluationRandomScore();
	}

	private float evaluationRandomScore()
	{
		return random.genF32();
	}	

	/// <summary>
	/// Each element weight is divided by DistWeightDenominatorElement, the manager's sum of all six
	/// weights, so each weight acts as a share. With weights 1, 1, 1, 1, 0, 0, every distance
	/// element counts a quarter.
	/// </summary>
	private float evaluationElementScore()
	{
		float distXZCurrent = 
			MyManager.ActionPointParam.WeightDistXZCurrent / MyManager.DistWeightDenominatorElement *
			evaluationElementScore_DistanceXZ();
		// Must follow the DistanceXZ call above, which shifts the current distances into the old
		// fields. If the two were swapped, this would report the delta from the previous
		// evaluation.
		float distXZDelta =
			MyManager.ActionPointParam.WeightDistXZDelta / MyManager.DistWeightDenominatorElement *
			evaluationElementScore_DistanceXZDelta();

		float distYCurrent = 
			MyManager.ActionPointParam.WeightDistYCurrent / MyManager.DistWeightDenominatorElement *
			evaluationElementScore_DistanceY();
		// Likewise relies on DistanceY having just shifted the vertical distances.
		float distYDelta =
			MyManager.ActionPointParam.WeightDistYDelta / MyManager.DistWeightDenominatorElement *
			evaluationElementScore_DistanceYDelta();

		float inCameraView =
			MyManager.ActionPointParam.WeightInCameraView / MyManager.DistWeightDenominatorElement *
			evaluationElementScore_InCameraView();

		float selectedNum =
			MyManager.ActionPointParam.WeightSelectedNum / MyManager.DistWeightDenominatorElement *
			evaluationElementScore_SelectedNum();

		return distXZCurrent + distXZDelta + distYCurrent + distYDelta + inCameraView + selectedNum;
	}

	/// <summary>
	/// The player term grows as the point nears the player, while the Jack and Molded terms grow as
	/// it moves away. Each weight is divided by DistWeightDenominatorCharacter, the sum of the
	/// three character weights.
	/// </summary>
	private float evaluationElementScore_DistanceXZ()
	{
		float distPlayer = MathEx.distanceXZ( GameObject.Transform.Position, MyManager.ObjPlayer.Transform.Position );
		if ( distPlayer > MyManager.ActionPointParam.MaxDistXZCurrent )
		{
			distPlayer = MyManager.ActionPointParam.MaxDistXZCurrent;
		}

		float distJack = MathEx.distanceXZ( GameObject.Transform.Position, MyManager.ObjJack.Transform.Position );
		if ( distJack > MyManager.ActionPointParam.MaxDistXZCurrent )
		{
			distJack = MyManager.ActionPointParam.MaxDistXZCurrent;
		}

		// Starts at float.MaxValue so the loop keeps the nearest Molded object. With an empty list
		// it stays there, and the clamp below turns it into MaxDistXZCurrent, which gives the full
		// Molded weight.
		float distMolded = float.MaxValue;
		MyManager.ObjMolded.ForEach( obj =>
		{
			float dist = MathEx.distanceXZ( GameObject.Transform.Position, obj.Transform.Position );
			if ( dist < distMolded )
			{
				distMolded = dist;
			}
		});
		if ( distMolded > MyManager.ActionPointParam.MaxDistXZCurrent )
		{
			distMolded = MyManager.ActionPointParam.MaxDistXZCurrent;
		}

		// Moves the previous clamped distances into the old fields before storing the new ones;
		// evaluationElementScore_DistanceXZDelta reads both right after this method returns.
		MyOldDistanceXZPlayer = MyCurrentDistanceXZPlayer;
		MyOldDistanceXZJack = MyCurrentDistanceXZJack;
		MyOldDistanceXZMolded = MyCurrentDistanceXZMolded;
		MyCurrentDistanceXZPlayer = distPlayer;
		MyCurrentDistanceXZJack = distJack;
		MyCurrentDistanceXZMolded = distMolded;

		// Distances are clamped, so each ratio lies in 0..1. With MaxDistXZCurrent 20, a player 5
		// away gives (20 − 5) / 20 = 0.75, while Jack 5 away gives 5 / 20 = 0.25.
		float scorePlayer = MyManager.ActionPointParam.WeightDistPlayer / MyManager.DistWeightDenominatorCharacter *
		( ( MyManager.ActionPointParam.MaxDistXZCurrent - distPlayer ) / MyManager.ActionPointParam.MaxDistXZCurrent );

		float scoreJack = MyManager.ActionPointParam.WeightDistJack / MyManager.DistWeightDenominatorCharacter *
			(distJack / MyManager.ActionPointParam.MaxDistXZCurrent);

		float scoreMolded = MyManager.ActionPointParam.WeightDistMolded / MyManager.DistWeightDenominatorCharacter *
			(distMolded / MyManager.ActionPointParam.MaxDistXZCurrent);

		return scorePlayer + scoreJack + scoreMolded;
	}

	private float evaluationElementScore_DistanceXZDelta()
	{
		// On the first evaluation the old value is still float.MaxValue, so the difference is
		// hugely negative and clamps to MinDistXZDelta.
		float distDeltaPlayer = MyCurrentDistanceXZPlayer - MyOldDistanceXZPlayer;
		if ( distDeltaPlayer > MyManager.ActionPointParam.MaxDistXZDelta )
		{
			distDeltaPlayer = MyManager.ActionPointParam.MaxDistXZDelta;
		}
		else if ( distDeltaPlayer < MyManager.ActionPointParam.MinDistXZDelta )
		{
			distDeltaPlayer = MyManager.ActionPointParam.MinDistXZDelta;
		}

		float distDeltaJack = MyCurrentDistanceXZJack - MyOldDistanceXZJack;
		if (distDeltaJack > MyManager.ActionPointParam.MaxDistXZDelta)
		{
			distDeltaJack = MyManager.ActionPointParam.MaxDistXZDelta;
		}
		else if (distDeltaJack < MyManager.ActionPointParam.MinDistXZDelta)
		{
			distDeltaJack = MyManager.ActionPointParam.MinDistXZDelta;
		}

		float distDeltaMolded = MyCurrentDistanceXZMolded - MyOldDistanceXZMolded;
		if (distDeltaMolded > MyManager.ActionPointParam.MaxDistXZDelta)
		{
			distDeltaMolded = MyManager.ActionPointParam.MaxDistXZDelta;
		}
		else if (distDeltaMolded < MyManager.ActionPointParam.MinDistXZDelta)
		{
			distDeltaMolded = MyManager.ActionPointParam.MinDistXZDelta;
		}

		// Width of the clamp range, used to scale each delta. With MaxDistXZDelta 2 and
		// MinDistXZDelta −2 the width is 4. A player delta of −1 then scores (2 + 1) / 4 = 0.75,
		// and a Jack delta of −1 scores −1 / 4 = −0.25, so the Jack and Molded terms go negative
		// for shrinking distances when the minimum is below zero.
		float sumDeltaDist = MyManager.ActionPointParam.MaxDistXZDelta + math.abs( MyManager.ActionPointParam.MinDistXZDelta );
		float scorePlayer = MyManager.ActionPointParam.WeightDistPlayer / MyManager.DistWeightDenominatorCharacter *
			( ( MyManager.ActionPointParam.MaxDistXZDelta - distDeltaPlayer ) / sumDeltaDist );

		float scoreJack = MyManager.ActionPointParam.WeightDistJack / MyManager.DistWeightDenominatorCharacter *
			( distDeltaJack / sumDeltaDist );

		float scoreMolded = MyManager.ActionPointParam.WeightDistMolded / MyManager.DistWeightDenominatorCharacter *
			( distDeltaMolded / sumDeltaDist );

		return scorePlayer + scoreJack + scoreMolded;
	}

	/// <summary>
	/// Vertical counterpart of the XZ score, built on the absolute height difference. Here all
	/// three terms grow as the height gap shrinks.
	/// </summary>
	private float evaluationElementScore_DistanceY()
	{
		float distPlayer = math.abs( GameObject.Transform.Position.y - MyManager.ObjPlayer.Transform.Position.y );
		if ( distPlayer > MyManager.ActionPointParam.MaxDistYCurrent )
		{
			distPlayer = MyManager.ActionPointParam.MaxDistYCurrent;
		}

		float distJack = math.abs( GameObject.Transform.Position.y - MyManager.ObjJack.Transform.Position.y );
		if (distJack > MyManager.ActionPointParam.MaxDistYCurrent)
		{
			distJack = MyManager.ActionPointParam.MaxDistYCurrent;
		}

		float distMolded = float.MaxValue;
		MyManager.ObjMolded.ForEach( obj =>
		{
			float dist = math.abs( GameObject.Transform.Position.y - obj.Transform.Position.y );
			if ( dist < distMolded )
			{
				distMolded = dist;
			}
		});
		if ( distMolded > MyManager.ActionPointParam.MaxDistYCurrent )
		{
			distMolded = MyManager.ActionPointParam.MaxDistYCurrent;
		}

		MyOldDistanceYPlayer = MyCurrentDistanceYPlayer;
		MyOldDistanceYJack = MyCurrentDistanceYJack;
		MyOldDistanceYMolded = MyCurrentDistanceYMolded;
		MyCurrentDistanceYPlayer = distPlayer;
		MyCurrentDistanceYJack = distJack;
		MyCurrentDistanceYMolded = distMolded;

		float scorePlayer = MyManager.ActionPointParam.WeightDistPlayer / MyManager.DistWeightDenominatorCharacter *
			( ( MyManager.ActionPointParam.MaxDistYCurrent - distPlayer ) / MyManager.ActionPointParam.MaxDistYCurrent );

		float scoreJack = MyManager.ActionPointParam.WeightDistJack / MyManager.DistWeightDenominatorCharacter *
			( ( MyManager.ActionPointParam.MaxDistYCurrent - distJack ) / MyManager.ActionPointParam.MaxDistYCurrent );

		float scoreMolded = MyManager.ActionPointParam.WeightDistMolded / MyManager.DistWeightDenominatorCharacter *
			( ( MyManager.ActionPointParam.MaxDistYCurrent - distMolded ) / MyManager.ActionPointParam.MaxDistYCurrent );

		return scorePlayer + scoreJack + scoreMolded;	
	}

	/// <summary>
	/// Each clamped height change maps through (MaxDistYDelta − delta) / width, so a shrinking gap
	/// scores higher for all three characters.
	/// </summary>
	private float evaluationElementScore_DistanceYDelta()
	{
		float distDeltaPlayer = MyCurrentDistanceYPlayer - MyOldDistanceYPlayer;
		if ( distDeltaPlayer > MyManager.ActionPointParam.MaxDistYDelta )
		{
			distDeltaPlayer = MyManager.ActionPointParam.MaxDistYDelta;
		}
		else if ( distDeltaPlayer < MyManager.ActionPointParam.MinDistYDelta )
		{
			distDeltaPlayer = MyManager.ActionPointParam.MinDistYDelta;
		}

		float distDeltaJack = MyCurrentDistanceYJack - MyOldDistanceYJack;
		if ( distDeltaJack > MyManager.ActionPointParam.MaxDistYDelta )
		{
			distDeltaJack = MyManager.ActionPointParam.MaxDistYDelta;
		}
		else if ( distDeltaJack < MyManager.ActionPointParam.MinDistYDelta )
		{
			distDeltaJack = MyManager.ActionPointParam.MinDistYDelta;
		}

		float distDeltaMolded = MyCurrentDistanceYMolded - MyOldDistanceYMolded;
		if (distDeltaMolded > MyManager.ActionPointParam.MaxDistYDelta)
		{
			distDeltaMolded = MyManager.ActionPointParam.MaxDistYDelta;
		}
		else if (distDeltaMolded < MyManager.ActionPointParam.MinDistYDelta)
		{
			distDeltaMolded = MyManager.ActionPointParam.MinDistYDelta;
		}		
		
		float sumDeltaDist = MyManager.ActionPointParam.MaxDistYDelta + math.abs(MyManager.ActionPointParam.MinDistYDelta);
		float scorePlayer = MyManager.ActionPointParam.WeightDistPlayer / MyManager.DistWeightDenominatorCharacter *
			((MyManager.ActionPointParam.MaxDistYDelta - distDeltaPlayer) / sumDeltaDist);

		float scoreJack = MyManager.ActionPointParam.WeightDistJack / MyManager.DistWeightDenominatorCharacter *
			((MyManager.ActionPointParam.MaxDistYDelta - distDeltaJack) / sumDeltaDist);

		float scoreMolded = MyManager.ActionPointParam.WeightDistMolded / MyManager.DistWeightDenominatorCharacter *
			((MyManager.ActionPointParam.MaxDistYDelta - distDeltaMolded) / sumDeltaDist);

		return scorePlayer + scoreJack + scoreMolded;	
	}
	
	/// <summary>
	/// Returns 1 only when a CameraManager exists and reports this point's position as in view.
	/// With no CameraManager the element contributes nothing.
	/// </summary>
	private float evaluationElementScore_InCameraView()
	{
		if ( null == SingletonBehavior<CameraManager>.Instance )
		{
			return 0;
		}
		if ( SingletonBehavior<CameraManager>.Instance.isInCameraView( GameObject.Transform.Position, 2.0f, 2.0f, false ) )
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// MaxSelectNum is the highest SelectedNum across points, kept by the manager's callSelected,
	/// so the ratio stays within 0..1: 3 selections against a maximum of 6 give 0.5. The zero check
	/// covers the state before any selection.
	/// </summary>
	private float evaluationElementScore_SelectedNum()
	{
		if ( 0 == MyManager.MaxSelectNum )
		{
			return 0;
		}
		return SelectedNum / (float)MyManager.MaxSelectNum;
	}

	private float MyEvaluationScore = float.MinValue;

	private uint MySelectedNum;

	private float MyCurrentDistanceXZPlayer = float.MaxValue;
	private float MyCurrentDistanceXZJack = float.MaxValue;
	private float MyCurrentDistanceXZMolded = float.MaxValue;	
	private float MyCurrentDistanceYPlayer = float.MaxValue;
	private float MyCurrentDistanceYJack = float.MaxValue;
	private float MyCurrentDistanceYMolded = float.MaxValue;	

	private float MyOldDistanceXZPlayer = float.MaxValue;
	private float MyOldDistanceXZJack = float.MaxValue;
	private float MyOldDistanceXZMolded = float.MaxValue;
	private float MyOldDistanceYPlayer = float.MaxValue;
	private float MyOldDistanceYJack = float.MaxValue;
	private float MyOldDistanceYMolded = float.MaxValue;

	private Em8000ActionPointManager MyManager;
}

}
