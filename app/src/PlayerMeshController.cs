/*
 * Shows and hides sub-parts of the player's body meshes to suit the character, VR mode, the
 * glasses-scope mode and the left-hand and leg damage states, and it switches depth-ignore drawing
 * and shadow casting on those meshes and on the equipped right-hand weapon. doAwake collects the
 * status, equipment and label components, plus the meshes that child PlayerMeshTag objects mark by
 * ID. doStart uses those references to subscribe to weapon changes, read the player ID and apply
 * the first part layout. The public setters and the weapon-change handler re-apply settings only
 * when their input changes. lateUpdate re-evaluates the depth-ignore rule every frame but writes
 * to the meshes only when the result flips.
 */
using System;
using System.Collections.Generic;
using via;


namespace app
{
    /// <summary>
    /// プレイヤーモデルのメッシュコントローラ
    /// </summary>
    public class PlayerMeshController : DoomsBehavior
    {
        /// <summary>
        /// 左手パーツの状態
        /// </summary>
        public enum LHandPartsState
        {
            /// <summary>
            /// 普通
            /// </summary>
            Normal,

            /// <summary>
            /// 左手切断
            /// </summary>
            LHandCut,
        }

        /// <summary>
        /// 足パーツの状態
        /// </summary>
        public enum LegPartsState
        {
            /// <summary>
            /// 普通
            /// </summary>
            Normal,

            /// <summary>
            /// 足切断
            /// </summary>
            LegCut,

            /// <summary>
            /// 足治療
            /// </summary>
            LegCure,
        }

        /// <summary>
        /// パーツNo
        /// </summary>
        private static class PartsNo
        {
            /// <summary>
            /// プレイヤー0000
            /// </summary>
            public static class Pl0000
            {
                /// <summary>
                /// 上半身
                /// </summary>
                public const int UpperBody = 0;

                /// <summary>
                /// 上半身（治療後）
                /// </summary>
                public const int UpperBodyAfterCure = 1;

                /// <summary>
                /// ボタン
                /// </summary>
                public const int Button = 2;

                /// <summary>
                /// 左袖
                /// </summary>
                public const int LSleeve = 10;

                /// <summary>
                /// 右袖
                /// </summary>
                public const int RSleeve = 11;


                /// <summary>
                /// 下半身
                /// </summary>
                public const int LowerBody = 3;

                /// <summary>
                /// 下半身（切断後）
                /// </summary>
                public const int LowerBodyAfterCut = 4;

                /// <summary>
                /// 右足（治療後）
                /// </summary>
                public const int RLegAfterCure = 5;

                /// <summary>
                /// 右足（切断後）
                /// </summary>
                public const int RLegAfterCut = 6;


                /// <summary>
                /// 左手
                /// </summary>
                public const int LHand = 0;

                /// <summary>
                /// 左手（切断済み）
                /// </summary>
                public const int LHandCut = 1;

                /// <summary>
                /// 右手
                /// </summary>
                public const int RHand = 0;

                /// <summary>
                /// 右手（切断済み）
                /// </summary>
                public const int RHandCut = 1;

                /// <summary>
                /// 頭
                /// </summary>
                public const int Head = 0;
            }

            /// <summary>
            /// プレイヤー1000
            /// </summary>
            public static class Pl1000
            {
                /// <summary>
                /// 上半身
                /// </summary>
                public const int UpperBody = 0;

                /// <summary>
                /// コデックス
                /// </summary>
                public const int Codex = 1;

                /// <summary>
                /// 袖
                /// </summary>
                public const int Sleeve = 2;


                /// <summary>
                /// 下半身
                /// </summary>
                public const int LowerBody = 0;


                /// <summary>
                /// 頭
                /// </summary>
                public const int Head = 0;
            }

            /// <summary>
            /// プレイヤー2000
            /// </summary>
            public static class Pl2000
            {
                /// <summary>
                /// 上半身
                /// </summary>
                public const int UpperBody = 0;

                /// <summary>
                /// 下半身
                /// </summary>
                public const int LowerBody = 0;

                /// <summary>
                /// 左腕
                /// </summary>
                public const int LArm = 0;

                /// <summary>
                /// 左手（白手袋）
                /// </summary>
                public const int LHand = 1;

                /// <summary>
                /// 右腕
                /// </summary>
                public const int RArm = 0;

                /// <summary>
                /// 右手（白手袋）
                /// </summary>
                public const int RHand = 1;

                /// <summary>
                /// 頭
                /// </summary>
                public const int Head = 1;
            }

            /// <summary>
            /// プレイヤー3000
            /// </summary>
            public static class Pl3000
            {
                /// <summary>
                /// 上半身
                /// </summary>
                public const int UpperBody = 0;

                /// <summary>
                /// 袖
                /// </summary>
                public const int Sleeve = 1;


                /// <summary>
                /// 下半身
                /// </summary>
                public const int LowerBody = 0;


                /// <summary>
                /// 左手
                /// </summary>
                public const int LHand = 0;

                /// <summary>
                /// 右手
                /// </summary>
                public const int RHand = 0;

