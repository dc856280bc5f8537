/*
 * Decides the region settings once at startup from launch arguments and keeps them in static state
 * for the rest of the program to read. setup resets to Japan and Unknown. Then, only when
 * Util.isPackage() is true, it passes each argument to recognizeRuntimeArgument and stops at the
 * first one accepted.
 */
using via;

namespace app
{
    public static class RegionRecognizer
    {
        private static RegionType Region = RegionType.Japan;
        private static ExtraRegionType ExtraRegion = ExtraRegionType.Unknown;

        public static RegionType region
        {
            get => Region;
            private set => Region = value;
        }

        /// <summary>
        /// ゲームUI言語の特別な場合(CN/TW/DE)を表す値
        /// </summary>
        public static ExtraRegionType extraRegion
        {
            get => ExtraRegion;
            private set
            {
                ExtraRegion = value;
                // DEが設定された場合はユーザー言語設定をEUに適用する
                if(ExtraRegion == ExtraRegionType.German)
                {
                    // Written to the backing field, so choosing German also forces Region to
                    // Europe without going through the region setter.
                    Region = RegionType.Europe;
                }
            }
        }

        public static void setup()
        {
            Region = RegionType.Japan;
            ExtraRegion = ExtraRegionType.Unknown;

            if(Util.isPackage())
            {
                //開始引数
                for (var i = 0; i < Application.getArgumentCount(); i++)
                {
                    var arg = Application.Argument[i];
                    if (recognizeRuntimeArgument(arg))
                        break;
                }
            }
            debug.infoLine("Region is " + region + "(Extra:" + extraRegion + ")");
        }

        private static bool recognizeRuntimeArgument(string arg)
        {
            //language
            if (arg.Contains("/App/Region:"))
            {
                // Example: "/App/Region:Europe" splits into "/App/Region" and "Europe", and only
                // the second piece is parsed.
                var split = arg.Split(':');
                if (split.Length >= 2)
                {
                    RegionType c;
                    // RegionType is tried first, so a name defined in both enums, or any numeric
                    // text Enum.TryParse accepts, always becomes a RegionType; matching is
                    // case-sensitive.
                    if (System.Enum.TryParse(split[1], out c))
                    {
                        region = c;
                        return true;
                    }
                    ExtraRegionType e;
                    if (System.Enum.TryParse(split[1], out e))
                    {
                        extraRegion = e;
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
