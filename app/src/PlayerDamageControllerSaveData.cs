/*
 * Serializable data object carrying two boolean flags for saving.
 */
using System;

namespace app
{
    [Serializable]
    public class PlayerDamageControllerSaveData
    {
        public bool IsValid;

        /// <summary>
        /// Starts false, the same as IsValid's implicit default.
        /// </summary>
        public bool IsLegCutOnce = false;
    }
}
