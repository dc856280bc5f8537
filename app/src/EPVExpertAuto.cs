/*
 * Spawns one effect per data element when the component starts, through an EPVStandard on the same
 * GameObject that is reused or added on demand. Each request's container is kept in Containers, so
 * finishAll, which also runs on destroy, can end them all and empty the list. restart repeats the
 * spawning only after start has completed.
 */
using System.Collections;
using System.Collections.Generic;

using app;
using via;
using via.effect;

namespace app
{
/// <summary>
/// 登録されたデータのエフェクトを起動時に自動で発生させるコントローラー
/// </summary>
[via.attribute.Browsable(false)]
public class EPVExpertAuto : EPVExpert<EPVExpertAutoData>
{
        #region データ

        /// <summary>
        /// エフェクトの発生に使うEPVStandard
        /// </summary>
        EPVStandard Standard;

        /// <summary>
        /// Set only at the end of doStart, so restart called earlier does nothing.
        /// </summary>
        bool IsStarted = false;

        //生成したエフェクトの一覧
        private List<CreatedEffectContainer> Containers = new List<CreatedEffectContainer>();
        #endregion

        #region 処理

        #region ==データ更新系==

        /// <summary>
        /// 全データのエフェクトを再発生させる
        /// </summary>
        public void restart ( )
        {
                //開始前なら何もしない
                if (!IsStarted)
                {
                        return;
                }

                // Adds new containers without ending the earlier ones; call finishAll first to
                // replace the running effects rather than add to them.
                this.restartInternal ();
        }


        /// <summary>
        /// 生成した全エフェクトを終了させる
        /// </summary>
        public void finishAll ( )
        {
                //生成されたエフェクトを全て終了させる
                foreach ( CreatedEffectContainer effectContainer in Containers )
                {
                        effectContainer.finishAll ();
                }

                //一覧をクリアする
                Containers.Clear ();
        }

        #endregion

        #region ==実装コールバック==

        /// <summary>
        /// 起動時の処理
        /// </summary>
        protected override void doStart()
        {
                base.doStart();

                // Standard must exist before restartInternal, which calls requestEffect on it.
                Standard = this.GameObject.getComponent<EPVStandard>();
                if (Standard == null)
                {
                        Standard = this.GameObject.createComponent<EPVStandard>();
                }

                //エフェクトを発生させる
                restartInternal();

                IsStarted = true;
        }

        /// <summary>
        /// 破棄時に生成した全エフェクトを終了させる
        /// </summary>
        protected override void doOnDestroy()
        {
                base.doOnDestroy();
                this.finishAll();
        }//doOnDestroy


        #endregion//コールバック

        #region --補助
        
        /// <summary>
        /// 全データのエフェクトをEPVStandardに発生させる
        /// </summary>
        private void restartInternal ( )
        {
                // getDataNum is re-read on each pass, and an empty DataList requests no effect.
                // For 3 elements, indices 0..2 each add one container.
                for(uint i = 0; i < this.getDataNum(); i++)
                {
                        var IDData = getData(i);

                        //エフェクトを発生させて一覧に登録する
                        Containers.Add (Standard.requestEffect (IDData));
                }
        }
        #endregion
        #endregion//処理
}//クラス

}
