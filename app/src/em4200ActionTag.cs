/*
 * Defines this enemy's action tags as uint values that MotionDelegate.makeHash builds from each
 * tag's name when the type is initialized. registerToBasicAnimationController binds every one of
 * these tags to a motion group in MotionGroupIDList.em4200. Each binding uses one of three calls:
 * registerAttackAction for the rush, splash, breath, mount and counter tags;
 * registerNormalMoveAction for the four locomotion tags; and registerIdleAction for everything
 * else, including downs, damage, part loss, falls, slips and appearances. Adding a tag therefore
 * needs both a field here and a registration call.
 */
using via;

namespace app
{
	public class Em4200ActionTag
	{
		//アクション名を定義するとき、派生クラスなどを含めて一意にすること
		//彼らはtagをid化して使っているため、ハッシュ値が重複すると正しく動かない
		public static readonly uint Walk = MotionDelegate.makeHash( "Walk" );
		/// <summary>
		/// Each field name matches the string passed to makeHash. The motion group bound to a tag
		/// is chosen separately in registerToBasicAnimationController and does not always share
		/// that name.
		/// </summary>
		public static readonly uint CrawlWalk = MotionDelegate.makeHash( "CrawlWalk" );
		public static readonly uint Idle = MotionDelegate.makeHash( "Idle" );
		public static readonly uint IdleTurn = MotionDelegate.makeHash( "IdleTurn" );
		public static readonly uint Wait = MotionDelegate.makeHash( "Wait" );
		/// <summary>
		/// Dead, ChanceCounter, Rush, Splash and Breath reuse the name strings of Em4200CommandID.
		/// The values here come from makeHash and those from commandNameToId, so equal numbers
		/// between the two sets are not implied.
		/// </summary>
		public static readonly uint Dead = MotionDelegate.makeHash( "Dead" );
		public static readonly uint DeadBlownAwayStart = MotionDelegate.makeHash( "DeadBlownAwayStart" );
		public static readonly uint DeadBlownAwayEnd = MotionDelegate.makeHash( "DeadBlownAwayEnd" );
		public static readonly uint DeadForDown = MotionDelegate.makeHash( "DeadForDown" );
		public static readonly uint CrawlDead = MotionDelegate.makeHash( "CrawlDead" );
		public static readonly uint BlownAwayFaceUpStartForDown = MotionDelegate.makeHash( "BlownAwayFaceUpStartForDown" );
		public static readonly uint BlownAwayFaceUpEndForDown = MotionDelegate.makeHash( "BlownAwayFaceUpEndForDown" );
		public static readonly uint BlownAwayFaceDownStartForDown = MotionDelegate.makeHash( "BlownAwayFaceDownStartForDown" );
		public static readonly uint BlownAwayFaceDownEndForDown = MotionDelegate.makeHash( "BlownAwayFaceDownEndForDown" );
		public static readonly uint DamageForDown = MotionDelegate.makeHash( "DamageForDown" );
		public static readonly uint StandupForDamage = MotionDelegate.makeHash( "StandupForDamage" );
		public static readonly uint Standup = MotionDelegate.makeHash( "Standup" );
		public static readonly uint CrawlStandup = MotionDelegate.makeHash( "CrawlStandup" );
		public static readonly uint LostPartsStandup = MotionDelegate.makeHash( "LostPartsStandup" );
		public static readonly uint DamageBlownAwayStart = MotionDelegate.makeHash( "DamageBlownAwayStart" );
		public static readonly uint DamageBlownAwayEnd = MotionDelegate.makeHash( "DamageBlownAwayEnd" );
		public static readonly uint CrawlDamage = MotionDelegate.makeHash( "CrawlDamage" );
		public static readonly uint CrawlDamageBlownAwayStart = MotionDelegate.makeHash( "CrawlDamageBlownAwayStart" );
		public static readonly uint CrawlDamageBlownAwayEnd = MotionDelegate.makeHash( "CrawlDamageBlownAwayEnd" );
		public static readonly uint LostLeftLegAtStand = MotionDelegate.makeHash( "LostLeftLegAtStand" );
		public static readonly uint LostRightLegAtStand = MotionDelegate.makeHash( "LostRightLegAtStand" );
		public static readonly uint LostLeftLegAtCrawl = MotionDelegate.makeHash( "LostLeftLegAtCrawl" );
		public static readonly uint LostRightLegAtCrawl = MotionDelegate.makeHash( "LostRightLegAtCrawl" );
		public static readonly uint LostLeftArmAtStand = MotionDelegate.makeHash( "LostLeftArmAtStand" );
		public static readonly uint LostRightArmAtStand = MotionDelegate.makeHash( "LostRightArmAtStand" );
		public static readonly uint LostLeftArmAtCrawl = MotionDelegate.makeHash( "LostLeftArmAtCrawl" );
		public static readonly uint LostRightArmAtCrawl = MotionDelegate.makeHash( "LostRightArmAtCrawl" );
		public static readonly uint LostLeftLegAtFaceUpStart = MotionDelegate.makeHash( "LostLeftLegAtFaceUpStart" );
		public static readonly uint LostLeftLegAtFaceUp = MotionDelegate.makeHash( "LostLeftLegAtFaceUp" );
		public static readonly uint LostRightLegAtFaceUpStart = MotionDelegate.makeHash( "LostRightLegAtFaceUpStart" );
		public static readonly uint LostRightLegAtFaceUp = MotionDelegate.makeHash( "LostRightLegAtFaceUp" );
		public static readonly uint LostLeftLegAtFaceDown = MotionDelegate.makeHash( "LostLeftLegAtFaceDown" );
		public static readonly uint LostRightLegAtFaceDown = MotionDelegate.makeHash( "LostRightLegAtFaceDown" );
		public static readonly uint DamageCancelMove = MotionDelegate.makeHash( "DamageCancelMove" );
		public static readonly uint ChanceCounter = MotionDelegate.makeHash( "ChanceCounter" );
		public static readonly uint Falling = MotionDelegate.makeHash( "Falling" );
		public static readonly uint FallingCrawl = MotionDelegate.makeHash( "FallingCrawl" );
		public static readonly uint Landing = MotionDelegate.makeHash( "Landing" );
		public static readonly uint LandingCrawl = MotionDelegate.makeHash( "LandingCrawl" );
		public static readonly uint SlipFireCrawl = MotionDelegate.makeHash( "SlipFireCrawl" );
		public static readonly uint SlipFireCrawlWalk = MotionDelegate.makeHash( "SlipFireCrawlWalk" );
		public static readonly uint SlipAcidStand = MotionDelegate.makeHash( "SlipAcidStand" );
		public static readonly uint SlipAcidStandEnd = MotionDelegate.makeHash( "SlipAcidStandEnd" );
		public static readonly uint SlipAcidDownFaceUp = MotionDelegate.makeHash( "SlipAcidDownFaceUp" );
		public static readonly uint SlipAcidDownFaceUpEnd = MotionDelegate.makeHash( "SlipAcidDownFaceUpEnd" );
		public static readonly uint SlipAcidDownFaceDown = MotionDelegate.makeHash( "SlipAcidDownFaceDown" );
		public static readonly uint SlipAcidDownFaceDownEnd = MotionDelegate.makeHash( "SlipAcidDownFaceDownEnd" );
		public static readonly uint SlipAcidCrawl = MotionDelegate.makeHash( "SlipAcidCrawl" );
		public static readonly uint SlipAcidCrawlEnd = MotionDelegate.makeHash( "SlipAcidCrawlEnd" );
		public static readonly uint SuspendToFloor = MotionDelegate.makeHash( "SuspendToFloor" );
		public static readonly uint ResumeFromFloor = MotionDelegate.makeHash( "ResumeFromFloor" );
		public static readonly uint Rush = MotionDelegate.makeHash( "Rush" );
		public static readonly uint RushEnd = MotionDelegate.makeHash( "RushEnd" );
		public static readonly uint RushCrash = MotionDelegate.makeHash( "RushCrash" );
		public static readonly uint RushWallHit = MotionDelegate.makeHash( "RushWallHit" );
		public static readonly uint Splash = MotionDelegate.makeHash( "Splash" );
		public static readonly uint WarpStart = MotionDelegate.makeHash( "WarpStart" );
		public static readonly uint WarpEnd = MotionDelegate.makeHash( "WarpEnd" );
		public static readonly uint BreathFirst = MotionDelegate.makeHash( "BreathFirst" );
		/// <summary>
		/// BreathForce, BreathForceAfter and BreathForceAfterWait are three separate tags, so each
		/// stage is bound to its own motion group.
		/// </summary>
		public static readonly uint BreathForce = MotionDelegate.makeHash( "BreathForce" );
		public static readonly uint BreathForceAfter = MotionDelegate.makeHash( "BreathForceAfter" );
		public static readonly uint BreathForceAfterWait = MotionDelegate.makeHash( "BreathForceAfterWait" );
		public static readonly uint Breath = MotionDelegate.makeHash( "Breath" );
		public static readonly uint BreathSimple = MotionDelegate.makeHash( "BreathSimple" );
		public static readonly uint BreathSimple2 = MotionDelegate.makeHash( "BreathSimple2" );
		public static readonly uint BreathSimple3 = MotionDelegate.makeHash( "BreathSimple3" );
		public static readonly uint Anger = MotionDelegate.makeHash( "Anger" );
		public static readonly uint AppearStand = MotionDelegate.makeHash( "AppearStand" );
		public static readonly uint AppearSummon = MotionDelegate.makeHash( "AppearSummon" );
		public static readonly uint AppearFirst = MotionDelegate.makeHash( "AppearFirst" );
		public static readonly uint LeaveElevator = MotionDelegate.makeHash( "LeaveElevator" );
		/// <summary>
		/// Jog is declared near the end but is registered right after Walk.
		/// </summary>
		public static readonly uint Jog = MotionDelegate.makeHash( "Jog" );
		/// <summary>
		/// MountTry is declared last but is registered first, under the attack group.
		/// </summary>
		public static readonly uint MountTry = MotionDelegate.makeHash( "MountTry" );