                /// <summary>
                /// 頭
                /// </summary>
                public const int Head = 0;
            }
        }

        /// <summary>
        /// プレイヤーのステータス
        /// </summary>
        private IPlayerStatus PlayerStatus;

        /// <summary>
        /// 装備マネージャ
        /// </summary>
        private EquipManager EquipManager;

        /// <summary>
        /// ラベル
        /// </summary>
        private ObjectLabel ObjectLabel;


        /// <summary>
        /// 上半身メッシュ
        /// </summary>
        private via.render.Mesh UpperBodyMesh;

        /// <summary>
        /// 下半身メッシュ
        /// </summary>
        private via.render.Mesh LowerBodyMesh;

        /// <summary>
        /// 左腕メッシュ（袖込み）
        /// </summary>
        private via.render.Mesh LArmMesh;

        /// <summary>
        /// 右腕メッシュ（袖込み）
        /// </summary>
        private via.render.Mesh RArmMesh;

        /// <summary>
        /// 上半身影メッシュ
        /// </summary>
        private via.render.Mesh UpperBodyShadowMesh;

        /// <summary>
        /// 下半身影メッシュ
        /// </summary>
        private via.render.Mesh LowerBodyShadowMesh;

        /// <summary>
        /// 左腕影メッシュ（袖込み）
        /// </summary>
        private via.render.Mesh LArmShadowMesh;

        /// <summary>
        /// 右腕影メッシュ
        /// </summary>
        private via.render.Mesh RArmShadowMesh;

        /// <summary>
        /// 頭影メッシュ
        /// </summary>
        private via.render.Mesh HeadShadowMesh;

        /// <summary>
        /// コデックスメッシュ
        /// </summary>
        private via.render.Mesh CodexMesh;

        /// <summary>
        /// 武器メッシュ（右）
        /// </summary>
        private via.render.Mesh WeaponMesh;


        /// <summary>
        /// プレイヤーの種類
        /// </summary>
        private PlayerID PlayerID;

        /// <summary>
        /// ゲーム画面の深度を無視するか
        /// </summary>
        [via.attribute.VolatileDataMember()]
        [via.attribute.ReadOnly(true)]
        [via.attribute.DisplayName("深度を無視するか")]
        private bool IgnoreDepth; 

        /// <summary>
        /// VR用の表示にするか
        /// </summary>
        [via.attribute.VolatileDataMember()]
        [via.attribute.ReadOnly(true)]
        [via.attribute.DisplayName("VR用の表示にするか")]
        private bool IsVRMode; 

        /// <summary>
        /// 専用スコープ用の表示にするか
        /// </summary>
        [via.attribute.VolatileDataMember()]
        [via.attribute.ReadOnly(true)]
        [via.attribute.DisplayName("望遠鏡スコープ用の表示にするか")]
        private bool IsGlassesScopeMode;


        /// <summary>
        /// 左手パーツの状態
        /// </summary>
        private LHandPartsState LHandState;

        /// <summary>
        /// 足パーツの状態
        /// </summary>
        private LegPartsState LegState;


        /// <summary>
        /// 上半身メッシュのオブジェクト
        /// </summary>
        [via.attribute.IgnoreDataMember()]
        [via.attribute.DisplayName("上半身メッシュのオブジェクト")]
        [via.attribute.ReadOnly(true)]
        private via.GameObject upperBodyMeshObject
        {
            // These getters expose each cached mesh's GameObject in the editor only, since
            // IgnoreDataMember keeps them out of serialized data. Each returns null when the
            // matching mesh was not found during gatherComponents.
            get { return (UpperBodyMesh != null) ? UpperBodyMesh.GameObject : null; }
        }

        /// <summary>
        /// 下半身メッシュのオブジェクト
        /// </summary>
        [via.attribute.IgnoreDataMember()]
        [via.attribute.DisplayName("下半身メッシュのオブジェクト")]
        [via.attribute.ReadOnly(true)]
        private via.GameObject lowerBodyMeshObject
        {
            // Null when no child tag with the LowerBody ID carries a Mesh.
            get { return (LowerBodyMesh != null) ? LowerBodyMesh.GameObject : null; }
        }

        /// <summary>
        /// 左腕メッシュのオブジェクト
        /// </summary>
        [via.attribute.IgnoreDataMember()]
        [via.attribute.DisplayName("左腕メッシュのオブジェクト")]
        [via.attribute.ReadOnly(true)]
        private via.GameObject lArmMeshObject
        {
            get { return (LArmMesh != null) ? LArmMesh.GameObject : null; }
        }

        /// <summary>
        /// 右腕メッシュのオブジェクト
        /// </summary>
        [via.attribute.IgnoreDataMember()]
        [via.attribute.DisplayName("右腕メッシュのオブジェクト")]
        [via.attribute.ReadOnly(true)]
        private via.GameObject RArmMeshObject
        {
            // The only one of these property names that starts with a capital letter; it is
            // read-only and mirrors RArmMesh the same way as its siblings.
            get { return (RArmMesh != null) ? RArmMesh.GameObject : null; }
        }


