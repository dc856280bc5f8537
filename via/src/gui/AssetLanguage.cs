/*
 * Native-mapped enum of four numbered asset-language slots, bounded by Invalid (-1) and Max (4).
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum AssetLanguage : int {
    Invalid = -1,
    No0 = 0,
    No1 = 1,
    No2 = 2,
    No3 = 3,
    Max = 4,
}
