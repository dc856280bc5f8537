/*
 * Runs a wire trap whose behavior follows an FSM, through handlers registered on FsmStateTracker.
 * doStart collects the core and wire HitControllers and registers three handlers, each bound to a
 * state tag hash. While a Wait-tagged state runs, it requests wire and core checks and jumps to
 * Explosion on core damage or to WireHit on wire hits. Entering Explosion requests blast checks
 * and hides all meshes. The ExplosionAfter handler records whether any hit belonged to the Player
 * and reports that on exit to LucasTrapMessage.
 */
using System.Collections.Generic;

using via;
using via.attribute;
using via.render;

using app;
using app.Collision;

namespace app
{
    //ワイヤートラップ
    public class WireTrap : DoomsBehavior
    {
        [Description("デバッグ表示をするか")]
        [VolatileDataMember]
        bool IsDebugDraw;

        //コアの判定情報を持つコンポーネント
        HitController CoreHitController;
        //ワイヤーの判定情報を持つコンポーネント
        HitController WireHitController;

        //ステート管理コンポーネント
        FsmStateTracker FsmStateTracker;

        /// <summary>
        /// Hashes compared with the tags on FSM states; a handler runs for states carrying its
        /// hash, not for states with a matching name.
        /// </summary>
        public class StateTag
        {
            public static readonly uint Wait = MotionDelegate.makeHash("Wait"); //状態名ハッシュを定義
            public static readonly uint Explosion = MotionDelegate.makeHash("Explosion");
            public static readonly uint Broken = MotionDelegate.makeHash("Broken");
            public static readonly uint ExplosionAfter = MotionDelegate.makeHash("ExplosionAfter");
        };

        public class StateName
        {
            public const string Wait = "Wait";
            public const string WireHit = "WireHit";
            public const string Explosion = "Explosion";
            public const string Broken = "Broken";
        };

        //衝突レイヤーのID
        public class CollisionID
        {
            /// <summary>
            /// Indices passed to addManualRequest; values repeat, e.g. Core and WireForPL are both
            /// 0, and WireForEM and ExplosionForPL are both 5.
            /// </summary>
            public static readonly uint Core = 0;
            public static readonly uint WireForPL = 0;						//ワイヤー押し出し判定用はオリジナル
            public static readonly uint WireForEM = 5;	//ワイヤー攻撃判定用はリーパー
            public static readonly uint ExplosionForPL = 5;		//爆発判定用はリーパー
            public static readonly uint ExplosionForEM = 10;		//リーパー攻撃判定は他リーパーへも当たる必要があるため
        }
        //状態定数
        public enum State
        {
            Wait,
            WireHit,
            Explosion,
            Broken,
        }

        //爆発が当たったかのフラグ
        bool IsHitPlayer = false;

        //メッシュの一覧を取得
        List<Mesh> MeshList = new List<Mesh>();

        protected override void doStart()
        {
            base.doStart();

            // Components are gathered before the handlers are registered, because the handlers use
            // them.
            gatherComponents();
            registerFsmProcesses();
        }

        private void gatherComponents()
        {
            CoreHitController = GameObject.getComponent<HitController>();
            // The wire controller comes from a child, while the core controller is on this
            // GameObject itself.
            WireHitController = Util.getComponentInChildren<HitController>(GameObject);
            FsmStateTracker = GameObject.getComponent<FsmStateTracker>();

            //もしコンポーネントが見つからなかったらこのコンポーネントも更新しないようにしておく。
            if (CoreHitController == null || WireHitController == null || FsmStateTracker == null)
            {
                // If any required component is missing, both this GameObject's self update and
                // this behavior are turned off.
                GameObject.UpdateSelf = false;
                Enabled = false;
            }

            //メッシュの取得
            Util.getComponentsInGameObjectOrChildren<Mesh>(GameObject, MeshList);
        }

        private void registerFsmProcesses()
        {
            if (FsmStateTracker == null)
            {
                return;
            }

            // Each process method adds its tag hash to its handler and assigns that handler's
            // callbacks.
            FsmStateTracker.addOwnerDelegate
            (
                processWait,
                processExplosion,
                processExplosionAfter
            );
        }

        private void processWait(FsmStateTracker.TagHandler handler)
        {
            handler.Hashes.Add(StateTag.Wait); //設定タグリストにWait状態を登録

            handler.Run = arg =>
            {
                // Collision checks are requested from within the Run callback, not once per state
                // entry.
                WireHitController.addManualRequest(CollisionID.WireForEM);
                WireHitController.addManualRequest(CollisionID.WireForPL);
                CoreHitController.addManualRequest(CollisionID.Core);
                // Core damage is checked first, so a frame with both core damage and wire hits
                // goes to Explosion, not WireHit.
                if (CoreHitController.Damage != null)
                {
                    FsmStateTracker.playImmediately("Explosion");
                }
                else if (WireHitController.getAttackListCount() != 0)
                {
                    FsmStateTracker.playImmediately("WireHit");
                }
            };
        }

        //爆発
        private void processExplosion(FsmStateTracker.TagHandler handler)
        {
            handler.Hashes.Add(StateTag.Explosion); //設定タグリストにExplosion状態を登録

            handler.Enter = arg =>
            {
                // Two separate blast requests, one set up for the player side and one for the
                // enemy side.
                CoreHitController.addManualRequest(CollisionID.ExplosionForPL);
                CoreHitController.addManualRequest(CollisionID.ExplosionForEM);

                //メッシュを非表示
                foreach (Mesh mesh in MeshList)
                {
                    // Meshes are hidden but never re-enabled in this class.
                    mesh.Enabled = false;
                }
            };
        }

        //爆発後処理
        private void processExplosionAfter(FsmStateTracker.TagHandler handler)
        {
            handler.Hashes.Add(StateTag.ExplosionAfter); //設定タグリストにExplosionAfter状態を登録

            handler.Run = arg =>
            {
                // Every hit of every attack list is checked; e.g. two lists with three hits each
                // give six tag comparisons.
                if (CoreHitController.getAttackListCount() != 0)
                {
                    //判定情報を総当たりし、ヒットしているゲームオブジェクトがプレイヤーだったらフラグを立てる
                    for (int Count0 = 0; Count0 < CoreHitController.getAttackListCount(); Count0++)
                    {
                        AttackUserData attackList = CoreHitController.getAttackList(Count0);

                        for (int Count1 = 0; Count1 < attackList.getHitListCount(); Count1++)
                        {
                            HitInfo hitList = attackList.getHitList(Count1);

                            if (hitList.DamageGameObject.Tag == "Player")
                            {
                                // The flag is only ever set to true in this class, so one hit on
                                // the Player in any frame keeps it set.
                                IsHitPlayer = true;
                            }
                        }
                    }
                }
            };

            handler.Exit = arg =>
            {
                if (SingletonBehavior<LucasTrapMessage>.Instance != null)
                {
                    // The trap type passed here is Wire, together with whether the Player was hit.
                    SingletonBehavior<LucasTrapMessage>.Instance.explostion(IsHitPlayer, LucasTrapMessage.TrapType.Wire);
                }
            };
        }
    }
}
