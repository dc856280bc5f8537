/*
 * Serializable per-corpse settings holding only the corpse's group; NONE is 0, so groups A to D
 * have the values 1 to 4.
 */
using System;
using via;
using via.attribute;
using via.render;

namespace app.Em9500
{
    /// <summary>
    /// Em9500パラメータ
    /// </summary>
    [Serializable]
    [Obsolete]
    class Em9500Parameter
    {
        [Serializable]
        internal enum Group
        {
            NONE,
            A,
            B,
            C,
            D,
        }

        #region メンバ
        [DataMember]
        /// <summary>
        /// グループ
        /// </summary>
        internal Group MyGroup;
        #endregion
    }
}
