namespace app.Em2100.Action {
	public class Idle : Base {
		public bool IsIdle { get; private set; }
		private static MotionDelegate.CourseHandler ens;
		private static MotionDelegate.CourseHandler ent;

		public override int ID { get { return 0; } }

		//Hashには文字列hash値入れてください。  CRCの事ではないです。
		public class Tag {
			public static readonly uint IdleNormal = MotionDelegate.makeHash( "IdleNormal" );
			public static readonly uint IdleScared = MotionDelegate.makeHash( "IdleScared" );
		}

		public override bool isSatisfy { get { return true; } }

		public override bool isPermitToNext( ActionCode next ) { return true; }

		/// <summary>
		/// Whatever code is requested, the scared pose is played; the normal idle tag is never
		/// requested here.
		/// </summary>
		public override bool request( ActionCode actionCode ) {
			return requestAction( Tag.IdleScared );
		}

		public override void registerProcess( MotionDelegate.AddTagHandlerParam param ) {
			BasicAnimController.registerIdleAction( Tag.IdleScared, MotionGroupIDList.em2100.IdleScared );

			param.Hashes.Add( Tag.IdleScared );

			param.Enter = (MotionDelegate.HandlerArg arg) => { IsIdle = false; };
			// Marks idle once the pose loops or is past half its length, for example normalized
			// time 0.6. The flag is reset on entry and exit.
			param.Run = (MotionDelegate.HandlerArg arg) => {
				if ( MotionMgr.isLoop( arg.LayerIndex ) || MotionMgr.getMotionNormalizedTime( arg.LayerIndex ) > 0.5f ) {
					IsIdle = true;
				}
			};
			param.Exit = (MotionDelegate.HandlerArg arg) => { IsIdle = false; };
		}
	}
}
