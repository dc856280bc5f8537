/*
 * Tracks the one order an AI think component is carrying out and reports how it ended.
 * AIThinkOrderBase keeps the success and fail callback lists and an end flag: sendResult runs one
 * list and marks the order ended, which makes isValid false, and clearOrder clears the current
 * handle and resets the flag. AIThinkOrder adds the order set: requestOrder clears the previous
 * order, stores the new set and returns a fresh handle, while clearOrder restores the shared
 * NoneOrder, so OrderSet is never null and the query methods read it without checks.
 */
using System;
using app.AI;
using via;


namespace app.AI
{


	////////////////////////////////////////////////////////////////////////////////////////
	//
	//  AI思考:オーダー基底クラス
	//
	//
	////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// AI思考:オーダー基底クラス
	/// </summary>
	public abstract class AIThinkOrderBase
	{

		/// <summary>
		/// 有効判定
		/// </summary>
		public virtual bool isValid {
			get {
				return !IsEnd;
			}
		}



		/// <summary>
		/// 成功ハンドラ用デリゲート
		/// </summary>
		private AIThinkOrderSetBase.SuccessDelegate SuccessPassageHandler = delegate(GameObject sender) {
		};

		/// <summary>
		/// 成功イベントハンドラ
		/// </summary>
		public event AIThinkOrderSetBase.SuccessDelegate SuccessHandler {
			// The field starts as an empty delegate, so sendResult can invoke it without a null
			// check. Adding builds a combined delegate and swaps it in with
			// Interlocked.CompareExchange, retrying when another thread changed the field between
			// the read and the swap, so concurrent subscriptions are not lost.
			add {
				AIThinkOrderSetBase.SuccessDelegate oldHandler;
				AIThinkOrderSetBase.SuccessDelegate comparand;
				oldHandler = this.SuccessPassageHandler;
				do {
					comparand = oldHandler;
					AIThinkOrderSetBase.SuccessDelegate newHandler = (AIThinkOrderSetBase.SuccessDelegate)Delegate.Combine(comparand, value);
					oldHandler = System.Threading.Interlocked.CompareExchange<AIThinkOrderSetBase.SuccessDelegate>(ref this.SuccessPassageHandler, newHandler, comparand);
				}
				while ((object)oldHandler != comparand);
			}
			// Removal uses the same retry loop with Delegate.Remove; removing a handler that was
			// never added leaves the list as it was.
			remove {
				AIThinkOrderSetBase.SuccessDelegate oldHandler;
				AIThinkOrderSetBase.SuccessDelegate comparand;
				oldHandler = this.SuccessPassageHandler;
				do {
					comparand = oldHandler;
					AIThinkOrderSetBase.SuccessDelegate newHandler = (AIThinkOrderSetBase.SuccessDelegate)Delegate.Remove(comparand, value);
					oldHandler = System.Threading.Interlocked.CompareExchange<AIThinkOrderSetBase.SuccessDelegate>(ref this.SuccessPassageHandler, newHandler, comparand);
				}
				while ((object)oldHandler != comparand);
			}
		}



		/// <summary>
		/// 失敗ハンドラ用デリゲート
		/// </summary>
		private AIThinkOrderSetBase.FailDelegate FailPassageHandler = delegate(GameObject sender) {
		};

		/// <summary>
		/// 失敗イベントハンドラ
		/// </summary>
		public event AIThinkOrderSetBase.FailDelegate FailHandler {
			// Same compare-and-swap pattern as SuccessHandler, applied to the fail list.
			add {
				AIThinkOrderSetBase.FailDelegate oldHandler;
				AIThinkOrderSetBase.FailDelegate comparand;
				oldHandler = this.FailPassageHandler;
				do {
					comparand = oldHandler;
					AIThinkOrderSetBase.FailDelegate newHandler = (AIThinkOrderSetBase.FailDelegate)Delegate.Combine(comparand, value);
					oldHandler = System.Threading.Interlocked.CompareExchange<AIThinkOrderSetBase.FailDelegate>(ref this.FailPassageHandler, newHandler, comparand);
				}
				while ((object)oldHandler != comparand);
			}
			remove {
				AIThinkOrderSetBase.FailDelegate oldHandler;
				AIThinkOrderSetBase.FailDelegate comparand;
				oldHandler = this.FailPassageHandler;
				do {
					comparand = oldHandler;
					AIThinkOrderSetBase.FailDelegate newHandler = (AIThinkOrderSetBase.FailDelegate)Delegate.Remove(comparand, value);
					oldHandler = System.Threading.Interlocked.CompareExchange<AIThinkOrderSetBase.FailDelegate>(ref this.FailPassageHandler, newHandler, comparand);
				}
				while ((object)oldHandler != comparand);
			}
		}



		/// <summary>
		/// オーダー結果を送信
		/// </summary>
		///
		/// <param name="sender">送信元</param>
		/// <param name="result">結果</param>
		public void sendResult(GameObject sender, bool result) {

			// ハンドラ実行
			if(result)	{ this.SuccessPassageHandler(sender); }
			else		{ this.FailPassageHandler(sender); }


			// Set after the handlers run, so a handler that reads isValid still sees the order as
			// live; only clearOrder resets it.
			IsEnd = true;
		}



