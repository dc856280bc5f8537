/*
 * Serializable record pairing two uint hash fields with one saved bool value.
 */
using via;
using System;

namespace app
{
    /// <summary>
    /// 値を保存するクラス
    /// </summary>
    [Serializable]
    public class SaveValiablesBool
    {
        public uint     HashName;
        public uint     NameHash;
        public bool     boolFlag;
    }
}