        /// <summary>
        /// 上半身シャドウメッシュのオブジェクト
        /// </summary>
        [via.attribute.IgnoreDataMember()]
        [via.attribute.DisplayName("上半身シャドウメッシュのオブジェクト")]
        [via.attribute.ReadOnly(true)]
        private via.GameObject upperBodyShadowMeshObject
        {
            // Shadow-mesh getters follow the same null rule as the visible-mesh getters above.
            get { return (UpperBodyShadowMesh != null) ? UpperBodyShadowMesh.GameObject : null; }
        }

        /// <summary>
        /// 下半身シャドウメッシュのオブジェクト
        /// </summary>
        [via.attribute.IgnoreDataMember()]
        [via.attribute.DisplayName("下半身シャドウメッシュのオブジェクト")]
        [via.attribute.ReadOnly(true)]
        private via.GameObject lowerBodyShadowMeshObject
        {
            get { return (LowerBodyShadowMesh != null) ? LowerBodyShadowMesh.GameObject : null; }
        }

        /// <summary>
        /// 左腕シャドウメッシュのオブジェクト
        /// </summary>
        [via.attribute.IgnoreDataMember()]
        [via.attribute.DisplayName("左腕シャドウメッシュのオブジェクト")]
        [via.attribute.ReadOnly(true)]
        private via.GameObject lArmShadowMeshObject
        {
            get { return (LArmShadowMesh != null) ? LArmShadowMesh.GameObject : null; }
        }

        /// <summary>
        /// 右腕シャドウメッシュのオブジェクト
        /// </summary>
        [via.attribute.IgnoreDataMember()]
        [via.attribute.DisplayName("右腕シャドウメッシュのオブジェクト")]
        [via.attribute.ReadOnly(true)]
        private via.GameObject rArmShadowMeshObject
        {
            get { return (RArmShadowMesh != null) ? RArmShadowMesh.GameObject : null; }
        }

        /// <summary>
        /// 頭シャドウメッシュのオブジェクト
        /// </summary>
        [via.attribute.IgnoreDataMember()]
        [via.attribute.DisplayName("頭シャドウメッシュのオブジェクト")]
        [via.attribute.ReadOnly(true)]
        private via.GameObject headShadowMeshObject
        {
            get { return (HeadShadowMesh != null) ? HeadShadowMesh.GameObject : null; }
        }


        /// <summary>
        /// コデックスメッシュのオブジェクト
        /// </summary>
        [via.attribute.IgnoreDataMember()]
        [via.attribute.DisplayName("コデックスメッシュのオブジェクト")]
        [via.attribute.ReadOnly(true)]
        private via.GameObject CodexMeshObject
        {
            // Null for characters whose model has no tag with the Codex ID.
            get { return (CodexMesh != null) ? CodexMesh.GameObject : null; }
        }


        /// <summary>
        /// 武器メッシュのオブジェクト
        /// </summary>
        [via.attribute.IgnoreDataMember()]
        [via.attribute.DisplayName("武器メッシュのオブジェクト")]
        [via.attribute.ReadOnly(true)]
        private via.GameObject weaponMeshObject
        {
            // Follows whatever onEquipWeaponChanged last stored, so it changes as weapons are
            // swapped and is null when nothing is equipped.
            get { return (WeaponMesh != null) ? WeaponMesh.GameObject : null; }
        }


        /// <summary>
        /// コンポーネント初期化
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            // Every field that doStart, lateUpdate and the part updates read is filled here. Those
            // later methods depend on this running first.
            gatherComponents();
        }

        /// <summary>
        /// 開始
        /// </summary>
        protected override void doStart()
        {
            base.doStart();

            // Without an EquipManager, WeaponMesh stays null and weapon swaps are never observed.
            // The later mesh helpers skip null entries, so the rest still runs.
            if (this.EquipManager != null)
            {
                // 装備ウェポン変更ハンドラ
                this.EquipManager.OnEquipWeaponChangedHandler += this.onEquipWeaponChanged;

                // The handler only fires on later swaps, so the weapon already in the right hand
                // at start is picked up here.
                Weapon newWeapon = this.EquipManager.equipWeaponRight;
                this.WeaponMesh = (newWeapon != null) ? newWeapon.GameObject.getComponent<via.render.Mesh>() : null;
            }

            if (this.ObjectLabel != null)
            {
                // When the label yields no player ID, PlayerID keeps its current value. An ID
                // outside the four handled cases falls back to the Pl0000 layout in updateParts.
                var id = this.ObjectLabel.objectID.getPlayerID();
                if (id.HasValue)
                {
                    this.PlayerID = id.Value;
                }
            }

            // Turns depth testing back on for every mesh, including the lower body, which
            // lateUpdate never toggles. After this, only lateUpdate turns depth-ignore on for its
            // five meshes, and only when the cached flag differs from checkIgnoreDepth.
            setIgnoreDepth(false, UpperBodyMesh, LowerBodyMesh, LArmMesh, RArmMesh, CodexMesh, WeaponMesh);

            // Applies the first layout after PlayerID has been resolved, since the switch in
            // updateParts depends on it.
            updateParts();
        }

