/*
 * Declares hidden (Browsable(false)) empty subclasses of _TransformCheckDefault that differ only
 * in UpdateOrder. This lets the inherited check run at many points in the update sequence: ten
 * Before stages from -80 to -3, and twelve After stages from 10 to 120. The numbers in the class
 * names are labels and do not equal their order values.
 */
using via;
using via.attribute;

namespace app
{
	[UpdateOrder(-80), Browsable(false)]
	public class _TransformCheckBefore04 : _TransformCheckDefault { }
	[UpdateOrder(-70), Browsable(false)]
	public class _TransformCheckBefore05 : _TransformCheckDefault { }
	[UpdateOrder(-60), Browsable(false)]
	public class _TransformCheckBefore06 : _TransformCheckDefault { }
	[UpdateOrder(-50), Browsable(false)]
	public class _TransformCheckBefore07 : _TransformCheckDefault { }
	[UpdateOrder(-40), Browsable(false)]
	public class _TransformCheckBefore08 : _TransformCheckDefault { }
	[UpdateOrder(-30), Browsable(false)]
	public class _TransformCheckBefore09 : _TransformCheckDefault { }
	[UpdateOrder(-20), Browsable(false)]
	public class _TransformCheckBefore10 : _TransformCheckDefault { }
	[UpdateOrder(-10), Browsable(false)]
	public class _TransformCheckBefore11 : _TransformCheckDefault { }
	/// <summary>
	/// The Before spacing steps by 10 down to -10, then tightens to -5 and -3 just ahead of zero.
	/// </summary>
	[UpdateOrder(-5), Browsable(false)]
	public class _TransformCheckBefore12 : _TransformCheckDefault { }
	[UpdateOrder(-3), Browsable(false)]
	public class _TransformCheckBefore13 : _TransformCheckDefault { }

	/// <summary>
	/// The After stages start at 10 and step by 10, so After00 is at 10 and After11 is at 120.
	/// </summary>
	[UpdateOrder(10), Browsable(false)]
	public class _TransformCheckAfter00 : _TransformCheckDefault { }
	[UpdateOrder(20), Browsable(false)]
	public class _TransformCheckAfter01 : _TransformCheckDefault { }
	[UpdateOrder(30), Browsable(false)]
	public class _TransformCheckAfter02 : _TransformCheckDefault { }
	[UpdateOrder(40), Browsable(false)]
	public class _TransformCheckAfter03 : _TransformCheckDefault { }
	[UpdateOrder(50), Browsable(false)]
	public class _TransformCheckAfter04 : _TransformCheckDefault { }
	[UpdateOrder(60), Browsable(false)]
	public class _TransformCheckAfter05 : _TransformCheckDefault { }
	[UpdateOrder(70), Browsable(false)]
	public class _TransformCheckAfter06 : _TransformCheckDefault { }
	[UpdateOrder(80), Browsable(false)]
	public class _TransformCheckAfter07 : _TransformCheckDefault { }
	[UpdateOrder(90), Browsable(false)]
	public class _TransformCheckAfter08 : _TransformCheckDefault { }
	[UpdateOrder(100), Browsable(false)]
	public class _TransformCheckAfter09 : _TransformCheckDefault { }
	[UpdateOrder(110), Browsable(false)]
	public class _TransformCheckAfter10 : _TransformCheckDefault { }
	[UpdateOrder(120), Browsable(false)]
	public class _TransformCheckAfter11 : _TransformCheckDefault { }

}
