/*
 * Controller that owns three collider objects (active, standby and deactive) and tracks which
 * receivers they have brought into the active and standby states. awake() links each collider
 * component back to this controller, switches all three collider sets off, and registers this
 * controller with AsyncLoadManager under its priority. The request methods then switch the
 * collider sets on or off for each load phase. The colliders fill ActiveList and StandbyList
 * through the add/remove methods, and the isLoadAllEnd checks read those lists to decide when
 * loading is finished. lateUpdate keeps this object pinned to ConstTarget.
 */
using System;
using System.Collections.Generic;
using via;
using via.physics;

namespace app
{
    public class AsyncLoadController : Behavior
    {
        #region フィールド＆プロパティ
        /// <summary>
        /// Sets which AsyncLoadManager slot this controller fills. Only Primary controllers record
        /// receivers in ActiveList and primary-hit flags.
        /// </summary>
        public AsyncLoadManager.PriorityEnum Priority = AsyncLoadManager.PriorityEnum.Primary;  // アクティブ呼び出しを行う優先度
        public GameObjectRef ActiveObject;    // アクティブ時のコライダーを持っているオブジェクト
        public GameObjectRef StandbyObject;   // スタンバイ時のコライダーを持っているオブジェクト
        public GameObjectRef deActiveObject;  // 非アクティブ時のコライダーを持っているオブジェクト
        public bool EnableConst = true; // コンストレイント処理をするかどうか
        private GameObject ConstTargetRef = null;   // コンストレイント先
        public GameObject ConstTarget {
            get {
                return ConstTargetRef;
            }
            set {
                ConstTargetRef = value;
            }
        }
        /// <summary>
        /// Both lists are filled by the collider callbacks and by EnvActivateManager. The add and
        /// remove methods keep each receiver in a list at most once.
        /// </summary>
        private List<AsyncLoadReceiver> ActiveList = new List<AsyncLoadReceiver>(); // ロード対象リスト(アクティブ)
        private List<AsyncLoadReceiver> StandbyList = new List<AsyncLoadReceiver>();    // ロード対象リスト(スタンバイ)
        #endregion


        #region シンクロナスメソッド
        #region ビヘイビア関数
        // --------------------------------------------------------
        // ビヘイビア関数
        // --------------------------------------------------------
        public override void awake()
        {
            // 各コリジョンから自身のコントローラをセットしておく
            if (ActiveObject.Target != null)
            {
                Component tmp = ActiveObject.Target.getComponent<AsyncLoadActiveCollider>();
                if (tmp != null)
                {
                    ((AsyncLoadActiveCollider)tmp).Ctrl = this;
                }

                // The colliders start disabled, so nothing is loaded until requestExecute or
                // requestJumpLoad turns them on.
                setCollisionEnable(ActiveObject.Target, false);
            }

            if (deActiveObject.Target != null)
            {
                Component tmp = deActiveObject.Target.getComponent<AsyncLoaddeActiveCollider>();
                if (tmp != null)
                {
                    ((AsyncLoaddeActiveCollider)tmp).Ctrl = this;
                }
                setCollisionEnable(deActiveObject.Target, false);
            }

            if (StandbyObject.Target != null)
            {
                Component tmp = StandbyObject.Target.getComponent<AsyncLoadStandbyCollider>();
                if (tmp != null)
                {
                    ((AsyncLoadStandbyCollider)tmp).Ctrl = this;
                }
                setCollisionEnable(StandbyObject.Target, false);
            }

            // プライマリではない場合は処理を切る
            if(Priority == AsyncLoadManager.PriorityEnum.Secondary)
            {
                // A Secondary controller stops its own per-frame update, so lateUpdate no longer
                // keeps it pinned to ConstTarget.
                this.GameObject.UpdateSelf = false;
            }

            // AsyncLoadManagerにコントローラをセットしておく
            if (SingletonBehavior<AsyncLoadManager>.Instance != null)
            {
                // Registration is skipped when the manager singleton does not exist yet.
                SingletonBehavior<AsyncLoadManager>.Instance.setControl(Priority, this);
            }
        }

        public override void lateUpdate()
        {
            // 座標・回転のコンストレイントを処理
            copyTargetTransform();
        }
        #endregion


        #region コライダー制御メソッド
        // --------------------------------------------------------
        // コライダー制御メソッド
        // --------------------------------------------------------
        public void requestJumpLoad()
        {
            // Turns on the active and deactive colliders and leaves the standby collider off, so
            // touched folders go straight to activation without a standby pass.
            setCollisionEnable(ActiveObject.Target, true);
            setCollisionEnable(deActiveObject.Target, true);
            setCollisionEnable(StandbyObject.Target, false);
        }
        public void requestInit()
        {
            setCollisionEnable(ActiveObject.Target, false);
            setCollisionEnable(deActiveObject.Target, false);
            setCollisionEnable(StandbyObject.Target, false);
        }
        /// <summary>
        /// Turns on all three collider sets, so both standby and activation contacts can fire.
        /// </summary>
        public void requestExecute()
        {
            setCollisionEnable(ActiveObject.Target, true);
            setCollisionEnable(deActiveObject.Target, true);
            setCollisionEnable(StandbyObject.Target, true);
        }
        #endregion

