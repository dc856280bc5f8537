/*
 * Typed layer over EPVExpertBase. Subclasses read the shared DataList as elements of T, and start
 * is sealed so base start always runs before the doStart hook.
 */
using System.Collections;
using System.Collections.Generic;

using via;
using via.effect;

namespace app
{
/// <summary>
/// データ型を指定するエフェクト制御クラスのテンプレート
/// </summary>
public abstract class EPVExpert<T> : EPVExpertBase where T : via.Behavior, IEnumerable<EPVDataElement>
{
        #region メソッド

        #region ==データ更新系==
        protected T getData(uint i)
        {
                // Yields null when the element at i is not a T; an index at or past getDataNum()
                // throws from the List indexer.
                return DataList[(int)i] as T;
        }

        protected uint getDataNum()
        {
                return (uint)DataList.Count;
        }
        #endregion

        /// <summary>
        /// 起動時の処理
        /// </summary>
        public sealed override void start()
        {
                base.start();
                doStart();
        }

        /// <summary>
        /// サブクラスで起動時に使うメソッド
        /// </summary>
        protected virtual void doStart()
        {
                //起動処理が不要な場合は、処理を定義しないでください
        }
        #endregion

}

}
