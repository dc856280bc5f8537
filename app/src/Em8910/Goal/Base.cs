/*
 * Shared base for the tentacle goals. doSetup takes the status, order, action controller and
 * command requester from the context object. activateOwn records the context target, so subclasses
 * can tell whether the target has changed since they were activated.
 */
using System;
using via;
using via.motion;
using via.physics;
using app.Em8910.Action;
using app.Command;

namespace app.Em8910.Goal {
	public abstract class Base : AI.AIGoal<Em8910Think> {
		/// <summary>
		/// Holds the target recorded at the last activation. isChangeTarget compares it with
		/// Context.Target.
		/// </summary>
		private GameObject Target = null;

		protected GameObject target {
			get {
				return this.Target;
			}
		}

		/// <summary>
		/// EnemyStatusのキャスト結果
		/// </summary>
		protected IEm8910Status MyStatus = null;

		/// <summary>
		/// EnemyOrderのキャスト結果
		/// </summary>
		protected IEm8910Order MyOrder = null;

		protected Em8910ActionController MyAction = null;

		/// <summary>
		/// [生成]EnemyCommandの実行を要求するクラス
		/// </summary>
		protected CommandRequester CommandRequester = null;

		/// <summary>
		/// セットアップした際にキャストなどを行う
		/// </summary>
		protected override void doSetup() {
			base.doSetup();

			//ステータスの取得
			this.MyStatus = Util.getCharacterStatus<IEm8910Status>(this.Context.GameObject);

			//オーダーの取得
			this.MyOrder = Util.getCharacterOrder<IEm8910Order>(this.Context.GameObject);

			// MyAction and CommandRequester stay null when the object lacks those components.
			this.MyAction = this.Context.GameObject.getComponent<Em8910ActionController>();

			this.CommandRequester = this.Context.GameObject.getComponent<CommandRequester>();
		}

		/// <summary>
		/// 実行状態になったときに呼ばれる
		/// </summary>
		protected override void activateOwn() {
			base.activateOwn();

			this.Target = this.Context.Target;
		}

		/// <summary>
		/// ターゲットが存在しているか
		/// </summary>
		protected Boolean hasTarget() {
			// Reads the live context target, not the recorded one.
			return (this.Context.Target != null);
		}
		/// <summary>
		/// Targetが変更されているか
		/// </summary>
		protected Boolean isChangeTarget() {
			//前回実行時と変更されていたら変更されている
			return (this.Target != this.Context.Target);
		}
	}
}
