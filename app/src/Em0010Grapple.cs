/*
 * Em0010's grab attack. On awake it registers three motion-tag processes, one each for the throw's
 * start, loop and end, and names PlayerGrappleEm0010 as the behavior that receives those tags.
 * Each process adds its tag hash and assigns Enter, Run and Exit handlers; ThrowStart's Enter is
 * the only handler with a body, setting isAutoConst. The tag hashes are made by
 * MotionDelegate.makeHash from the tag names and extend the base grapple hash classes.
 */
using System;
using via;
using via.attribute;
using via.wwise;
using app;
using app.fsm;
using app.AI;
using app.Collision;

using _Hash = app.Em0010Grapple.Hash;

namespace app
{
	//! @brief Em0010の専用掴み技

	[MenuCategory("Behavior/Enemy/Em0010/")]
	public class Em0010Grapple : EnemyGrappleBase
	{
		//----------------------------------------------------------------
		// Function :
		//	- 初期化、終了時の設定
		//
		#region - Initialize
		//----------------------------------------------------------------
		protected override void doAwake() {
			base.doAwake();

	        addProcess(processThrowStart);
	        addProcess(processThrowLoop);
	        addProcess(processThrowEnd);
	    }
		#endregion

		//----------------------------------------------------------------
		// Function :
		//	- ActionControllerのInterface取得
		//
		#region ProcessTag
		//----------------------------------------------------------------
		//! @brief タグ登録先Bhvの取得
		override protected Type getTargetBhvType() { return typeof(PlayerGrappleEm0010); }
		#endregion

		//----------------------------------------------------------------
		// Function :
		//	- モーションに対する処理
		//
		#region Process
		//----------------------------------------------------------------

		//! @brief ThrowStart
		public void processThrowStart(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(_Hash.Tag.ThrowStart);

			param.Enter = (_) => {
				// Turns on isAutoConst as the throw begins, which the inline note ties to holding
				// the starting position.
				isAutoConst = true;	//　開始時位置に固定させるかどうか
				};
			param.Run = (_) => {

				};
			param.Exit = (_) => {

				};
		}

		//! @brief ThrowLoop
		public void processThrowLoop(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(_Hash.Tag.ThrowLoop);

			param.Enter = (_) => {
				};
			param.Run = (_) => {

				};
			param.Exit = (_) => {

				};
		}

		//! @brief ThrowEnd
		public void processThrowEnd(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(_Hash.Tag.ThrowEnd);

			param.Enter = (_) => {
				};
			param.Run = (_) => {

				};
			param.Exit = (_) => {

				};
		}

		#endregion

		public class Hash : GrappleBase.Hash
		{
			public class Tag : GrappleBase.Hash.Tag
			{
				/// <summary>
				/// Each hash is computed once, on first use of Tag, from the tag name string.
				/// </summary>
				public static readonly uint ThrowStart = MotionDelegate.makeHash("ThrowStart");
				public static readonly uint ThrowLoop = MotionDelegate.makeHash("ThrowLoop");
				public static readonly uint ThrowEnd = MotionDelegate.makeHash("ThrowEnd");
			}

			public class Fsm : GrappleBase.Hash.Fsm
			{
			}
		}
	}
}
