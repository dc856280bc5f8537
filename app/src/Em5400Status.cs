/*
 * Status facade that answers this enemy's state queries mostly by forwarding to its action
 * controller and think component. Both are fetched in doAwake, so properties that read them need
 * doAwake to have run. It also stores the one-shot entry flags and the IsAttackable flag that the
 * goals set and clear.
 */
using app.Em5400;
namespace app
{
    [via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em5400/")]
    public class Em5400Status : EnemyStatus, IEm5400Status
	{
		Em5400ActionController MyAction;
		Em5400Think MyThink;
		protected override bool IsIdleFromDerived
		{
			get
			{
				return MyAction.IsIdle;
			}
		}
		public override bool IsMove
		{
			get
			{
				return IsMoveWalk || IsMoveRun;
			}
		}
		protected override bool IsMoveWalkFromDerived
		{
            get
            {
                return MyAction.IsMove;
            }
		}
        public override bool IsAttack
        {
            get
            {
                return MyThink.isAttackThink;
            }
        }
        public bool IsDeadRequest
        {
            get
            {
                return MyAction.IsDeadRequest;
            }
        }
		public bool IsGround
		{
			get
			{
				return MyThink.currentMode == Em5400Think.Mode.Ground;
			}
		}
		public bool IsFly
		{
			get
			{
				return MyThink.currentMode == Em5400Think.Mode.Fly;
			}
		}
		SequenceTrackObject.Em5400Track MySequenceTrack = new SequenceTrackObject.Em5400Track();
		public bool IsLookTarget
		{
			set
			{
				MyAction.IsLookTarget = value;
			}
			get
			{
				return MyAction.IsLookTarget;
			}
		}
		public bool IsNoUseStick
		{
			set
			{
				MyAction.IsNoUseStick = value;
			}
			get
			{
				return MyAction.IsNoUseStick;
			}
		}
		public bool IsBattle
		{
			get
			{
				// True while the think component has a target; Battle fails its goal when this
				// turns false.
				return MyThink.Target != null;
			}
		}
		public bool IsAttackable
		{
			// Raised by Battle when its timer passes and the attack right is held; cleared when
			// either near attack terminates.
			set;
			get;
		}
		public bool IsRotateLerp
		{
			get
			{
				bool rotateLerp = false;
                // If no track object is set, rotateLerp stays false.
                System.Action<SequenceTrackObject.Em5400Track> check = (obj)=>
                {
					if (obj.IsSet)
					{
						rotateLerp = obj.RotateLerp;
					}
                };
                // Each set track object the walk visits overwrites rotateLerp, so the last one
                // visited decides the result.
                _SequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers<SequenceTrackObject.Em5400Track>(MySequenceTrack, check);
				return rotateLerp;
			}
		}
		/// <summary>
		/// 出現設定
		/// </summary>
		/// <value><c>true</c> if is appear set; otherwise, <c>false</c>.</value>
		public bool IsAppearSet
		{
			set;
			get;
		}

		/// <summary>
		/// 生成設定
		/// </summary>
		/// <value><c>true</c> if is generate set; otherwise, <c>false</c>.</value>
		public bool IsGenerateSet
		{
			set;
			get;
		}

		/// <summary>
		/// 掴み攻撃ヒット確認
		/// </summary>
		/// <value><c>true</c> if grapple attack hit; otherwise, <c>false</c>.</value>
		public bool IsGrappleAttackHit
		{
			// Stored on the action controller; Em5400StrikeController sets it on an accepted grab,
			// and ToGrapple clears it.
			set { MyAction.IsGrappleAttackHit = value; }
			get { return MyAction.IsGrappleAttackHit; }
		}

		protected override void doAwake()
		{
			base.doAwake();
			MyAction = GameObject.getComponent<Em5400ActionController>();
			MyThink = GameObject.getComponent<Em5400Think>();
		}
	}

}
