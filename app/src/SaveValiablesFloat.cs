/*
 * Serializable record pairing two uint hash fields with one saved float value.
 */
using via;
using System;

namespace app
{
    /// <summary>
    /// 値を保存するクラス
    /// </summary>
    [Serializable]
    public class SaveValiablesFloat
    {
        public uint     HashName;
        public uint     NameHash;
        public float    floatFlag;
    }
}
