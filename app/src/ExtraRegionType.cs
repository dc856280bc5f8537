/*
 * Extra region kinds; Unknown is the zero default and German is 1.
 */
namespace app;

public enum ExtraRegionType
{
    Unknown,
    German
}