        /// <summary>
        /// 更新後処理
        /// </summary>
        public override void lateUpdate()
        {
            base.lateUpdate();

            // Computed every frame, but mesh writes happen only on a change. For example, if the
            // player equips the chainsaw while IgnoreDepth is true, the result becomes false, the
            // flag is stored, and the five meshes get IgnoreDepth false once. Later frames then do
            // nothing until the result flips back.
            bool ignoreDepth = checkIgnoreDepth();
            if (this.IgnoreDepth != ignoreDepth)
            {
                // The cached value is also read by onEquipWeaponChanged so that a newly equipped
                // weapon matches the body.
                this.IgnoreDepth = ignoreDepth;

                // IgnoreDepthで描画を切り替えるメッシュ
                setIgnoreDepth(IgnoreDepth, UpperBodyMesh, LArmMesh, RArmMesh, CodexMesh, WeaponMesh);
            }
        }

        /// <summary>
        /// 終了
        /// </summary>
        protected override void doOnDestroy()
        {
            // The handler is detached before releaseComponents nulls EquipManager. Once the
            // reference is cleared, detaching would no longer be possible.
            base.doOnDestroy();

            // 装備ウェポン変更ハンドラ
            if (this.EquipManager != null &&
                this.EquipManager.OnEquipWeaponChangedHandler != null)
            {
                // Skipped when the handler is null, so an unsubscribe happens only if some
                // subscriber exists.
                this.EquipManager.OnEquipWeaponChangedHandler -= this.onEquipWeaponChanged;
            }

            // After this, every mesh field is null, so any later setter call reaches only the
            // null-guarded branches.
            releaseComponents();
        }

        /// <summary>
        /// VRモードの切り替え
        /// </summary>
        /// <param name="isVRMode">VRモード中か</param>
        public void setVRMode(bool isVRMode)
        {
            // Calling with the current value does nothing, so repeated calls never re-run
            // updateParts. changeLHandPartsState, changeLegPartsState and setGlassesScopeMode
            // follow the same rule.
            if (this.IsVRMode != isVRMode)
            {
                this.IsVRMode = isVRMode;

                // Besides the body parts, updateParts also refreshes shadow casting on the codex
                // and weapon meshes for the new mode.
                updateParts();
            }
        }

        /// <summary>
        /// 望遠鏡スコープモードの切り替え
        /// </summary>
        /// <param name="isGlassesScopeMode">望遠鏡スコープモード中か</param>
        public void setGlassesScopeMode(bool isGlassesScopeMode)
        {
            if (this.IsGlassesScopeMode != isGlassesScopeMode)
            {
                // Only the right-hand parts of Pl0000 and Pl3000 read this flag.
                this.IsGlassesScopeMode = isGlassesScopeMode;

                updateParts();
            }
        }

        /// <summary>
        /// 左手パーツの状態変更
        /// </summary>
        /// <param name="state">左手パーツの状態</param>
        public void changeLHandPartsState(LHandPartsState state)
        {
            if (this.LHandState != state)
            {
                // Only the Pl0000 layout reads the left-hand state. Other characters store it
                // without any visible effect.
                this.LHandState = state;

                updateParts();
            }
        }

        /// <summary>
        /// 足パーツの状態変更
        /// </summary>
        /// <param name="state">足パーツの状態</param>
        public void changeLegPartsState(LegPartsState state)
        {
            if (this.LegState != state)
            {
                // Only the Pl0000 lower-body meshes read the leg state.
                this.LegState = state;

                updateParts();
            }
        }

        /// <summary>
        /// 装備ウェポン変更
        /// </summary>
        /// <param name="newWeapon">今回の装備ウェポン</param>
        /// <param name="oldWeapon">前回の装備ウェポン</param>
        private void onEquipWeaponChanged(Weapon newWeapon, Weapon oldWeapon)
        {
            // 影描画をリセットしておく
            setDrawShadowCast(true, this.WeaponMesh);

            // IgnoreDepth描画をリセットしておく
            setIgnoreDepth(false, this.WeaponMesh);

            // The two resets above run while WeaponMesh still refers to the previous weapon. This
            // restores its shadow and depth settings so that an unequipped weapon does not keep
            // the VR or depth-ignore settings. The new mesh then receives the current VR and
            // IgnoreDepth values. A new weapon object with no Mesh component, or no weapon at all,
            // leaves WeaponMesh null.
            this.WeaponMesh = (newWeapon != null) ? newWeapon.GameObject.getComponent<via.render.Mesh>() : null;

            // 影描画設定
            // VR中は影を表示しない
            setDrawShadowCast(!this.IsVRMode, this.WeaponMesh);

            // IgnoreDepth描画を再設定
            setIgnoreDepth(this.IgnoreDepth, this.WeaponMesh);
        }

