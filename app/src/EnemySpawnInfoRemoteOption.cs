/*
 * Lets another object keep enemy spawn settings that can change after spawning: a think-state set,
 * an appear set, a use flag, and for Em4000 a set of limbs lost from the start. The abstract base
 * exposes these as untyped properties, and the generic layer stores typed instances created with
 * new(). The Em4000 class writes state and appear types in setRemoteOption and copies lost-limb
 * flags into an Em4000 spawn option in applyRemoteOption. LostSet has private setters, so a new
 * limb state is applied by passing a fresh LostSet.
 */
using app.AI;


namespace app
{
//----------------------------------------------------------------
// enemy個別が毎度指定しない分の設定を入れるクラス
// ex. enemyが生存中に後から状態を変えたい場合
//----------------------------------------------------------------
	public abstract class EnemySpawnInfoRemoteOptionBase : DoomsBehavior
	{
		public abstract AIThinkStateSet		StateSet		{ get; internal set; }
		public abstract AIThinkAppearSet	AppearSet		{ get; internal set; }
		public abstract bool				IsUseRemoteOption	{ get; internal set; }
		/// <summary>
		/// Takes a spawn option and returns the option to use, possibly changed.
		/// </summary>
		public abstract EnemySpawnInfoOptionBase applyRemoteOption( EnemySpawnInfoOptionBase option );
	}
	public abstract class EnemySpawnInfoRemoteOption< S, A > : EnemySpawnInfoRemoteOptionBase where S : AIThinkStateSet, new() where A : AIThinkAppearSet, new()
	{
		/// <summary>
		/// Both sets exist from construction, so the getters return an object before anything is
		/// assigned.
		/// </summary>
		protected S				MyStateSet = new S();
		protected A				MyAppearSet = new A();
		protected bool			MyIsUseRemoteOption;
	}




	public class EnemySpawnInfoRemoteOptionEm4000WithFather : EnemySpawnInfoRemoteOption< Em4000.ThinkStateSet, Em4000.ThinkAppearSet >
	{
		private LostSet MyLostSet = new LostSet();

		/// <summary>
		/// The setter casts, so assigning a state set of another type throws InvalidCastException.
		/// </summary>
		public override AIThinkStateSet		StateSet		{ get { return MyStateSet; } internal set { MyStateSet = (Em4000.ThinkStateSet)value; } }
		public override AIThinkAppearSet	AppearSet		{ get { return MyAppearSet; } internal set { MyAppearSet = (Em4000.ThinkAppearSet)value; } }
		public override bool				IsUseRemoteOption{ get { return MyIsUseRemoteOption; } internal set { MyIsUseRemoteOption = value; } }


		public override EnemySpawnInfoOptionBase applyRemoteOption( EnemySpawnInfoOptionBase option )
		{
			// Options of any other type come back unchanged.
			if ( !( option is EnemySpawnInfoOptionEm4000 ) ){ return option; }

			EnemySpawnInfoOptionEm4000 em4000Option	= option as EnemySpawnInfoOptionEm4000;
			// Changes the passed object in place and returns the same reference.
			em4000Option.IsStartingLostLeftArm		= MyLostSet.IsStartingLostLeftArm;
			em4000Option.IsStartingLostRightArm		= MyLostSet.IsStartingLostRightArm;
			em4000Option.IsStartingLostLeftLeg		= MyLostSet.IsStartingLostLeftLeg;
			em4000Option.IsStartingLostRightLeg		= MyLostSet.IsStartingLostRightLeg;
			return em4000Option;
		}


