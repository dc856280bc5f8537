/*
 * Sets up one background compartment. On awake it registers with EnvCompartmentManager. On start
 * it sets every mesh's streaming priority to 0 and loads this folder's saved decal records from
 * VolumeDecalContainer. Each update then recreates a batch of those decals until none remain, and
 * the behaviour disables itself. EnvCullingController drives its drawing through the props roots
 * and the IsPropsDraw and IsFolderUpdate flags. setMainSceneOnUpdate hooks a one-shot main-scene
 * handler that applies IsFolderUpdate to the parent folder, and onDestroy undoes both
 * registrations.
 */
using System;
using System.Collections.Generic;
using via;
using via.physics;
using via.attribute;

namespace app
{
    public class EnvCompartmentSetting : Behavior
    {
        // staticなやつは、シーンから実体再生成されると参照切れるので注意
        static readonly uint MaxTimesOfRestoringDecalPerFrame = 10;

        [Description("背景用ユニークID（カリング他で利用）")] public uint UniqueId;
        [Description("StaticPropsのRoot")] public GameObjectRef StaticProps;
        [Description("DynamicPropsのRoot")] public GameObjectRef DynamicProps;

        bool attachFunc = false;
        /// <summary>
        /// Decals still waiting to be recreated. It is filled in start and consumed from the end,
        /// and update reads its Count, so it must be set before the first update.
        /// </summary>
        List<VolumeDecalContainer.DecalInfo> DecalInfoList;

        /// <summary>
        /// Records the last value setDrawProps applied to both props roots, so the controller can
        /// skip toggles that change nothing.
        /// </summary>
        public Boolean IsPropsDraw { get; set; }
        public Boolean IsFolderUpdate { get; set; }


        public override void awake()
        {
            EnvCompartmentManager.register(this);
        }

        public override void start()
        {
            base.start();

            // Mesh掴んでおく
            var MeshArray = Util.getComponentsInGameObjectOrChildren<via.render.Mesh>(GameObject);
            foreach (var mesh in MeshArray)
            {
                // 後から綺麗な画質が出来上がるように調整（ミップマップ作成と同時に描画開始）
                mesh.StreamingPriority = 0;
            }

            // エリア侵入時にデカールを張るために記録をアレする
            DecalInfoList = getSavedDecalInfo();
        }

        public override void update()
        {
            base.update();

            // フレームレートが下がるため、複数回に分けて処理する
            restoreDecals();
            // An empty list, including one that was empty from the start, turns the behaviour off
            // so update stops running.
            if (DecalInfoList.Count == 0)
            {
                Enabled = false;
            }
        }

        public override void onDestroy()
        {
            EnvCompartmentManager.remove(this);
            if (attachFunc && (SceneManager.MainScene.OnUpdate != null))
            {
                SceneManager.MainScene.OnUpdate -= setupFolderUpdate;
            }
        }



        /// <summary>
        /// フォルダのアップデート制御のフックの起動
        /// プレイヤーが居るシーンに依存してメインスレッドで動かしたい関係でこいつは別処理
        /// </summary>
        public void setMainSceneOnUpdate()
        {
            //フォルダのアップデート制御
            SceneManager.MainScene.OnUpdate += setupFolderUpdate;
            // Calling this again before the handler runs subscribes it again; each run of the
            // handler removes one subscription.
            attachFunc = true;
        }

        /// <summary>
        /// 背景のColliderの有効設定
        /// 初回読込時に班間をまたぐ大きいColliderを生成する都合上手動で行っているので
        /// 切り替え無しでも仕方なく毎回の呼び出しで更新
        /// </summary>
        /// <param name="flag"></param>
        public void setupColliders(bool flag)
        {
            // 手動で管理
        }


        /// <summary>
        /// フォルダのアップデート制御
        /// </summary>
        private void setupFolderUpdate()
        {
            //該当フォルダのアップデート制御
            // 一回だけで良いとの事なので、着実に削除する
            SceneManager.MainScene.OnUpdate -= setupFolderUpdate;
            attachFunc = false;

            // ルートフォルダがあれば親フォルダに対して有効設定
            if (GameObject.Folder.Parent != null)
            {
                // IsFolderUpdate is read when the handler runs, not when it was hooked, so the
                // controller's latest setting is the one applied.
                GameObject.Folder.Parent.UpdateSelf = IsFolderUpdate;
            }
        }

        /// <summary>
        /// セーブされているデカール情報を取得する
        /// </summary>
        /// <returns>デカール情報リスト</returns>
        private List<VolumeDecalContainer.DecalInfo> getSavedDecalInfo()
        {
            if (VolumeDecalContainer.Instance == null)
            {
                return new List<VolumeDecalContainer.DecalInfo>();
            }

            return VolumeDecalContainer.Instance.getDecalInfoList(GameObject.Folder);
        }

        private void restoreDecals()
        {
            for (uint i = 0; i < MaxTimesOfRestoringDecalPerFrame; ++i)
            {
                if (DecalInfoList.Count == 0)
                {
                    return;
                }

                // Taking from the end avoids shifting the list, so decals are recreated in reverse
                // list order.
                var Index = DecalInfoList.Count - 1;
                var DecalInfo = DecalInfoList[Index];
                DecalInfoList.RemoveAt(Index);

                var decal = DecalInfo.createDecal();
                if (decal != null)
                {
                    decal.GameObject.Transform.Parent = GameObject.Transform;
                }
            }
        }
    }
}