        /// <summary>
        /// コンポーネント収集
        /// </summary>
        private void gatherComponents()
        {
            // checkIgnoreDepth reads this status on every frame through lateUpdate.
            this.PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(this.GameObject);
            this.EquipManager = this.GameObject.getComponent<EquipManager>();
            this.ObjectLabel = this.GameObject.getComponent<ObjectLabel>();

            // 上半身メッシュ
            UpperBodyMesh = this.GameObject.getComponent<via.render.Mesh>();

            // Apart from the upper body, which is the Mesh on this same GameObject, each mesh is
            // located through a PlayerMeshTag on a child object and looked up by its ID.
            var tagList = new List<PlayerMeshTag>();
            Util.getComponentsInChildren<PlayerMeshTag>(this.GameObject, tagList);

            // 下半身メッシュ
            LowerBodyMesh = findMesh(tagList, PlayerMeshTag.MeshID.LowerBody);

            // 左腕メッシュ（袖込み）
            LArmMesh = findMesh(tagList, PlayerMeshTag.MeshID.LArm);

            // 右腕メッシュ（袖込み）
            RArmMesh = findMesh(tagList, PlayerMeshTag.MeshID.RArm);


            // 上半身影メッシュ
            UpperBodyShadowMesh = findMesh(tagList, PlayerMeshTag.MeshID.UpperBodyShadow);

            // 下半身影メッシュ
            LowerBodyShadowMesh = findMesh(tagList, PlayerMeshTag.MeshID.LowerBodyShadow);

            // 左腕影メッシュ（袖込み）
            LArmShadowMesh = findMesh(tagList, PlayerMeshTag.MeshID.LArmShadow);

            // 右腕影メッシュ（袖込み）
            RArmShadowMesh = findMesh(tagList, PlayerMeshTag.MeshID.RArmShadow);

            // 頭影メッシュ
            HeadShadowMesh = findMesh(tagList, PlayerMeshTag.MeshID.HeadShadow);


            // コデックスメッシュ
            CodexMesh = findMesh(tagList, PlayerMeshTag.MeshID.Codex);
        }

        /// <summary>
        /// コンポーネント解放
        /// </summary>
        private void releaseComponents()
        {
            // Releasing only drops references. The part and depth settings already written to the
            // meshes stay as they are.
            this.PlayerStatus = null;
            this.EquipManager = null;
            this.ObjectLabel = null;

            // 上半身メッシュ
            UpperBodyMesh = null;

            // 下半身メッシュ
            LowerBodyMesh = null;

            // 左腕メッシュ（袖込み）
            LArmMesh = null;

            // 右腕メッシュ（袖込み）
            RArmMesh = null;


            // 上半身影メッシュ
            UpperBodyShadowMesh = null;

            // 下半身影メッシュ
            LowerBodyShadowMesh = null;

            // 左腕影メッシュ（袖込み）
            LArmShadowMesh = null;

            // 右腕影メッシュ（袖込み）
            RArmShadowMesh = null;

            // 頭影メッシュ
            HeadShadowMesh = null;


            // コデックスメッシュ
            CodexMesh = null;


            // 武器メッシュ
            WeaponMesh = null;
        }

        /// <summary>
        /// メッシュ検索
        /// </summary>
        /// <param name="tagList">メッシュタグリスト</param>
        /// <param name="id">メッシュID</param>
        /// <returns>メッシュ</returns>
        private via.render.Mesh findMesh(List<PlayerMeshTag> tagList, PlayerMeshTag.MeshID id)
        {
            // List.Find returns the first tag whose ID matches, so a duplicate ID on a later child
            // is ignored. When no tag matches, Find returns null and so does this method.
            var tag = tagList.Find((p) => { return p.id == id; });
            // A tagged object without a Mesh component gives whatever getComponent returns for a
            // missing component, which is used as the mesh reference.
            return (tag != null) ? tag.GameObject.getComponent<via.render.Mesh>() : null;
        }

        /// <summary>
        /// メッシュの影描画の切り替え
        /// </summary>
        /// <param name="isDraw">影を描画するか</param>
        /// <param name="meshList">切り替えるメッシュのリスト</param>
        private void setDrawShadowCast(bool isDraw, params via.render.Mesh[] meshList)
        {
            // The params array lets callers pass fields that may be null, and null entries are
            // skipped without any effect.
            foreach(var mesh in meshList)
            {
                if (mesh != null)
                {
                    mesh.DrawShadowCast = isDraw;
                }
            }
        }


        /// <summary>
        /// IgnoreDepth描画にするかをチェックする
        /// </summary>
        /// <returns>IgnoreDepth描画にするか</returns>
        private bool checkIgnoreDepth()
        {
            // モーション干渉時は描画を元に戻す
            if (this.PlayerStatus.isSetMotionExternalTask)
            {
                // Checks run in order and the first match wins: an external motion task, then the
                // leg-cure upper action, then the chainsaw in the right hand. Only when none of
                // these applies is the result true.
                return false;
            }

            // 上体アクションによって変える
            var upperActionID = this.PlayerStatus.upperActionID;
            switch(upperActionID)
            {
                // 治療中は元に戻す
                case PlayerDefine.UpperActionID.CommonUseRemedyCureLeg:
                    // Returning false during the leg-cure action means the meshes draw with normal
                    // depth testing for as long as that action is the current upper action.
                    return false;
            }

            // 装備ID で分岐させる
            if (this.EquipManager != null)
            {
                // When EquipManager is null, this weapon check is skipped and the method falls
                // through to true.
                var weaponID = this.EquipManager.equipWeaponIdRight;
                switch(weaponID)
                {
                    // チェーンソー
                    case WeaponID.ChainSaw:
                        return false;
                }
            }

            // With no blocking condition present, depth is ignored, for example while holding any
            // weapon other than the chainsaw.
            return true;
        }