		/// <summary>
		/// オーダー切替
		/// </summary>
		///
		/// <remarks>
		/// 
		///  <para>
		/// 思考持ちはコールしてはいけない。
		///  </para>
		/// 
		/// </remarks>
		public virtual void clearOrder() {
			
			// 思考結果の解除
			if(this.Handle != null) {
				// The old handle is cleared before the reference is set to null, because after
				// that it can no longer be reached from here.
				this.Handle.clear();
			}
			this.Handle = null;

			// Resetting the flag makes isValid true again for the next order.
			IsEnd = false;
		}



		/// <summary>
		/// ハンドル作成
		/// </summary>
		///
		/// <remarks>
		/// 
		///  <para>
		/// 思考持ちはコールしてはいけない。
		///  </para>
		/// 
		/// </remarks>
		protected virtual AIThinkOrderSetBase.Handle makeHandle() {

			// ハンドル有効時は、オーダー切替で解除されるが無効化しておく
			if(this.Handle != null) {
				// requestOrder calls clearOrder first, which already nulls Handle, so this branch
				// matters only when makeHandle is reached without a preceding clear, as from an
				// override.
				this.Handle.clear();
			}

			// 新規
			this.Handle = new AIThinkOrderSetBase.Handle(this);

			return this.Handle;
		}



		/// <summary>
		/// 思考結果ハンドル
		/// </summary>
		private AIThinkOrderSetBase.Handle Handle;



		/// <summary>
		/// 終了フラグ
		/// </summary>
		private bool IsEnd;
	}






	////////////////////////////////////////////////////////////////////////////////////////
	//
	//  AI思考:オーダー
	//
	//
	////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// AI思考:オーダー
	/// </summary>
	public class AIThinkOrder : AIThinkOrderBase
	{

		/// <summary>
		/// 何もオーダーしていない状態
		/// </summary>
		public static readonly AIThinkOrderSet NoneOrder = new AIThinkOrderSet();



		/// <summary>
		/// AI思考のオーダー要求
		/// </summary>
		/// <param name="AIThinkOrderSet">思考オーダー</param>
		/// <returns>正常に要求したら成功</returns>
		public AIThinkOrderSetBase.Handle requestOrder(AIThinkOrderSet orderSet) {

			// オーダー要求できるかチェック
			if(orderSet != null) {

				// 前のオーダー内容をクリア
				this.clearOrder();


				// オーダー設定
				this.OrderSet = orderSet;


				// 思考結果ハンドル作成・返却
				return this.makeHandle();
			}


			// A null order set leaves the current order, its handle and the end flag untouched.
			return null;
		}



		/// <summary>
		/// オーダー切替
		/// </summary>
		public override void clearOrder() {

			// 基本のクリア
			base.clearOrder();


			// デフォルトにオーダー戻しておく
			this.OrderSet = NoneOrder;
		}



		/// <summary>
		/// 共通オーダーされているかチェックする
		/// </summary>
		///
		/// <param name="orderType">オーダータイプ</param>
		///
		/// <returns>指定のオーダーであったかどうか</returns>
		public bool isOrdered(CommonThinkOrder orderType) {

			// With no order requested, OrderSet is NoneOrder, so this compares against NoneOrder's
			// CommonOrder.
			return (this.OrderSet.CommonOrder == orderType);
		}


		/// <summary>
		/// 独自オーダーされているかチェックする
		/// </summary>
		///
		/// <param name="orderType">オーダータイプ</param>
		///
		/// <returns>指定のオーダーであったかどうか</returns>
		public bool isOrdered<OrderType>(OrderType orderType) where OrderType : System.IComparable {

			// When the set reports isCommonOrdered, the custom check answers false without looking
			// at the type.
			if(this.OrderSet.isCommonOrdered) {
				return false;
			}

			// The as cast gives null when the stored set was built with a different type argument,
			// for example another enum type, so a mismatch returns false instead of throwing.
			var orderSet = this.OrderSet as AIThinkOrderSet<OrderType>;
			if(orderSet == null) {
				return false;
			}

			return orderSet.ThinkOrder.Equals(orderType);
		}



		/// <summary>
		/// オーダーされた内容を取得する
		/// </summary>
		///
		/// <param name="orderSet">任意の思考オーダー設定</param>
		///
		/// <returns>オーダー設定が同じであればtrue</returns>
		public bool isSameOrder(AIThinkOrderSetBase orderSet) {
			// This is a reference comparison: two separately built sets with equal contents do not
			// count as the same order.
			return (this.OrderSet == orderSet);
		}



		/// <summary>
		/// 移動要求オーダー設定取得
		/// </summary>
		///
		/// <returns>移動要求オーダー設定</returns>
		public AIThinkGotoOrderSetParam getGotoParam() {
			return OrderSet.GotoParam;
		}



		/// <summary>
		/// オーダーされた内容を取得する
		/// </summary>
		///
		/// <returns>オーダー設定([AIThinkOrderSet]NULL 注文なし)</returns>
		public AIThinkOrderSet getOrderSet() {
			return this.OrderSet;
		}


		/// <summary>
		/// オーダーされた内容を取得する
		/// </summary>
		///
		/// <returns>オーダー設定([OrderSetType]NULL 注文なし)</returns>
		public OrderSetType getOrderSet<OrderSetType>() where OrderSetType : AIThinkOrderSet {

			// Gives null when the current set is not an OrderSetType, including while it is
			// NoneOrder and OrderSetType is a derived class.
			return this.OrderSet as OrderSetType;
		}



		/// <summary>
		/// 行動内容
		/// </summary>
		private AIThinkOrderSet OrderSet = NoneOrder;


	}
}
