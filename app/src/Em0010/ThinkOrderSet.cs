/*
 * Em0010's think order set, binding the generic order set to an enum whose only member, None, is
 * also the default value of ThinkOrder.
 */
using System;
using via;
using via.attribute;
using app.AI;
using app;

using _Type = app.Em0010.ThinkOrderSet.Type;

namespace app.Em0010
{
	//------------------------------------------------------------------------
	//
	//! @brief 思考命令セット
	//
	//------------------------------------------------------------------------
	[DisplayName("Em0010ThinkOrderSet")]
    public class ThinkOrderSet : AIThinkOrderSet<_Type>
	{
		//! @brief 命令タイプ
		public enum Type
		{
			None = 0,

		}

	}
}