		public void setRemoteOption( Em4000.ThinkStateSet.Type stateSetType, Em4000.ThinkAppearSet.Type appearSetType, LostSet lostSet = null, bool isUseRemoteOption = true )
		{
			// The existing state set is changed in place, then assigned back through the property.
			Em4000.ThinkStateSet thinkStateSet = StateSet as Em4000.ThinkStateSet;
			thinkStateSet.ThinkState = stateSetType;
			StateSet = thinkStateSet;

			Em4000.ThinkAppearSet thinkAppearSet = AppearSet as Em4000.ThinkAppearSet;
			thinkAppearSet.AppearType = appearSetType;
			AppearSet = thinkAppearSet;

			/// 後から部位欠損を変更させない、nilの場合は今まで通りの値を使い、nilではない場合は新しく入れたLostSetクラスのパラメータを使う。
			if ( lostSet != null ){ MyLostSet = lostSet; }

			/// 全身欠損時は特別処理
			if ( MyLostSet.IsStartingLostLeftArm && MyLostSet.IsStartingLostRightArm && MyLostSet.IsStartingLostLeftLeg && MyLostSet.IsStartingLostRightLeg )
			{
				// All four limbs lost overrides the given state type with Dregs; because a null
				// lostSet keeps the stored one, a set from LostSet_LostAll keeps forcing Dregs on
				// later calls too.
				thinkStateSet.ThinkState = Em4000.ThinkStateSet.Type.Dregs;
				StateSet = thinkStateSet;
			}

			// The default is true, so calling setRemoteOption switches the remote option on unless
			// told otherwise.
			IsUseRemoteOption = isUseRemoteOption;
		}




		//-- Em4000が他のなにかから欠損状態を受け取りたい場合こいつを丸ごと生成して渡す
		//-- ※渡されたLostが、readonlyでない場合、 setRemoteOptionを経由して処理を行ってください。
		public class LostSet
		{
			public  bool	IsStartingLostLeftArm	{ get { return MyIsStartingLostLeftArm; } private set { MyIsStartingLostLeftArm = value; } }
			public  bool	IsStartingLostRightArm	{ get { return MyIsStartingLostRightArm; } private set { MyIsStartingLostRightArm = value; } }
			public  bool	IsStartingLostLeftLeg	{ get { return MyIsStartingLostLeftLeg; } private set { MyIsStartingLostLeftLeg = value; } }
			public  bool	IsStartingLostRightLeg	{ get { return MyIsStartingLostRightLeg; } private set { MyIsStartingLostRightLeg = value; } }														// 開始時から右脚欠損しているかどうか


			//-- nilの場合はべつに参照変数を作って値を格納する
			private bool	MyIsStartingLostLeftArm;													// 開始時から左腕欠損しているかどうか
			private bool	MyIsStartingLostRightArm;													// 開始時から右腕欠損しているかどうか
			private bool	MyIsStartingLostLeftLeg;													// 開始時から左脚欠損しているかどうか
			private bool	MyIsStartingLostRightLeg;													// 開始時から右脚欠損しているかどうか


			/// <summary>
			/// Every flag defaults to false, so new LostSet() means no limb lost.
			/// </summary>
			public LostSet( bool leftArm = false, bool rightArm = false, bool leftLeg = false, bool rightLeg = false )
			{
				MyIsStartingLostLeftArm		= leftArm;
				MyIsStartingLostRightArm	= rightArm;
				MyIsStartingLostLeftLeg		= leftLeg;
				MyIsStartingLostRightLeg	= rightLeg;
			}
		}




		// ==============================================================
		// static Variables( Constants )
		// ==============================================================

		//-- LostSetは部位欠損を記録した簡易なクラスでEm4000SpawnInfoOptionで使われる。読み込み専用クラス
		public readonly static LostSet	LostSet_NoLost	= new LostSet( leftArm: false	, rightArm: false	, leftLeg: false	, rightLeg: false	);
		/// <summary>
		/// Shared static instances whose flags cannot change after creation; setRemoteOption stores
		/// the reference itself.
		/// </summary>
		public readonly static LostSet	LostSet_LostAll	= new LostSet( leftArm: true	, rightArm: true	, leftLeg: true		, rightLeg: true	);
		public readonly static LostSet	LostSet_BothArm	= new LostSet( leftArm: true	, rightArm: true	, leftLeg: false	, rightLeg: false	);
		public readonly static LostSet	LostSet_BothLeg	= new LostSet( leftArm: false	, rightArm: false	, leftLeg: true		, rightLeg: true	);
	}
	
}
