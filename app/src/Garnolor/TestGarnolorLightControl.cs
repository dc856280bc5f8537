/*
 * An editor action that copies the configured Kind into the LightConditionManager singleton on
 * demand.
 */
using via;
using via.attribute;

namespace app.Garnolor
{
	public class TestGarnolorLightControl
		: DoomsUpdater
	{
		/// <summary>
		/// 種類
		/// </summary>
		[DataMemberAttribute()]
		private LightConditionManager.KindEnum Kind;

		/// <summary>
		/// 更新
		/// </summary>
		[ActionAttribute()]
		private void action()
		{
			SingletonBehavior<LightConditionManager>.Instance.Kind = Kind;
		}
	}
}
