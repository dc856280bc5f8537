/*
 * Holds the settings for one AI think-turn action: the event action name to play and how to pick
 * the target that goes with it. isValid is true only when EventActionName is non-empty. getTarget
 * refreshes TargetSet and wraps either its object or owner in a new AITarget. The two typed
 * getters return that target only when TargetSetType matches, so for a given setting at most one
 * of them gives a non-null result.
 */
using via;
using via.attribute;


namespace app.AI
{
	////////////////////////////////////////////////////////////////////////////////////////
	//
	//  AI:「思考」手番時の行動内容
	//
	//
	////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// AIの「思考」手番時の行動内容
	/// </summary>
	public class AIThinkActionOrderSetParam : AIThinkOrderSetParam
	{

		/// <summary>
		/// 再生するイベントアクション名
		/// </summary>
		[ DescriptionAttribute("再生するイベントアクション名") ]
		public string EventActionName = "";


		/// <summary>
		/// ターゲットを無効にする
		/// </summary>
		[ DescriptionAttribute("ターゲットを無効にする") ]
		public bool IsTargetDisable = false;


		/// <summary>
		/// ターゲットタイプ
		/// </summary>
		public enum TargetType {

			/// <summary>
			/// 接近対象
			/// </summary>
			ApproachTarget,

			/// <summary>
			/// 注視対象
			/// </summary>
			WatchTarget
		}
		[ DescriptionAttribute("ターゲットタイプ") ]
		public TargetType TargetSetType = TargetType.ApproachTarget;


		/// <summary>
		/// ターゲット セット
		/// 
		/// セットがない場合はFSMの所有者
		/// </summary>
		[ DescriptionAttribute("ターゲット セットがない場合はFSMの所有者") ]
		public ObjectSet TargetSet = new ObjectSet();
		

		/// <summary>
		/// 有効判定
		/// </summary>
		public override bool isValid {
			get {
				return (false == string.IsNullOrEmpty(this.EventActionName));
			}
		}



		/// <summary>
		/// ターゲット情報を取得(注視対象・接近対象)
		/// </summary>
		///
		/// <returns>思考ターゲット情報</returns>
		public AITarget getTarget() {

			// ターゲット情報が必要でない
			if(this.IsTargetDisable) {
				// With the target disabled, both typed getters return null too, even when
				// TargetSetType matches.
				return null;
			}


			// ターゲット情報を保持するなら、更新しておく
			this.TargetSet.update();


			AITarget ret = new AITarget();
		
			// TargetSet.update() runs just before this check, so it tests the set's current
			// object; when that converts to false, the target falls back to owner.
			if((bool)this.TargetSet.obj) {
			
				ret.TargetObj = this.TargetSet.obj;
			}
			else {
			
				ret.TargetObj = this.owner;
			}
			
			return ret;
		}


		/// <summary>
		/// ターゲット情報を取得(注視対象)
		/// </summary>
		///
		/// <returns>思考ターゲット情報</returns>
		public AITarget getWatchTarget() {
		
			if(this.TargetSetType == TargetType.WatchTarget) {
				return getTarget();
			}
			
			return null;
		}


		/// <summary>
		/// ターゲット情報を取得(接近対象)
		/// </summary>
		///
		/// <returns>思考ターゲット情報</returns>
		public AITarget getApproachTarget() {

			if(this.TargetSetType == TargetType.ApproachTarget) {
				return getTarget();
			}
			
			return null;
		}


	}
}
