/*
 * Obsolete enum returned by the obsolete SystemService.VideoRecorderStatus, so naming it raises
 * the obsolete warning. Unknown (0) is its default value.
 */
#pragma warning disable 0109 
using System; 

namespace via
{
    /// <summary>
    ///     ビデオレコーダーのステータス
    /// </summary>
    [System.Obsolete("削除予定です。via.hid.ShareServiceを使用してください。")]
    [via.attribute.NativeType]
    public enum SystemServiceVideoRecorderStatus : int
    {
        Unknown = 0,
        Idle = 1,
        Recording = 2,
    }
} // namespace via
