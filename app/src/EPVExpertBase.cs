/*
 * Common base for effect controllers: it holds an effect owner, a list of data entries and the
 * containers of the effects it created. Sealed lateUpdate and onDestroy do the shared bookkeeping
 * first and then call the doLateUpdate and doOnDestroy hooks. lateUpdate drops finished
 * containers, and onDestroy notifies every remaining one. Containers enter the list only through
 * addCreatedEffectsForDestroy, which ignores null.
 */
using System;
using System.Collections.Generic;

using via;
using via.effect;

namespace app
{
public abstract class EPVExpertBase : EPVBase
{
    #region データ

    //エフェクトオーナー
    GameObject Owner;

    //データリスト
    protected List<EPVDataBase> DataList = new List<EPVDataBase>();

    //生成したエフェクトの一覧
    private List<CreatedEffectContainer> CreatedEffects = new List<CreatedEffectContainer>();

    #endregion

    #region メソッド

    #region ==オーナー関係なくGET・SET==
    /// <summary>
    /// オーナーの取得・設定
    /// 未設定なら自身のGameObjectを返す
    /// </summary>
    public GameObject owner
    {
        get
        {
            // An unset owner falls back to this component's own GameObject.
            if ( Owner == null )
            {
                return this.GameObject;
            }
            return Owner;
        }
        set
        {
            // Assigning the current value again raises no event; a real change stores the value
            // first and then raises OwnerChangedHandler.
            if ( Owner != value )
            {
                Owner = value;
                OwnerChangedHandler();
            }
        }
    }
    #endregion

    #region ==オーナー変更時==
    /// <summary>
    /// オーナー変更時に発生するイベント
    /// </summary>
    protected event System.Action OwnerChangedHandler = new System.Action(() => {
            // The no-op initial handler keeps the event non-null, so the setter can invoke it
            // without a null check.
            return;
        }
        );
    #endregion

    #region ==データ更新系==
    /// <summary>
    /// データを追加
    /// </summary>
    public void addData(EPVDataBase data)
    {
        DataList.Add(data);
    }

    /// <summary>
    /// 無効なデータをリストから取り除く
    /// </summary>
    public void optimizeDataList()
    {
        // Removes the null entries that addData accepted.
        DataList.RemoveAll(candidate => candidate == null);
    }
    #endregion

    #region ==最低限の機能は確保しておきたい
    /// <summary>
    /// 終了したエフェクトを一覧から取り除いてから更新する
    /// </summary>
    public sealed override void lateUpdate()
    {
        base.lateUpdate();
        //終了したエフェクトを一覧から削除する
        lock (CreatedEffects)
        {
            // Walks backwards so RemoveAt never shifts an entry that is still to be checked.
            for (int i = CreatedEffects.Count - 1; i >= 0; i--)
            {
                if (CreatedEffects[i].isFinished)
                {
                    CreatedEffects.RemoveAt(i);
                }
            }
        }
        doLateUpdate();
    }

    /// <summary>
    /// サブクラスで更新用に使うメソッド
    /// </summary>
    protected virtual void doLateUpdate()
    {
        //更新処理が不要な場合は、処理を定義しないでください
    }

    public sealed override void onDestroy()
    {
        base.onDestroy();

        //生成した全エフェクトに破棄を通知する
        foreach (CreatedEffectContainer container in CreatedEffects)
        {
            container.onDestroyForEffectSystem();
        }

        doOnDestroy();
    }

    /// <summary>
        /// サブクラスで破棄時に使うメソッド
        /// </summary>
        protected virtual void doOnDestroy()
        {
            //破棄処理が不要な場合は、処理を定義しないでください
        }

    protected void addCreatedEffectsForDestroy(CreatedEffectContainer container)
    {
        if(container == null)
        {
            return;
        }

        //生成されたエフェクトの情報一覧に登録する
        lock ( CreatedEffects )
        {
            CreatedEffects.Add(container);
        }
    }
    #endregion
    #endregion

}//class EPVExpertBase

}
