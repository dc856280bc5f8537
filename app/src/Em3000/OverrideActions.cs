/*
 * Defines three preset override motions, each setting its motion bank, motion and joint mask when
 * constructed. The two parameterized actions also take blend scale and ease times, and expose
 * LayerNo, which looks up the layer currently playing this action on AdditionalTreeLayer. The base
 * action loops; the damage-walk action plays once.
 */
using via;
using via.attribute;
using via.motion;

using app;

namespace app.Em3000
{
	public class TestOverrideAction : app.OverrideAction
	{
		public TestOverrideAction() : base()
		{
			base.MotionBankID = 5;
			base.MotionID = 0;
			base.JointMaskID = 2;
		}
	}

	public class Em8000OverrideBaseAction : app.OverrideAction
	{
		public int LayerNo
		{
			get
			{
				// LayerNo is -1 when no additional tree layer is attached, so callers can test for
				// that value instead of checking for null.
				if (AdditionalTreeLayer == null)
				{
					return -1;
				}
				else
				{
					return AdditionalTreeLayer.getLayerNo(this.PlayingID);
				}
			}
		}

		public Em8000OverrideBaseAction(
			uint motionBankID,
			uint motionID,
			float easeInSec = 0.6f,
			float easeOutSec = 0.6f,
			float blendScale = 1.0f,
			uint jointMaskID = 10
			) : base()
		{
			this.MotionBankID = motionBankID;
			this.MotionID = motionID;
			this.JointMaskID = jointMaskID;

			this.BlendScale = blendScale;
			this.EaseInSec = easeInSec;
			this.EaseOutSec = easeOutSec;

			this.isLoop = true;
		}
	}

	public class Em8000OverrideDamageWalkAction : app.OverrideAction
	{
		public int LayerNo
		{
			get
			{
				if (AdditionalTreeLayer == null)
				{
					return -1;
				}
				else
				{
					return AdditionalTreeLayer.getLayerNo(this.PlayingID);
				}
			}
		}

		/// <summary>
		/// The argument order differs from Em8000OverrideBaseAction: blendScale comes third here
		/// but fifth there, so positional calls to the two constructors are not interchangeable.
		/// </summary>
		public Em8000OverrideDamageWalkAction(
			uint motionBankID,
			uint motionID,
			float blendScale = 1.0f,
			float easeInSec = 0.6f,
			float easeOutSec = 0.6f,
			uint jointMaskID = 11
			) : base()
		{
			this.MotionBankID = motionBankID;
			this.MotionID = motionID;
			this.BlendScale = blendScale;
			this.EaseInSec = easeInSec;
			this.EaseOutSec = easeOutSec;
			this.JointMaskID = jointMaskID;

			this.isLoop = false;
		}
	}
}
