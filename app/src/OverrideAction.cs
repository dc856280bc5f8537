/*
 * Base class for an animation played over the character's motion through its AdditionalTreeLayer
 * component. The controller drives each action through setup, activate, process and terminate.
 * activate starts playback and keeps the returned playing ID, and process flags the end once a
 * non-looping motion has stopped. terminate stops playback and marks the action ended so the
 * controller drops it. The slot the controller assigns decides the playback priority.
 */
using System;
using via;

namespace app
{
	public abstract class OverrideAction
	{
		//==================================================================
		// 列挙型
		//==================================================================

		public enum Layer
		{
            /// <summary>
            /// Ten layers; the controller sizes its multi-action table from this count.
            /// </summary>
            Layer1,
		    Layer2,
		    Layer3,
		    Layer4,
		    Layer5,
		    Layer6,
		    Layer7,
		    Layer8,
		    Layer9,
		    Layer10,
		}


        public enum Slot
        {
            /// <summary>
            /// Six slots; the controller keeps one action per slot and updates them in this order.
            /// </summary>
            Tension,
            Action,
            Area,
            Dialogue,
            HighArea,
            HighAction,
        }

        /// <summary>
        /// Joint masks (JointMaskID) an override action plays on: UPPER is the upper-body mask, 2, as
        /// the Em2100 and Em3000 test override actions set it.
        /// </summary>
        public enum MaskType : uint
        {
            UPPER = 2,
        }


        //==================================================================
        // 定数
        //==================================================================
        protected const int InvalidID = -1;
		
		
		
		//==================================================================
		// フィールド
		//==================================================================
		// 参照クラス
		protected GameObject Owner;
		protected AdditionalTreeLayer AdditionalTreeLayer;

		/// <summary>
		/// Holds InvalidID (-1) whenever nothing is playing.
		/// </summary>
		protected int PlayingID = InvalidID;
		protected uint MotionBankID;
		protected uint MotionID;
		protected uint JointMaskID;
		protected via.motion.BlendMode BlendMode;
		protected float EaseInSec = 0.6f;
		protected float EaseOutSec = 0.6f;
		protected float BlendScale = 1.0f;
        //==================================================================
        // プロパティ
        //==================================================================
        public Slot slot { get; set ; }
        public Layer layer{ get; set; }
        public bool isLoop { get; protected set; }
        public uint jointGroup{ get{return JointMaskID;}}
		public bool isActionEnd { get; protected set; }
		/// <summary>
		/// isSetuped is set by setup, which the controller calls on the first push and again when
		/// an ended action is pushed once more.
		/// </summary>
		public bool isSetuped { get; private set; }
		public bool isActive { get; private set; }
		//==================================================================
		// パブリックメソッド
		//==================================================================
		public virtual void setup(GameObject owner)
		{
			Owner = owner;
			// The layer is fetched from the owner on each setup. If it is absent, activate plays
			// nothing and process ends the action at once.
			AdditionalTreeLayer= Owner.getComponent<AdditionalTreeLayer>();
			isSetuped = true;
			// Clearing isActionEnd lets a re-pushed ended action get past the controller's end
			// check.
			isActionEnd = false;
		}
		
		
		
		public virtual void activate()
		{
			isActive = true;
			isActionEnd = false;
			
			startPlayUpperbodyLayer();
		}
		
		
		
		public virtual void process()
		{
			if(isStopUpperbodyLayer() == true)
			{
				isActionEnd = true;
			}
		}
		
		
		
		public virtual void terminate()
		{
			isActive = false;
			// Marking the end makes the controller remove the action on its next update.
			isActionEnd = true;
			
			stopPlayUpperbodyLayer();
		}
		
		
		
		//==================================================================
		// 内部メソッド
		//==================================================================
		protected void startPlayUpperbodyLayer()
		{
			if(AdditionalTreeLayer != null)
			{
				PlayingID = AdditionalTreeLayer.startPlaying(getPriorityLevel(), MotionBankID, MotionID, isLoop, JointMaskID, BlendMode, EaseInSec, EaseOutSec, BlendScale);
			}
		}
		
		
		
		protected bool isStopUpperbodyLayer()
		{
			if(AdditionalTreeLayer == null)
			{
				// With no layer, the action counts as finished at once.
				return true;
			}

			// ループ指定の場合は、ここでは終了判定をしない。ActionEndは外部で入力される
			if(isLoop == true)
			{
				return false;
			}
			else
			{
				return (AdditionalTreeLayer.isPlaying(PlayingID) == false);
			}
		}

		
		
		protected void stopPlayUpperbodyLayer()
		{
			if(AdditionalTreeLayer != null)
			{
				AdditionalTreeLayer.stopPlaying(PlayingID);
				PlayingID = InvalidID;
			}
		}

		
		
		AdditionalTreeLayer.PriorityLevel getPriorityLevel()
		{
			// Tension maps to Low, Action and Area to Middle, and Dialogue, HighArea and
			// HighAction to High. For example, an action pushed into Slot.Dialogue starts at High
			// priority, and any other value falls back to Low.
			switch( slot )
			{
			case Slot.Tension: return AdditionalTreeLayer.PriorityLevel.Low;

			case Slot.Action:
			case Slot.Area: return AdditionalTreeLayer.PriorityLevel.Middle;

			case Slot.Dialogue:
			case Slot.HighArea:
			case Slot.HighAction: return AdditionalTreeLayer.PriorityLevel.High;
			
			default: break;
			}

            return AdditionalTreeLayer.PriorityLevel.Low;
		}
	}
}
