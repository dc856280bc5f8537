using via;
using via.attribute;

namespace app
{
	/// <summary>
	/// Sm1750の開閉の段数を数え、開ける(閉める)処理が限界を越えるかを答える (appFsm Sm1750CheckAction).
	/// </summary>
	public class Sm1750_ActionSupport : Behavior
	{
		[DataMember]
		[Description("開ける処理の最大段数")]
		public int MaxOpenStep = 1;

		private int OpenStep = 0;

		/// <summary>
		/// True when one more opening (isOpen) or closing step would pass the limit; otherwise the step is taken and false returned.
		/// </summary>
		public bool checkLimit(bool isOpen)
		{
			if (isOpen)
			{
				if (OpenStep >= MaxOpenStep)
				{
					return true;
				}
				++OpenStep;
				return false;
			}
			if (OpenStep <= 0)
			{
				return true;
			}
			--OpenStep;
			return false;
		}
	}
}
