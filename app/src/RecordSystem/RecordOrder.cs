/*
 * Describes one record order as a stamp, a decal or both, chosen by the OrderType flags. Both
 * StampOrder and DecalOrder are always allocated. OrderType only drives isUseStamp and isUseDecal,
 * which the DynamicBrowsable attributes on those fields name. dispName builds the label that
 * DynamicDisplayName refers to.
 */
using System;

using via;
using via.attribute;
using static via.render.Stamp;

namespace app.RecordSystem
{
    [DynamicDisplayNameAttribute("dispName")]
    public class RecordOrder
	{
		[Flags]
		public enum OrderTypeEnum
		{
			Stamp = 1 << 0,
			Decal = 1 << 1,
			
			/// <summary>
			/// The combined value sets both bits, so isUseStamp and isUseDecal both return true for
			/// it.
			/// </summary>
			StampAndDecal = Stamp | Decal
		}

		//==========================================================================================
		//
		// 表示
		//
		//==========================================================================================
        [BrowsableAttribute(false)]
        [IgnoreDataMemberAttribute]
        public string dispName
        {
            get
            {
                // Example: Comment "hit", UniqueId 5 and OrderType Stamp give "hit (ID:5 Stamp)";
                // StampAndDecal prints under its own name because it is a defined value.
                return string.Format("{0} (ID:{1} {2})", Comment, UniqueId, OrderType);
            }
        }
        
        [BrowsableAttribute(false), IgnoreDataMemberAttribute]
        public bool isUseStamp
        {
            get
            {
                return (OrderType & OrderTypeEnum.Stamp) == OrderTypeEnum.Stamp;
            }
        }
        [BrowsableAttribute(false), IgnoreDataMemberAttribute]
        public bool isUseDecal
        {
            get
            {
                return (OrderType & OrderTypeEnum.Decal) == OrderTypeEnum.Decal;
            }
        }
		//==========================================================================================
		//
		// データ
		//
		//==========================================================================================
        public string Comment = "";
        
        public uint UniqueId;
		public OrderTypeEnum OrderType = OrderTypeEnum.Stamp;
        
        [DynamicBrowsableAttribute("isUseStamp", true)]
        public StampOrder Stamp = new StampOrder();
        
        [DynamicBrowsableAttribute("isUseDecal", true)]
		public DecalOrder Decal = new DecalOrder();
    }
}
