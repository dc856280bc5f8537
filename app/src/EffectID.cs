/*
 * Holds a container ID and an element ID for requests to EnvironmentEffectManager, stored as
 * signed ints where -1 means unset. The factory methods build container-only or element-only IDs,
 * the two-argument constructor sets both, and the copy constructor duplicates all four fields.
 * Equals and GetHashCode both work from the stored field values, so equal IDs hash alike and can
 * serve as dictionary keys.
 */
using System;

namespace app
{
    /// <summary>
    /// EnvironmentEffectManagerに要求する際のIDを生成するクラス
    /// 一時保持用　EnvironmentEffectManagerはこのクラスに直接手を触れないようにしたかったので
    /// </summary>
    public class EffectID
    {
        /// <summary>
        /// -1 marks an unset ID; the default constructor leaves both fields at -1 and both flags
        /// false, so isValid is false.
        /// </summary>
        private int ContainerID = -1;
        private int ElementID = -1;
        private bool IsContainerIDOnly;
        private bool IsElementIDOnly;

        /// <summary>
        /// コンテナとエレメントの指定どちらもが有効な値かどうかを返す
        /// </summary>
        public bool isValid
        {
            get
            {
                // A container-only ID ignores ElementID, which createFromContainerID leaves at -1.
                if (IsContainerIDOnly)
                {
                    return ContainerID >= 0;
                }
                return ContainerID >= 0 && ElementID >= 0;
            }
        }

        /// <summary>
        /// 所属先のコンテナのID
        /// </summary>
        public uint containerID { get { return (uint)ContainerID; } }

        /// <summary>
        /// 要素単体のID
        /// </summary>
        public uint elementID { get { return (uint)ElementID; } }

        /// <summary>
        /// コンテナ情報のみを扱うIDかどうかを返す
        /// </summary>
        public bool isContainerIDOnly { get { return IsContainerIDOnly; } }

        /// <summary>
        /// エレメント単体情報のみを扱うIDかどうかを返す
        /// </summary>
        public bool isElementIDOnly { get { return IsElementIDOnly; } }

        public EffectID()
        {
        }

        /// <summary>
        /// The uint arguments are cast to int in the default unchecked context, so a value above
        /// int.MaxValue becomes negative and makes isValid false.
        /// </summary>
        public EffectID(uint containerID, uint elementID)
        {
            this.ContainerID = (int)containerID;
            this.ElementID = (int)elementID;
            this.IsContainerIDOnly = false;
            this.IsElementIDOnly = false;
        }

        
        /// <summary>
        /// Reads the source's private fields directly; a null source throws NullReferenceException.
        /// </summary>
        public EffectID(EffectID effectID)
        {
            this.ContainerID = effectID.ContainerID;
            this.ElementID = effectID.ElementID;
            this.IsContainerIDOnly = effectID.IsContainerIDOnly;
            this.IsElementIDOnly = effectID.IsElementIDOnly;
        }

        /// <summary>
        /// EnvironmentEffectManagerにrequestEffect()を行う際のIDを、ContainerIDを指定して生成した状態で返す
        /// </summary>
        /// <param name="containerID">エフェクトコンテナのIDを指定</param>
        public static EffectID createFromContainerID(uint containerID)
        {
            return new EffectID()
            {
                ContainerID = (int)containerID,
                ElementID = -1,
                IsContainerIDOnly = true,
                IsElementIDOnly = false
            };
        }

        /// <summary>
        /// EnvironmentEffectManagerにrequestEffect()を行う際のIDを、EffectIDを指定して生成した状態で返す
        /// ContainerIDはserializedDataとVFXStandardで共通の存在
        /// ElementIDはrequestEffect()の際にserializedDataの管理下でのみ意味を持つ
        /// </summary>
        /// <param name="elementID">エフェクトのエレメント単体でのIDを指定</param>
        public static EffectID createFromElementID(uint elementID)
        {
            return new EffectID()
            {
                ContainerID = -1,
                ElementID = (int)elementID,
                IsContainerIDOnly = false,
                IsElementIDOnly = true
            };
        }

        /// <summary>
        /// 二つのIDが等しいかどうかを、ContainerIDだけを比較して返す
        /// ContainerIDはserializedDataとVFXStandardで共通の存在
        /// ElementIDはrequestEffect()の際にserializedDataの管理下でのみ意味を持つ
        /// </summary>
        public bool hasSameContainerID(EffectID src)
        {
            // Compares only the stored ints, so an element-only ID (ContainerID -1) matches any
            // other ID whose container is unset.
            return this.ContainerID == src.ContainerID;
        }

        public bool Equals(EffectID src)
        {
            // This class defines no == operator, so this is a plain reference null test.
            if (src == null)
            {
                return false;
            }
            return isSame(src);
        }

        public override bool Equals(System.Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            EffectID p = obj as EffectID;
            // Casting to object keeps the test a reference check; an argument that is not an
            // EffectID returns false.
            if ((object)p == null)
            {
                return false;
            }
            return isSame(p);
        }

        public override int GetHashCode()
        {
            // Example: container 3 and element 5 give 3 ^ 5 = 6. IDs that isSame treats as equal
            // share both fields and so share the hash.
            return ContainerID ^ ElementID;
        }

        /// <summary>
        /// 引数がちゃんとnullチェックをしている前提のbool型の比較
        /// </summary>
        private bool isSame(EffectID src)
        {
            // Callers check src for null before calling.
            return ContainerID == src.ContainerID && ElementID == src.ElementID && IsContainerIDOnly == src.IsContainerIDOnly;
        }
    }
}
