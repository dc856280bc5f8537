/*
 * Declares culture, date-format, daylight-time and number-format classes that hold no data, each
 * with only a parameterless constructor.
 */
using System;

namespace System.Globalization
{
	public class CultureInfo
	{
		public CultureInfo()
		{
		}
	}

	public sealed class DateTimeFormatInfo
	{
		public DateTimeFormatInfo()
		{
		}
	}

	[Serializable]
	public class DaylightTime
	{
		public DaylightTime()
		{
		}
	}

	[Serializable]
	public sealed class NumberFormatInfo
	{
		public NumberFormatInfo()
		{
		}
	}
}