        /// <summary>
        /// メッシュのIgnoreDepth描画の切り替え
        /// </summary>
        /// <param name="ignoreDepth">IgnoreDepth描画にするか</param>
        /// <param name="meshList">切り替えるメッシュのリスト</param>
        private void setIgnoreDepth(bool ignoreDepth, params via.render.Mesh[] meshList)
        {
            // Same null-skipping rule as setDrawShadowCast, so a missing weapon or codex mesh is
            // left alone.
            foreach (var mesh in meshList)
            {
                if (mesh != null)
                {
                    mesh.IgnoreDepth = ignoreDepth;
                }
            }
        }


        /// <summary>
        /// パーツの更新
        /// </summary>
        private void updateParts()
        {
            // プレイヤーごとに処理を分ける
            switch (this.PlayerID)
            {
                // Each branch writes parts using index constants from the matching PartsNo class.
                // Part numbers only have meaning within one character's meshes.
                case PlayerID.Pl0000:
                    updatePl0000Parts();
                    break;

                case PlayerID.Pl1000:
                    updatePl1000Parts();
                    break;

                case PlayerID.Pl2000:
                    updatePl2000Parts();
                    break;

                case PlayerID.Pl3000:
                    updatePl3000Parts();
                    break;

                default:
                    // Unknown IDs use the Pl0000 layout. After the switch, the codex and weapon
                    // stop casting shadows in VR and cast them otherwise.
                    updatePl0000Parts();
                    break;
            }


            // 影描画設定
            // VR中は影を表示しない
            setDrawShadowCast(!this.IsVRMode, CodexMesh, WeaponMesh);
        }

        /// <summary>
        /// プレイヤー0000のパーツ更新
        /// </summary>
        private void updatePl0000Parts()
        {
            if (this.UpperBodyMesh != null)
            {
                // Part indices are per mesh, so UpperBody 0 here and LHand 0 on LArmMesh name
                // different parts. In VR the torso and button are hidden and both sleeves are
                // shown. The after-cure torso is always off.
                this.UpperBodyMesh.PartsEnable[PartsNo.Pl0000.UpperBody]          = !IsVRMode;
                this.UpperBodyMesh.PartsEnable[PartsNo.Pl0000.UpperBodyAfterCure] = false;
                this.UpperBodyMesh.PartsEnable[PartsNo.Pl0000.Button]             = !IsVRMode;

                this.UpperBodyMesh.PartsEnable[PartsNo.Pl0000.LSleeve]            = IsVRMode;
                this.UpperBodyMesh.PartsEnable[PartsNo.Pl0000.RSleeve]            = IsVRMode;
            }

            if (this.LowerBodyMesh != null)
            {
                // The leg state selects parts as follows. Normal shows only LowerBody. LegCut
                // shows LowerBodyAfterCut and RLegAfterCut. LegCure shows LowerBodyAfterCut and
                // RLegAfterCure. In VR all four parts are off whatever the state.
                this.LowerBodyMesh.PartsEnable[PartsNo.Pl0000.LowerBody]          = (!IsVRMode && LegState == LegPartsState.Normal);
                this.LowerBodyMesh.PartsEnable[PartsNo.Pl0000.LowerBodyAfterCut]  = (!IsVRMode && (LegState == LegPartsState.LegCut || LegState == LegPartsState.LegCure));
                this.LowerBodyMesh.PartsEnable[PartsNo.Pl0000.RLegAfterCure]      = (!IsVRMode && LegState == LegPartsState.LegCure);
                this.LowerBodyMesh.PartsEnable[PartsNo.Pl0000.RLegAfterCut]       = (!IsVRMode && LegState == LegPartsState.LegCut);
            }

            if (this.LArmMesh != null)
            {
                // The visible left hand ignores VR mode, so its intact or cut version stays shown
                // in VR as well. Exactly one of the two parts is on for each state.
                this.LArmMesh.PartsEnable[PartsNo.Pl0000.LHand]                   = LHandState == LHandPartsState.Normal;
                this.LArmMesh.PartsEnable[PartsNo.Pl0000.LHandCut]                = LHandState == LHandPartsState.LHandCut;
            }

            if (this.RArmMesh != null)
            {
                // The right hand is hidden while the glasses scope is active. Its cut version is
                // never enabled.
                this.RArmMesh.PartsEnable[PartsNo.Pl0000.RHand]                   = !IsGlassesScopeMode;
                this.RArmMesh.PartsEnable[PartsNo.Pl0000.RHandCut]                = false;
            }


            if (this.UpperBodyShadowMesh != null)
            {
                // The shadow torso mirrors the visible one, but the sleeves never cast shadows,
                // not even in VR where the visible sleeves are shown.
                this.UpperBodyShadowMesh.PartsEnable[PartsNo.Pl0000.UpperBody]           = !IsVRMode;
                this.UpperBodyShadowMesh.PartsEnable[PartsNo.Pl0000.UpperBodyAfterCure]  = false;
                this.UpperBodyShadowMesh.PartsEnable[PartsNo.Pl0000.Button]              = !IsVRMode;

                this.UpperBodyShadowMesh.PartsEnable[PartsNo.Pl0000.LSleeve]             = false;
                this.UpperBodyShadowMesh.PartsEnable[PartsNo.Pl0000.RSleeve]             = false;
            }

            if (this.LowerBodyShadowMesh != null)
            {
                // The lower-body shadow follows the same leg-state mapping as the visible lower
                // body.
                this.LowerBodyShadowMesh.PartsEnable[PartsNo.Pl0000.LowerBody]           = (!IsVRMode && LegState == LegPartsState.Normal);
                this.LowerBodyShadowMesh.PartsEnable[PartsNo.Pl0000.LowerBodyAfterCut]   = (!IsVRMode && (LegState == LegPartsState.LegCut || LegState == LegPartsState.LegCure));
                this.LowerBodyShadowMesh.PartsEnable[PartsNo.Pl0000.RLegAfterCure]       = (!IsVRMode && LegState == LegPartsState.LegCure);
                this.LowerBodyShadowMesh.PartsEnable[PartsNo.Pl0000.RLegAfterCut]        = (!IsVRMode && LegState == LegPartsState.LegCut);
            }

            if (this.LArmShadowMesh != null)
            {
                // Unlike the visible left hand, the shadow left hand is also turned off in VR.
                this.LArmShadowMesh.PartsEnable[PartsNo.Pl0000.LHand]                    = (!IsVRMode && LHandState == LHandPartsState.Normal);
                this.LArmShadowMesh.PartsEnable[PartsNo.Pl0000.LHandCut]                 = (!IsVRMode && LHandState == LHandPartsState.LHandCut);
            }

            if (this.RArmShadowMesh != null)
            {
                // The right-hand shadow depends only on VR and ignores the scope mode, so it stays
                // on while the visible hand is hidden for the scope.
                this.RArmShadowMesh.PartsEnable[PartsNo.Pl0000.RHand]                    = !IsVRMode;
                this.RArmShadowMesh.PartsEnable[PartsNo.Pl0000.RHandCut]                 = false;
            }


            if (this.HeadShadowMesh != null)
            {
                // Only a shadow head is managed. In VR the head shadow is off along with all other
                // body shadows.
                this.HeadShadowMesh.PartsEnable[PartsNo.Pl0000.Head]               = !IsVRMode;
            }
        }