        #region ロード制御メソッド
        // --------------------------------------------------------
        // ロード制御メソッド
        // --------------------------------------------------------
        public bool isLoadAllEndActiveList()
        {
            // While EnvActivateManager exists, its state takes precedence. Any queued reserved
            // activation means loading is not finished. When ExecuteActivate is off, the result is
            // true without inspecting ActiveList.
            if (SingletonBehavior<EnvActivateManager>.Instance != null)
            {
                // 待機リストと活性化コントロールリストが0でなければ終了していない
                if (SingletonBehavior<EnvActivateManager>.Instance.reserveActivateList.Count > 0)
                {
                    return false;
                }

                if(!SingletonBehavior<EnvActivateManager>.Instance.ExecuteActivate)
                {
                    return true;
                }
            }
            
            // Finished means every entry is either culled or has a null or active target. For
            // example, with 5 entries, of which 2 are absent from the culling request list and 3
            // are active, 5 - 2 = 3 <= 3, so the result is true. An empty list only counts as
            // finished for a Secondary controller.
            int endCounter = 0;
            int cullingCounter = 0;
            foreach (AsyncLoadReceiver alr in ActiveList)
            {
                // カリング対象かどうか(カリング発行リストに該当ＥＮＶが存在しない場合は完了したとみなす)
                EnvLoadReceiver elr = ((object)alr) as EnvLoadReceiver;
                // Only EnvLoadReceiver entries can be skipped as culled; the check uses their
                // UniqueId.
                if (elr != null)
                {
                    if (!EnvCullingController.isExistReqList(elr.UniqueId))
                    {
                        cullingCounter++;
                        continue;
                    }
                }

                // A receiver without a load target counts as finished, because there is nothing to
                // wait for.
                if (alr.LoadTarget == null)
                {
                    endCounter++;
                }
                else
                {
                    if(alr.LoadTarget.Active)
                    {
                        endCounter++;
                        continue;
                    }
                }
            }

            // ロード数＋読み込み未完了数がロード完了数より小さければ準備完了
            if (ActiveList.Count - cullingCounter <= endCounter)
            {
                if(0 < ActiveList.Count)
                {
                    return true;
                }
            }

            // セカンダリでACtiveListが0だったら終了
            if (Priority == AsyncLoadManager.PriorityEnum.Secondary)
            {
                // A Primary controller with an empty ActiveList falls through and returns false.
                if (ActiveList.Count == 0)
                {
                    return true;
                }
            }
            return false;
        }

        public void addActiveList(AsyncLoadReceiver target)
        {
            lock (this)
            {
                // The flag is written even when the receiver is already listed. EnvActivateManager
                // may raise it to 2 right after this call.
                target.isActiveList = 1;
                if (!ActiveList.Contains(target))
                {
                    ActiveList.Add(target);
                }
            }
        }

        public void removeActiveList(AsyncLoadReceiver target)
        {
            lock (this)
            {
                target.isActiveList = 0;
                if (ActiveList.Contains(target))
                {
                    ActiveList.Remove(target);
                }
            }
        }

        public void clearActiveList()
        {
            lock (this)
            {
                ActiveList.Clear();
                StandbyList.Clear();
                debug.infoLine("Clear ActiveList and StandbyList");
            }
        }

        /// <summary>
        /// Returns true for an empty list. Otherwise it returns false at the first target that is
        /// not Ready.
        /// </summary>
        public bool isLoadAllEndStandbyList()
        {
            foreach (AsyncLoadReceiver alr in StandbyList)
            {
                // As a side effect, this check sets Standby on any listed target that lacks it,
                // and logs an error when it does.
                if(!alr.LoadTarget.Standby)
                {
                    debug.errorLine("Standby待ちしているのにStandbyがtrueになってないので\n「" + alr.LoadTarget.Path + "」を強制的にStandby=trueにします");
                    alr.LoadTarget.Standby = true;
                }

                if (!alr.LoadTarget.Ready)
                {
                    return false;
                }
            }
            
            return true;
        }

        public void addStandbyList(AsyncLoadReceiver target)
        {
            lock (this)
            {
                if (!StandbyList.Contains(target))
                {
                    StandbyList.Add(target);
                }
            }
        }

        public void removeStandbyList(AsyncLoadReceiver target)
        {
            lock (this)
            {
                if (StandbyList.Contains(target))
                {
                    StandbyList.Remove(target);
                }
            }
        }

        // 座標・回転の変更を行う
        public void copyTargetTransform()
        {
            // Only world position and rotation are copied; scale is left alone.
            if (ConstTargetRef != null)
            {
                if(EnableConst)
                {
                    this.GameObject.Transform.Position = ConstTarget.Transform.Position;
                    this.GameObject.Transform.Rotation = ConstTarget.Transform.Rotation;
                }
            }
        }

        public bool isExistActiveList(uint id)
        {
            // Entries are matched by UniqueId through a linear scan. Non-Env receivers are skipped
            // and the first match wins. getEnvLoatReceiver below uses the same scan.
            foreach (AsyncLoadReceiver alr in ActiveList)
            {
                EnvLoadReceiver elr = ((object)alr) as EnvLoadReceiver;
                if(elr != null)
                {
                    if(elr.UniqueId == id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public EnvLoadReceiver getEnvLoatReceiver(uint id)
        {
            foreach (AsyncLoadReceiver alr in ActiveList)
            {
                EnvLoadReceiver elr = ((object)alr) as EnvLoadReceiver;
                if (elr != null)
                {
                    if (elr.UniqueId == id)
                    {
                        return elr;
                    }
                }
            }
            return null;
        }
        #endregion
        #endregion


        #region プライベートメソッド
        // --------------------------------------------------------
        // プライベートメソッド
        // --------------------------------------------------------
        private void setCollisionEnable(GameObject obj,bool flag)
        {
            // A missing object or one without a Colliders component is silently ignored, so unset
            // GameObjectRefs are tolerated.
            if (obj == null)
            {
                return;
            }
            Colliders coll = obj.getComponent<Colliders>();

            if (coll != null)
            {
                coll.Enabled = (flag);
            }
        }
        #endregion
    }
}
