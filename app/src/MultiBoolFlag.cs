/*
 * Combines named boolean conditions with AND by storing only the keys that are currently false.
 * getFlag is true exactly when no key is false, so a key never set counts as true.
 */
using System.Collections.Generic;

namespace app
{
    // 複数の Bool を重ね合わせて、AND 条件にしたもの
    internal class MultiBoolFlag
    {
        private class Element
        {
            public string Key { get; set; }
        }

        private Dictionary<string, Element> _FalseIds = new Dictionary<string, Element>();

        public bool getFlag()
        {
            return _FalseIds.Count == 0;
        }

        public void reset()
        {
            _FalseIds.Clear();
        }

        /// <summary>
        /// For example, setFlag("a", false) and setFlag("b", false) make getFlag false;
        /// setFlag("a", true) keeps it false; setFlag("b", true) makes it true. Repeating a call
        /// with the same value changes nothing.
        /// </summary>
        public void setFlag(string key, bool flag)
        {
            bool keyExist = _FalseIds.ContainsKey(key);
            if (flag)
            {
                // true にしたい

                if (keyExist)
                {
                    _FalseIds.Remove(key);
                }
            }
            else
            {
                // false にしたい

                if (!keyExist)
                {
                    var elem = new Element();
                    elem.Key = key;

                    _FalseIds.Add(key, elem);
                }
            }
        }

        // テストの為に公開してる
        public List<string> createFalseKeys()
        {
            List<string> list = new List<string>();

            foreach (var ele in _FalseIds)
            {
                list.Add(ele.Value.Key);
            }

            return list;
        }
    }
}