		/// <summary>
		/// Static, and takes the controller as a parameter, so it registers these tags with
		/// whichever BasicAnimationController is passed in; every tag declared above has exactly
		/// one call here.
		/// </summary>
		static public void registerToBasicAnimationController( BasicAnimationController bac )
		{
			//攻撃系
			bac.registerAttackAction( Em4200ActionTag.MountTry, MotionGroupIDList.em4200.MountTry );

			//移動系
			bac.registerNormalMoveAction( Em4200ActionTag.Walk, MotionGroupIDList.em4200.Walk, MotionGroupIDList.em4200.Walk );	//歩く
			// Normal move registrations take two motion groups, and in all four of them both
			// arguments are the same group.
			bac.registerNormalMoveAction( Em4200ActionTag.Jog, MotionGroupIDList.em4200.Jog, MotionGroupIDList.em4200.Jog );	//走る
			//登場系
			bac.registerIdleAction( Em4200ActionTag.AppearStand, MotionGroupIDList.em4200.AppearStand );	//立ち状態で配置されている

			// CrawlWalk is a move registration placed after AppearStand, apart from the other
			// movement lines.
			bac.registerNormalMoveAction( Em4200ActionTag.CrawlWalk, MotionGroupIDList.em4200.CrawlWalk, MotionGroupIDList.em4200.CrawlWalk );	//這う

			//待機系
			bac.registerIdleAction( Em4200ActionTag.Idle, MotionGroupIDList.em4200.Idle );					//立ち/Idle
			bac.registerIdleAction( Em4200ActionTag.IdleTurn, MotionGroupIDList.em4200.IdleTurn );			//旋回/Idle
			// Idle registrations take a single motion group, and this kind also covers
			// non-standing states such as Dead and the damage and part-loss motions below.
			bac.registerIdleAction( Em4200ActionTag.Wait, MotionGroupIDList.em4200.Wait );					//ダイレクトアクション用
			//ダウン系
			bac.registerIdleAction( Em4200ActionTag.Dead, MotionGroupIDList.em4200.Dead );					//ダウン
			// Start and End pairs are registered as two separate idle actions, each with its own
			// group.
			bac.registerIdleAction( Em4200ActionTag.DeadBlownAwayStart, MotionGroupIDList.em4200.DeadBlownAwayStart );//ぶっ飛び開始→Dead
			bac.registerIdleAction( Em4200ActionTag.DeadBlownAwayEnd, MotionGroupIDList.em4200.DeadBlownAwayEnd );	//ぶっ飛び終了→Dead
			// DeadForDown and DamageForDown each have their own tag, separate from Dead and
			// Standup.
			bac.registerIdleAction( Em4200ActionTag.DeadForDown, MotionGroupIDList.em4200.DeadForDown );		//2回目以降のダウン
			bac.registerIdleAction( Em4200ActionTag.CrawlDead, MotionGroupIDList.em4200.CrawlDead );		//這いダウン
			// Here the tag and group names differ: the Start tag is bound to
			// BlownAwayFaceUpForDown, without Start, while the End tag uses the group with End in
			// its name.
			bac.registerIdleAction( Em4200ActionTag.BlownAwayFaceUpStartForDown, MotionGroupIDList.em4200.BlownAwayFaceUpForDown );		//ダウン時に仰向け吹き飛ばし開始→DeadForDown
			bac.registerIdleAction( Em4200ActionTag.BlownAwayFaceUpEndForDown, MotionGroupIDList.em4200.BlownAwayFaceUpEndForDown );		//ダウン時に仰向け吹き飛ばし終了→DeadForDown
			// The face-down pair splits its names the same way: BlownAwayFaceDownStartForDown
			// binds to BlownAwayFaceDownForDown.
			bac.registerIdleAction( Em4200ActionTag.BlownAwayFaceDownStartForDown, MotionGroupIDList.em4200.BlownAwayFaceDownForDown );		//ダウン時にうつ伏せ吹き飛ばし開始→DeadForDown
			bac.registerIdleAction( Em4200ActionTag.BlownAwayFaceDownEndForDown, MotionGroupIDList.em4200.BlownAwayFaceDownEndForDown );		//ダウン時にうつ伏せ吹き飛ばし終了→DeadForDown
			//起き上がり系
			bac.registerIdleAction( Em4200ActionTag.DamageForDown, MotionGroupIDList.em4200.DamageForDown );	//2回目以降のダウンからの起き上がり
			bac.registerIdleAction( Em4200ActionTag.StandupForDamage, MotionGroupIDList.em4200.StandupForDamage );	//ダメージからの起き上がり
			bac.registerIdleAction( Em4200ActionTag.Standup, MotionGroupIDList.em4200.Standup );				//ダウンからの起き上がり
			bac.registerIdleAction( Em4200ActionTag.CrawlStandup, MotionGroupIDList.em4200.CrawlStandup );		//這い起き
			bac.registerIdleAction( Em4200ActionTag.LostPartsStandup, MotionGroupIDList.em4200.LostPartsStandup );//部位欠損時の起き上がり
			//被ダメ
			bac.registerIdleAction( Em4200ActionTag.DamageBlownAwayStart, MotionGroupIDList.em4200.DamageBlownAway );	//吹き飛ばし開始
			// DamageBlownAwayStart above binds to the DamageBlownAway group, without Start, and
			// this End tag binds to DamageBlownAwayEnd; the crawl pair below follows the same
			// split.
			bac.registerIdleAction( Em4200ActionTag.DamageBlownAwayEnd, MotionGroupIDList.em4200.DamageBlownAwayEnd );//吹き飛ばし終了→Idle
			bac.registerIdleAction( Em4200ActionTag.CrawlDamage, MotionGroupIDList.em4200.CrawlDamage );		//這い状態中のぐらつき
			bac.registerIdleAction( Em4200ActionTag.CrawlDamageBlownAwayStart, MotionGroupIDList.em4200.CrawlDamageBlownAway );//這い状態中の吹き飛ばし開始
			bac.registerIdleAction( Em4200ActionTag.CrawlDamageBlownAwayEnd, MotionGroupIDList.em4200.CrawlDamageBlownAwayEnd );//這い状態中の吹き飛ばし終了
			//部位破壊系
			bac.registerIdleAction( Em4200ActionTag.LostLeftLegAtStand, MotionGroupIDList.em4200.LostLeftLegAtStand );	//立ち状態での左足欠損
			// Leg loss while standing or crawling has one tag per side. Face-up leg loss below has
			// separate Start and continuing tags per side, while face-down has a single tag per
			// side.
			bac.registerIdleAction( Em4200ActionTag.LostRightLegAtStand, MotionGroupIDList.em4200.LostRightLegAtStand );//立ち状態での右足欠損
			bac.registerIdleAction( Em4200ActionTag.LostLeftLegAtCrawl, MotionGroupIDList.em4200.LostLeftLegAtCrawl );	//這い状態での左足欠損
			bac.registerIdleAction( Em4200ActionTag.LostRightLegAtCrawl, MotionGroupIDList.em4200.LostRightLegAtCrawl );//這い状態での右足欠損

			// Arm loss has only stand and crawl variants per side; there are no face-up or
			// face-down arm tags.
			bac.registerIdleAction( Em4200ActionTag.LostLeftArmAtStand, MotionGroupIDList.em4200.LostLeftArmAtStand );	//立ち状態での左腕欠損
			bac.registerIdleAction( Em4200ActionTag.LostRightArmAtStand, MotionGroupIDList.em4200.LostRightArmAtStand );//立ち状態での右腕欠損
			bac.registerIdleAction( Em4200ActionTag.LostLeftArmAtCrawl, MotionGroupIDList.em4200.LostLeftArmAtCrawl );	//這い状態での左腕欠損
			bac.registerIdleAction( Em4200ActionTag.LostRightArmAtCrawl, MotionGroupIDList.em4200.LostRightArmAtCrawl );//這い状態での右腕欠損

			bac.registerIdleAction( Em4200ActionTag.LostLeftLegAtFaceUpStart, MotionGroupIDList.em4200.LostLeftLegAtFaceUpStart );//仰向け状態で左足欠損
			bac.registerIdleAction( Em4200ActionTag.LostLeftLegAtFaceUp, MotionGroupIDList.em4200.LostLeftLegAtFaceUp );//仰向け状態で左足欠損継続
			bac.registerIdleAction( Em4200ActionTag.LostRightLegAtFaceUpStart, MotionGroupIDList.em4200.LostRightLegAtFaceUpStart );//仰向け状態で右足欠損
			bac.registerIdleAction( Em4200ActionTag.LostRightLegAtFaceUp, MotionGroupIDList.em4200.LostRightLegAtFaceUp );//仰向け状態で右足欠損継続
			bac.registerIdleAction( Em4200ActionTag.LostLeftLegAtFaceDown, MotionGroupIDList.em4200.LostLeftLegAtFaceDown );//うつ伏せ状態で左足欠損
			bac.registerIdleAction( Em4200ActionTag.LostRightLegAtFaceDown, MotionGroupIDList.em4200.LostRightLegAtFaceDown );//うつ伏せ状態で右足欠損
			//アクションキャンセル受付（ダメージ囲み攻撃中断用）
			bac.registerIdleAction( Em4200ActionTag.DamageCancelMove, MotionGroupIDList.em4200.DamageCancelMove );
			//チャンスカウンター
			bac.registerAttackAction( Em4200ActionTag.ChanceCounter, MotionGroupIDList.em4200.ChanceCounter );
			//落下・着地
			bac.registerIdleAction( Em4200ActionTag.Falling, MotionGroupIDList.em4200.Falling );
			// Each falling and landing motion has a stand version and a Crawl version, and all of
			// them are registered as idle.
			bac.registerIdleAction( Em4200ActionTag.FallingCrawl, MotionGroupIDList.em4200.FallingCrawl );
			bac.registerIdleAction( Em4200ActionTag.Landing, MotionGroupIDList.em4200.Landing );
			bac.registerIdleAction( Em4200ActionTag.LandingCrawl, MotionGroupIDList.em4200.LandingCrawl );
			//スリップ
			bac.registerIdleAction( Em4200ActionTag.SlipFireCrawl, MotionGroupIDList.em4200.SlipFireCrawl );
			// SlipFireCrawlWalk is the one slip tag registered as a move action. The other slip
			// tags are idle, and each acid slip is followed by its own End tag.
			bac.registerNormalMoveAction( Em4200ActionTag.SlipFireCrawlWalk, MotionGroupIDList.em4200.SlipFireCrawlWalk, MotionGroupIDList.em4200.SlipFireCrawlWalk );	
			bac.registerIdleAction( Em4200ActionTag.SlipAcidStand, MotionGroupIDList.em4200.SlipAcidStand );
			bac.registerIdleAction( Em4200ActionTag.SlipAcidStandEnd, MotionGroupIDList.em4200.SlipAcidStandEnd );
			bac.registerIdleAction( Em4200ActionTag.SlipAcidDownFaceUp, MotionGroupIDList.em4200.SlipAcidDownFaceUp );
			bac.registerIdleAction( Em4200ActionTag.SlipAcidDownFaceUpEnd, MotionGroupIDList.em4200.SlipAcidDownFaceUpEnd );
			bac.registerIdleAction( Em4200ActionTag.SlipAcidDownFaceDown, MotionGroupIDList.em4200.SlipAcidDownFaceDown );
			bac.registerIdleAction( Em4200ActionTag.SlipAcidDownFaceDownEnd, MotionGroupIDList.em4200.SlipAcidDownFaceDownEnd );
			bac.registerIdleAction( Em4200ActionTag.SlipAcidCrawl, MotionGroupIDList.em4200.SlipAcidCrawl );
			bac.registerIdleAction( Em4200ActionTag.SlipAcidCrawlEnd, MotionGroupIDList.em4200.SlipAcidCrawlEnd );
			//開始位置へ
			bac.registerIdleAction( Em4200ActionTag.SuspendToFloor, MotionGroupIDList.em4200.SuspendToFloor );
			// The suspend and resume motions are a separate pair of idle registrations, each bound
			// to its own group.
			bac.registerIdleAction( Em4200ActionTag.ResumeFromFloor, MotionGroupIDList.em4200.ResumeFromFloor );

			//攻撃アクション
			bac.registerAttackAction( Em4200ActionTag.Rush, MotionGroupIDList.em4200.Rush );	//突進
			// Only Rush itself is an attack registration; its end and the two collision outcomes
			// are registered as idle.
			bac.registerIdleAction( Em4200ActionTag.RushEnd, MotionGroupIDList.em4200.RushEnd );	//突進終了
			bac.registerIdleAction( Em4200ActionTag.RushCrash, MotionGroupIDList.em4200.RushCrash );	//突進中に障害物に衝突
			bac.registerIdleAction( Em4200ActionTag.RushWallHit, MotionGroupIDList.em4200.RushWallHit );	//突進中に壁に衝突
			bac.registerAttackAction( Em4200ActionTag.Splash, MotionGroupIDList.em4200.Splash );	//しぶき攻撃
			// Warp start and end sit among the attack lines but are registered as idle.
			bac.registerIdleAction( Em4200ActionTag.WarpStart, MotionGroupIDList.em4200.WarpStart );	//ワープ開始
			bac.registerIdleAction( Em4200ActionTag.WarpEnd, MotionGroupIDList.em4200.WarpEnd );	//ワープ終了
			// Every breath tag, including BreathForceAfterWait, is an attack registration, unlike
			// the Rush follow-ups above.
			bac.registerAttackAction( Em4200ActionTag.BreathFirst, MotionGroupIDList.em4200.BreathFirst );	//ブレスターゲット検出
			bac.registerAttackAction( Em4200ActionTag.BreathForce, MotionGroupIDList.em4200.BreathForce );	//二段ブレス単体攻撃_開始
			bac.registerAttackAction( Em4200ActionTag.BreathForceAfter, MotionGroupIDList.em4200.BreathForceAfter );	//二段ブレス単体攻撃_２射目
			bac.registerAttackAction( Em4200ActionTag.BreathForceAfterWait, MotionGroupIDList.em4200.BreathForceAfterWait );	//二段ブレス単体攻撃_発射後待機
			bac.registerAttackAction( Em4200ActionTag.Breath, MotionGroupIDList.em4200.Breath );	//二段ブレス広域攻撃_開始
			bac.registerAttackAction( Em4200ActionTag.BreathSimple, MotionGroupIDList.em4200.BreathSimple );	//ブレス広域攻撃_単発
			bac.registerAttackAction( Em4200ActionTag.BreathSimple2, MotionGroupIDList.em4200.BreathSimple2 );	//ブレス単体攻撃_単発
			bac.registerAttackAction( Em4200ActionTag.BreathSimple3, MotionGroupIDList.em4200.BreathSimple3 );	//ブレス複数攻撃_単発
			// Anger is registered as idle, not as an attack.
			bac.registerIdleAction( Em4200ActionTag.Anger, MotionGroupIDList.em4200.Anger );	//アンガーモード移行開始
			
			//出現系
			bac.registerIdleAction( Em4200ActionTag.AppearSummon, MotionGroupIDList.em4200.AppearSummon );
			// AppearFirst and AppearSummon are registered here at the end, apart from AppearStand,
			// which sits in the move section.
			bac.registerIdleAction( Em4200ActionTag.AppearFirst, MotionGroupIDList.em4200.AppearFirst );	//1回目の登場
			bac.registerIdleAction( Em4200ActionTag.LeaveElevator, MotionGroupIDList.em4200.LeaveElevator );	//エレベーターから出されるアクション
		}
	}
}