        /// <summary>
        /// プレイヤー1000のパーツ更新
        /// </summary>
        private void updatePl1000Parts()
        {
            if (this.UpperBodyMesh != null)
            {
                // The codex part of the visible upper body stays enabled in every mode. The sleeve
                // replaces the torso only in VR.
                this.UpperBodyMesh.PartsEnable[PartsNo.Pl1000.UpperBody]          = !IsVRMode;
                this.UpperBodyMesh.PartsEnable[PartsNo.Pl1000.Codex]              = true;
                this.UpperBodyMesh.PartsEnable[PartsNo.Pl1000.Sleeve]             = IsVRMode;
            }

            if (this.LowerBodyMesh != null)
            {
                this.LowerBodyMesh.PartsEnable[PartsNo.Pl1000.LowerBody]          = !IsVRMode;
            }


            if (this.UpperBodyShadowMesh != null)
            {
                this.UpperBodyShadowMesh.PartsEnable[PartsNo.Pl1000.UpperBody]   = !IsVRMode;
                // The codex shadow is turned off in VR, in line with the separate CodexMesh shadow
                // setting in updateParts.
                this.UpperBodyShadowMesh.PartsEnable[PartsNo.Pl1000.Codex]       = !IsVRMode;
                this.UpperBodyShadowMesh.PartsEnable[PartsNo.Pl1000.Sleeve]      = false;
            }

            if (this.LowerBodyShadowMesh != null)
            {
                // This layout has no arm meshes. Only the upper body, lower body and head shadow
                // are set.
                this.LowerBodyShadowMesh.PartsEnable[PartsNo.Pl1000.LowerBody]   = !IsVRMode;
            }


            if (this.HeadShadowMesh != null)
            {
                this.HeadShadowMesh.PartsEnable[PartsNo.Pl1000.Head]               = !IsVRMode;
            }
        }

