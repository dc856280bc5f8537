/*
 * Holds a single detection level, which defaults to Lv0 and can be set directly or copied from
 * another DetectionParam.
 */
using System.Security.Cryptography;

namespace app
{
	public class DetectionParam
	{
		public enum Level
		{
			Lv0,
			Lv1,
			Lv2,
			Lv3,
			Lv4,
			Lv5,
			Max
		}

		public DetectionParam.Level DetectLevel;

		public DetectionParam()
		{
			this.DetectLevel = DetectionParam.Level.Lv0;
		}

		public DetectionParam(DetectionParam.Level inLevel)
		{
			this.DetectLevel = inLevel;
		}

		public DetectionParam(DetectionParam detection)
		{
			this.DetectLevel = detection.DetectLevel;
		}
	}
}
