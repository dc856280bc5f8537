/*
 * Serializable record pairing two uint hash fields with one saved int value.
 */
using via;
using System;

namespace app
{
    /// <summary>
    /// 値を保存するクラス
    /// </summary>
    [Serializable]
    public class SaveValiablesInt
    {
        public uint     HashName;
        public uint     NameHash;
        public int      intFlag;
    }
}