        /// <summary>
        /// プレイヤー2000のパーツ更新
        /// </summary>
        private void updatePl2000Parts()
        {
            if (this.UpperBodyMesh != null)
            {
                // Only index 0 is set on each body mesh of this character.
                this.UpperBodyMesh.PartsEnable[PartsNo.Pl2000.UpperBody]          = !IsVRMode;
            }

            if (this.LowerBodyMesh != null)
            {
                this.LowerBodyMesh.PartsEnable[PartsNo.Pl2000.LowerBody]          = !IsVRMode;
            }

            if (this.LArmMesh != null)
            {
                // The full arm and the gloved hand are exclusive. Outside VR the arm is shown, and
                // in VR only the white-gloved hand is shown.
                this.LArmMesh.PartsEnable[PartsNo.Pl2000.LArm]                    = !IsVRMode;
                this.LArmMesh.PartsEnable[PartsNo.Pl2000.LHand]                   = IsVRMode;
            }

            // 右腕は露出を持っている
            if (this.RArmMesh != null)
            {
                // The right arm follows the same arm-or-glove swap as the left arm.
                this.RArmMesh.PartsEnable[PartsNo.Pl2000.RArm]                    = !IsVRMode;
                this.RArmMesh.PartsEnable[PartsNo.Pl2000.RHand]                   = IsVRMode;
            }

            

            if (this.UpperBodyShadowMesh != null)
            {
                this.UpperBodyShadowMesh.PartsEnable[PartsNo.Pl2000.UpperBody]          = !IsVRMode;
            }

            if (this.LowerBodyShadowMesh != null)
            {
                this.LowerBodyShadowMesh.PartsEnable[PartsNo.Pl2000.LowerBody]          = !IsVRMode;
            }

            if (this.LArmShadowMesh != null)
            {
                this.LArmShadowMesh.PartsEnable[PartsNo.Pl2000.LArm]                    = !IsVRMode;
                // Glove shadows are never cast. In VR no arm shadow is cast either, so in VR this
                // character has no arm shadows at all.
                this.LArmShadowMesh.PartsEnable[PartsNo.Pl2000.LHand]                   = false;
            }

            // 右腕は露出を持っている
            if (this.RArmShadowMesh != null)
            {
                this.RArmShadowMesh.PartsEnable[PartsNo.Pl2000.RArm]                    = !IsVRMode;
                this.RArmShadowMesh.PartsEnable[PartsNo.Pl2000.RHand]                   = false;
            }


            if (this.HeadShadowMesh != null)
            {
                // For this character the head shadow is part index 1, not 0 as for the other
                // characters.
                this.HeadShadowMesh.PartsEnable[PartsNo.Pl2000.Head]               = !IsVRMode;
            }
        }

        /// <summary>
        /// プレイヤー3000のパーツ更新
        /// </summary>
        private void updatePl3000Parts()
        {
            if (this.UpperBodyMesh != null)
            {
                // The sleeve replaces the torso in VR, as in the Pl0000 and Pl1000 layouts.
                this.UpperBodyMesh.PartsEnable[PartsNo.Pl3000.UpperBody]          = !IsVRMode;
                this.UpperBodyMesh.PartsEnable[PartsNo.Pl3000.Sleeve]             = IsVRMode;
            }

            if (this.LowerBodyMesh != null)
            {
                this.LowerBodyMesh.PartsEnable[PartsNo.Pl3000.LowerBody]          = !IsVRMode;
            }


            if (this.LArmMesh != null)
            {
                // The left hand is shown in every mode, with no VR or damage condition.
                this.LArmMesh.PartsEnable[PartsNo.Pl3000.LHand]                   = true;
            }

            if (this.RArmMesh != null)
            {
                // As for Pl0000, the right hand is hidden only while the glasses scope is active.
                this.RArmMesh.PartsEnable[PartsNo.Pl3000.RHand]                   = !IsGlassesScopeMode;
            }


            if (this.UpperBodyShadowMesh != null)
            {
                this.UpperBodyShadowMesh.PartsEnable[PartsNo.Pl3000.UpperBody]          = !IsVRMode;
                // The sleeve never casts a shadow. The other shadows of this character depend on
                // VR alone.
                this.UpperBodyShadowMesh.PartsEnable[PartsNo.Pl3000.Sleeve]             = false;
            }

            if (this.LowerBodyShadowMesh != null)
            {
                this.LowerBodyShadowMesh.PartsEnable[PartsNo.Pl3000.LowerBody]          = !IsVRMode;
            }

            if (this.LArmShadowMesh != null)
            {
                this.LArmShadowMesh.PartsEnable[PartsNo.Pl3000.LHand]                   = !IsVRMode;
            }

            if (this.RArmShadowMesh != null)
            {
                this.RArmShadowMesh.PartsEnable[PartsNo.Pl3000.RHand]                   = !IsVRMode;
            }


            if (this.HeadShadowMesh != null)
            {
                this.HeadShadowMesh.PartsEnable[PartsNo.Pl3000.Head]               = !IsVRMode;
            }
        }


        /// <summary>
        /// 開発用：VRモードを有効にする
        /// </summary>
        [via.attribute.Action()]
        [via.attribute.DisplayName("開発用：VRモードを有効にする")]
        private void developEnableVRMode()
        {
            // These editor actions go through setVRMode, so pressing the same button twice
            // triggers updateParts only once.
            setVRMode(true);
        }

        /// <summary>
        /// 開発用：VRモードを無効にする
        /// </summary>
        [via.attribute.Action()]
        [via.attribute.DisplayName("開発用：VRモードを無効にする")]
        private void developDisableVRMode()
        {
            setVRMode(false);
        }
    }
}
