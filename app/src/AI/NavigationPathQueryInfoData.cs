/*
 * Keeps path-query settings as serialized user data, with an interrupt distance, a navigation
 * filter target and a filter set handle, each exposed only through a read-only property.
 */
using via;
using via.attribute;

namespace app.AI
{
	/**
	@brief 方向とパスを読み込むのに必要な設定を保持する
	*/
	public class NavigationPathQueryInfoData : UserData
	{
		/// <summary>
		/// Starts at 80; nothing in this class writes it afterwards.
		/// </summary>
		[DataMember]
		[DisplayName( "InterruptDistance" )]
		private float MyInterruptDistance = 80f;
		[DisplayName( "FilterTarget" )]
		[DataMember]
		private via.navigation.FilterTarget MyFilterTarget = via.navigation.FilterTarget.Default;
		/// <summary>
		/// Has no initializer, so it keeps its type's default value unless the data sets it.
		/// </summary>
		[DataMember]
		private via.navigation.FilterSetHandle MyFilterSetHandle;

		public via.navigation.FilterTarget FilterTarget
		{
			get
			{
				return MyFilterTarget;
			}
		}

		public float InterruptDistance
		{
			get
			{
				return MyInterruptDistance;
			}
		}

		public via.navigation.FilterSetHandle FilterSetHandle
		{
			get
			{
				return MyFilterSetHandle;
			}
		}
	}
}
