/*
 * Describes one enemy appearance set placed under a MansionAIPoint. It exposes the point's
 * evaluation parameters and transform, and computes where and how a target should appear.
 * Subclasses fix the enemy id and the appear set; the Em2000 variant also carries interact event
 * settings.
 */
namespace app
{
namespace AI
{

using via;
using via.attribute;


public abstract class MansionAISetInfo : DoomsBehavior
{
	public abstract EnemyID enemyID { get; }
	public abstract AIThinkAppearSet appearSet { get; }
	/// <summary>
	/// These three read the parent MansionAIPoint found in doAwake; they need that parent to exist.
	/// </summary>
	public MansionAIEvaluationParameter evaluationParam
	{
		get { return this.MansionAIPoint.evaluationParam; }
	}

	public vec3 targetPos
	{
		get { return this.MansionAIPoint.GameObject.Transform.Position; }
	}

	public Quaternion targetRot
	{
		get { return this.MansionAIPoint.GameObject.Transform.Rotation; }
	}

	public bool IsPlayerFind = true;

	private MansionAIPoint MansionAIPoint = null;

	/// <summary>
	/// Starts from this object's own transform. If the target's IEnemyOrder supplies an offset for
	/// this appear set, it builds a matrix from the offset position and the Euler angles converted
	/// from degrees to radians, with unit scale. It combines that matrix with this object's world
	/// matrix and takes the position and rotation from the result.
	/// </summary>
	public void getAppearCoord( GameObject targetObj, out vec3 appearPos, out Quaternion appearRot )
	{
		appearPos = this.GameObject.Transform.Position;
		appearRot = this.GameObject.Transform.Rotation;

		// ターゲットのオフセット値を取得、オフセットが無効な場合はターゲットを中心とした原点座標を返す
		var tglOrder = targetObj.getCharacterOrder<IEnemyOrder>();
		vec3 offsetPos;
		vec3 offsetEulerAngleDeg;
		if ( null != tglOrder && tglOrder.queryAppearOffsetCoord( this.appearSet, out offsetPos, out offsetEulerAngleDeg ) )
		{
			var rotOffsetMat = MathEx.makeMatrixTRS( offsetPos, quaternion.makeRotationRollPitchYaw( MathEx.deg2rad( offsetEulerAngleDeg ) ), vec3.One );
			var worldOffsetMat = rotOffsetMat * this.GameObject.Transform.WorldMatrix;
			appearPos = MathEx.getPosition( worldOffsetMat );
			appearRot = MathEx.getRotation( worldOffsetMat );
		}
	}


	protected override void doAwake()
	{
		base.doAwake();

		var parentObject = this.GameObject.getParentObject();
		if ( null != parentObject )
		{
			this.MansionAIPoint = parentObject.getComponent<MansionAIPoint>();
		}
	}
}



public class Em2000WallBreakMansionAISetInfo : MansionAISetInfo
{
	[DataMember]
	[Description( "イベントタイプ（Noneは最初見つかったイベントを再生する）" )]
	InteractEventType EventSettingType = InteractEventType.None;
	[Description( "再生対象オブジェクト" )]
	public ObjectID InteractEventObjectID = new ObjectID();


	public override EnemyID enemyID { get { return EnemyID.Em2000; } }
	public override AIThinkAppearSet appearSet { get { return Em2000AppearSet; } }

	/// <summary>
	/// Each component owns its own appear set instance, which appearSet returns.
	/// </summary>
	private app.Em2000.Em2000ThinkAppearSet Em2000AppearSet = new app.Em2000.Em2000ThinkAppearSet();


	public ObjectID interactEventObjectID
	{
		get { return this.InteractEventObjectID; }
	}


	public InteractEventType eventSettingType
	{
		get { return this.EventSettingType; }
	}

	public enum InteractEventType
	{
		None,
		em2000_WallBreak_Front,
		em2000_WallBreak_Back,
	};
}


public class Em3000MansionAISetInfo : MansionAISetInfo
{
	public app.Em3000.Em3000ThinkAppearSet Em3000AppearSet = new app.Em3000.Em3000ThinkAppearSet();

	public override EnemyID enemyID { get { return EnemyID.Em3000; } }
	public override AIThinkAppearSet appearSet { get { return Em3000AppearSet; } }
}



}
}
