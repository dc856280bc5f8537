using System;
using app.AI;




namespace app.AI
{
	////////////////////////////////////////////////////////////////////////////////////////
	//
	//  AI思考:ステート
	//
	//
	////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// AI思考:ステート
	/// </summary>
	public class AIThinkState
	{

		/// <summary>
		/// 何もステートがない状態
		/// </summary>
		public static readonly AIThinkStateSet StateNone = new AIThinkStateSet();



		
		/// <summary>
		/// ステートセット
		/// 
		/// 既定値をなしにしておく
		/// </summary>
		private AIThinkStateSet StateSet = StateNone;
		
		

		/// <summary>
		/// ステートを設定する
		/// </summary>
		///
		/// <param name="stateSet">思考ステート設定</param>
		public void setState(AIThinkStateSet stateSet) {

			// ステートが設定できるかチェック
			if (null != stateSet) {

				// ステート設定
				this.StateSet = stateSet;
			}
		}

		/// <summary>
		/// ステートを設定する
		/// </summary>
		///
		/// <param name="commonState">共通ステートタイプ</param>
		public void setState(CommonThinkState commonState) {
		
			this.StateSet = new AIThinkStateSet() { CommonState = commonState };
		}

		/// <summary>
		/// ステートを設定する
		/// </summary>
		///
		/// <param name="state">独自ステートタイプ</param>
		public void setState<StateType>(StateType state) where StateType : System.IComparable {
		
			this.StateSet = new AIThinkStateSet<StateType>() { ThinkState = state };
		}

		

		/// <summary>
		/// ステート情報を取得(共通ステート)
		/// </summary>
		///
		/// <returns>ステート(共通ステート)</returns>
		public CommonThinkState getState() {
			
			return this.StateSet.CommonState;
		}

		/// <summary>
		/// ステート情報を取得(独自ステート)
		/// </summary>
		///
		/// <returns>ステート(独自ステート)</returns>
		public StateType getState<StateType>() where StateType : System.IComparable {

			var stateSet = this.StateSet as AIThinkStateSet<StateType>;
			if(stateSet == null) {
				// When the stored state is not of this type, the type's default is returned, which
				// cannot be told apart from a real default state.
				return default(StateType);
			}
			
			return stateSet.ThinkState;
		}


		/// <summary>
		/// ステート情報文字列を取得(文字列)
		/// </summary>
		///
		/// <returns>ステート情報文字列</returns>
		public string getStateName<StateType>() where StateType : System.IComparable {
			// For a mismatched type this gives the name of the default value, not an error.
			return getState<StateType>().ToString();
		}


		
		/// <summary>
		/// ステートを初期状態に戻す
		/// </summary>
		public void clearState() {

			// ステートを解除する
			this.StateSet = StateNone;
		}
		
		

		/// <summary>
		/// ステートされているかチェックする
		/// </summary>
		///
		/// <param name="stateType">ステートタイプ(共通ステート)</param>
		///
		/// <returns>指定のステートであったかどうか</returns>
		public bool isState(CommonThinkState stateType) {

			return (this.StateSet.CommonState == stateType);
		}
		
		/// <summary>
		/// ステートされているかチェックする
		/// </summary>
		///
		/// <param name="stateType">ステートタイプ(独自ステート)</param>
		///
		/// <returns>指定のステートであったかどうか</returns>
		public bool isState<StateType>(StateType stateType) where StateType : System.IComparable {

			var stateSet = this.StateSet as AIThinkStateSet<StateType>;
			if(stateSet == null) {
				return false;
			}

			return stateSet.ThinkState.Equals(stateType);
		}



		/// <summary>
		/// ステート情報複製を取得
		/// </summary>
		///
		/// <returns>コピーしたステット情報</returns>
		public AIThinkStateSet getStateSetClone() {

			return this.StateSet.Clone();
		}



	}
}
