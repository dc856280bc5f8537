/*
 * A singleton component looks up the physics system's named layers, mask bits, material ids and
 * material attributes when it wakes, and stores them in static fields. It builds reusable cast
 * filters from those values and runs ray, sphere, penetration and push-out queries through the
 * engine's physics calls. Synchronous ray casts reuse one CastRayQuery per thread id. Asynchronous
 * ray requests live in per-thread lists and are addressed by a packed integer id.
 * processAsyncCastRay is attached to the physics after-update event in doAwake and detached on
 * destroy; it frees finished slots, sorts due requests by priority and casts a capped number of
 * them, and callers poll isAsyncCastRay for the outcome.
 */
using System.Collections.Generic;

namespace app.Collision
{
    /// <summary>
    /// 当たり判定システム
    /// </summary>
    [via.attribute.MenuCategoryAttribute("Behavior/System/Collision/")]
    public class CollisionSystem : SingletonBehavior<CollisionSystem>
    {
        /// <summary>
        /// スレッドごとのCast用クエリ
        /// </summary>
        private via.physics.CastRayQuery[] CastRayQuery = new via.physics.CastRayQuery[via.Thread.MaxThreadId];

        /// <summary>
        /// スレッドごとの非同期Cast管理リスト
        /// </summary>
        private List<AsyncCastRayRequest>[] AsyncCastRayRequestList = new List<AsyncCastRayRequest>[via.Thread.MaxThreadId];

        /// <summary>
        /// スレッドごとのユニークID管理
        /// </summary>
        private int[] UniqueId = new int[via.Thread.MaxThreadId];

        /// <summary>
        /// 物理演算の毎フレーム最大Cast数
        /// </summary>
        public int AsyncCastRayMax = 48;

        /// <summary>
        /// 物理演算用のスレッド毎の最大リスト数
        /// </summary>
        private int AsyncRequestListCountMax = 4096;

        /// <summary>
        /// デバッグ用フラグ（レイキャスト）
        /// </summary>
        public bool IsDebugSkipCastRay;

        /// <summary>
        /// デバッグ用フラグ（球キャスト）
        /// </summary>
        public bool IsDebugSkipCastSphere;

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void doAwake()
        {
            //Layerの設定
            Layer.Default         = via.physics.System.getLayerIndex("Default");
            // Layer values are engine layer indices stored as plain numbers, not bit flags. Later
            // steps read them: the mask lookups that take Layer.Attack and Layer.Marker, and every
            // createFilterInfo call. That is why this block runs first.
            Layer.Terrain         = via.physics.System.getLayerIndex("Terrain");
            Layer.Character       = via.physics.System.getLayerIndex("Character");
            // TerrainCheck looks up the same named layer as Character, and EffectCheck below looks
            // up the same one as Bullet, so each pair holds the same index. The terrain-check and
            // effect-check filters built later use TerrainCheck and EffectCheck.
            Layer.TerrainCheck    = via.physics.System.getLayerIndex("Character");
            Layer.Effect          = via.physics.System.getLayerIndex("Effect");
            Layer.Bullet          = via.physics.System.getLayerIndex("Bullet");
            Layer.EffectCheck     = via.physics.System.getLayerIndex("Bullet");
            Layer.Attack          = via.physics.System.getLayerIndex("Attack");
            Layer.Damage          = via.physics.System.getLayerIndex("Damage");
            Layer.Press          = via.physics.System.getLayerIndex("Press");
            Layer.Sensor          = via.physics.System.getLayerIndex("Sensor");
            Layer.Marker          = via.physics.System.getLayerIndex("Marker");
            Layer.AIMap           = via.physics.System.getLayerIndex("AIMap");
            Layer.AIMapCast       = via.physics.System.getLayerIndex("AIMapCast");

            //MaskBitsの設定
            MaskBits.Player                    = 1u << (int)via.physics.System.getMaskIndex("Player");
            // Each global mask becomes a single bit by shifting 1 by the engine's mask index. For
            // example, an index of 3 gives 1u << 3 = 8. C# uses only the low five bits of the
            // shift count for a uint, so indices are expected to fall in 0 to 31.
            MaskBits.Enemy                     = 1u << (int)via.physics.System.getMaskIndex("Enemy");
            MaskBits.NonPlayerCharacter        = 1u << (int)via.physics.System.getMaskIndex("NonPlayerCharacter");
            MaskBits.Props                     = 1u << (int)via.physics.System.getMaskIndex("Props");
            MaskBits.Weapon                    = 1u << (int)via.physics.System.getMaskIndex("Weapon");
            MaskBits.Extra0                    = 1u << (int)via.physics.System.getMaskIndex("Extra0");
            MaskBits.Extra1                    = 1u << (int)via.physics.System.getMaskIndex("Extra1");
            MaskBits.Extra2                    = 1u << (int)via.physics.System.getMaskIndex("Extra2");
            MaskBits.Extra3                    = 1u << (int)via.physics.System.getMaskIndex("Extra3");
            // These lookups use indices within Layer.Attack, so a name such as Player can map to a
            // different bit here than in the global lookups above. Layer.Attack must already be
            // set when they run.
            MaskBits.AttackPlayer              = 1u << (int)via.physics.System.getMaskIndexInLayer(Layer.Attack, "Player");
            MaskBits.AttackEnemy               = 1u << (int)via.physics.System.getMaskIndexInLayer(Layer.Attack, "Enemy");
            MaskBits.AttackNonPlayerCharacter  = 1u << (int)via.physics.System.getMaskIndexInLayer(Layer.Attack, "NonPlayerCharacter");
            MaskBits.AttackProps               = 1u << (int)via.physics.System.getMaskIndexInLayer(Layer.Attack, "Props");
            MaskBits.AttackWeapon              = 1u << (int)via.physics.System.getMaskIndexInLayer(Layer.Attack, "Weapon");
            MaskBits.AttackExtra0              = 1u << (int)via.physics.System.getMaskIndexInLayer(Layer.Attack, "Extra0");
            MaskBits.AttackExtra1              = 1u << (int)via.physics.System.getMaskIndexInLayer(Layer.Attack, "Extra1");
            MaskBits.AttackExtra2              = 1u << (int)via.physics.System.getMaskIndexInLayer(Layer.Attack, "Extra2");
            MaskBits.AttackExtra3              = 1u << (int)via.physics.System.getMaskIndexInLayer(Layer.Attack, "Extra3");
            // Marker bits come from indices within Layer.Marker, so they depend on Layer.Marker
            // having been resolved above. They are independent of the global and Attack bits that
            // share the same names.
            MaskBits.MarkerPlayer              = 1u << (int)via.physics.System.getMaskIndexInLayer(Layer.Marker, "Player");
            MaskBits.MarkerEnemy               = 1u << (int)via.physics.System.getMaskIndexInLayer(Layer.Marker, "Enemy");
            MaskBits.MarkerNonPlayerCharacter  = 1u << (int)via.physics.System.getMaskIndexInLayer(Layer.Marker, "NonPlayerCharacter");
            MaskBits.MarkerProps               = 1u << (int)via.physics.System.getMaskIndexInLayer(Layer.Marker, "Props");

            //CollisionMaskBits.Terrainの設定
            MaskTerrain.TbDefault              = 1u << (int)via.physics.System.getMaskIndex("TbDefault");
            // Terrain masks are single bits. getTerrainMaskBitsName and the combined terrain-check
            // masks further down read them, so they must be set before those masks are built.
            MaskTerrain.TbEmHit                = 1u << (int)via.physics.System.getMaskIndex("TbEmHit");
            MaskTerrain.TbEmPass               = 1u << (int)via.physics.System.getMaskIndex("TbEmPass");
            MaskTerrain.TbBossHit              = 1u << (int)via.physics.System.getMaskIndex("TbBossHit");
            MaskTerrain.TbFlyPass              = 1u << (int)via.physics.System.getMaskIndex("TbFlyPass");

            //CollisionMaskBits.Effectの設定
            MaskEffect.EbDefault               = 1u << (int)via.physics.System.getMaskIndex("EbDefault");
            // Effect masks are single bits as well. The bullet and vision masks below OR them
            // together, so these assignments have to come first.
            MaskEffect.EbBulletPass            = 1u << (int)via.physics.System.getMaskIndex("EbBulletPass");
            MaskEffect.EbVisionHit             = 1u << (int)via.physics.System.getMaskIndex("EbVisionHit");
            MaskEffect.EbVisionPass            = 1u << (int)via.physics.System.getMaskIndex("EbVisionPass");

            //Materialの設定(MaterialはMaskIndex）
            Material.EmSoilA                    = via.physics.System.getMaterialIdIndex("EmSoilA");
            // Material values are plain indices, not bits. getEffectMaterialName compares them
            // with ==, and the MaterialId of a hit, taken from the material info Id, is what gets
            // passed in for that comparison.
            Material.EmSandA                    = via.physics.System.getMaterialIdIndex("EmSandA");
            Material.EmGravelA                  = via.physics.System.getMaterialIdIndex("EmGravelA");
            Material.EmSloughA                  = via.physics.System.getMaterialIdIndex("EmSloughA");
            Material.EmStoneA                   = via.physics.System.getMaterialIdIndex("EmStoneA");
            Material.EmStoneB                   = via.physics.System.getMaterialIdIndex("EmStoneB");
            Material.EmStoneC                   = via.physics.System.getMaterialIdIndex("EmStoneC");
            Material.EmBrickA                   = via.physics.System.getMaterialIdIndex("EmBrickA");
            Material.EmPlasterA                 = via.physics.System.getMaterialIdIndex("EmPlasterA");
            Material.EmRubbleA                  = via.physics.System.getMaterialIdIndex("EmRubbleA");
            Material.EmWoodA                    = via.physics.System.getMaterialIdIndex("EmWoodA");
            Material.EmWoodB                    = via.physics.System.getMaterialIdIndex("EmWoodB");
            Material.EmWoodCreakC               = via.physics.System.getMaterialIdIndex("EmWoodCreakC");
            Material.EmGrassA                   = via.physics.System.getMaterialIdIndex("EmGrassA");
            Material.EmGrassB                   = via.physics.System.getMaterialIdIndex("EmGrassB");
            Material.EmGrassC                   = via.physics.System.getMaterialIdIndex("EmGrassC");
            Material.EmGrassD                   = via.physics.System.getMaterialIdIndex("EmGrassD");
            Material.EmIronA                    = via.physics.System.getMaterialIdIndex("EmIronA");
            Material.EmIronB                    = via.physics.System.getMaterialIdIndex("EmIronB");
            Material.EmIronNetC                 = via.physics.System.getMaterialIdIndex("EmIronNetC");
            Material.EmPlasticA                 = via.physics.System.getMaterialIdIndex("EmPlasticA");
            Material.EmPlasticWoodB             = via.physics.System.getMaterialIdIndex("EmPlasticWoodB");
            Material.EmPlasticConcreteC         = via.physics.System.getMaterialIdIndex("EmPlasticConcreteC");
            Material.EmVinylA                   = via.physics.System.getMaterialIdIndex("EmVinylA");
            Material.EmVinylWoodB               = via.physics.System.getMaterialIdIndex("EmVinylWoodB");
            Material.EmVinylConcreteC           = via.physics.System.getMaterialIdIndex("EmVinylConcreteC");
            Material.EmGumA                     = via.physics.System.getMaterialIdIndex("EmGumA");
            Material.EmGlassA                   = via.physics.System.getMaterialIdIndex("EmGlassA");
            Material.EmGlassPieceB              = via.physics.System.getMaterialIdIndex("EmGlassPieceB");
            Material.EmClothA                   = via.physics.System.getMaterialIdIndex("EmClothA");
            Material.EmClothWoodB               = via.physics.System.getMaterialIdIndex("EmClothWoodB");
            Material.EmClothConcreteC           = via.physics.System.getMaterialIdIndex("EmClothConcreteC");
            Material.EmPaperA                   = via.physics.System.getMaterialIdIndex("EmPaperA");
            Material.EmPaperWoodB               = via.physics.System.getMaterialIdIndex("EmPaperWoodB");
            Material.EmPaperConcreteC           = via.physics.System.getMaterialIdIndex("EmPaperConcreteC");
            Material.EmMeatA                    = via.physics.System.getMaterialIdIndex("EmMeatA");
            Material.EmFoodA                    = via.physics.System.getMaterialIdIndex("EmFoodA");
            Material.EmFurA                     = via.physics.System.getMaterialIdIndex("EmFurA");
            Material.EmInsectA                  = via.physics.System.getMaterialIdIndex("EmInsectA");
            Material.EmWaterA                   = via.physics.System.getMaterialIdIndex("EmWaterA");
            Material.EmWaterB                   = via.physics.System.getMaterialIdIndex("EmWaterB");
            Material.EmWaterC                   = via.physics.System.getMaterialIdIndex("EmWaterC");
            Material.EmWaterDeepD               = via.physics.System.getMaterialIdIndex("EmWaterDeepD");
            Material.EmMoldA                    = via.physics.System.getMaterialIdIndex("EmMoldA");
            Material.EmNoneA                    = via.physics.System.getMaterialIdIndex("EmNoneA");

            //属性
            Attribute.EaNotAttachFx             = 1u << (int)via.physics.System.getMaterialAttributeIndex("EaNotAttachFx");   //fxを発生させない
            // Each attribute is a single bit built from its attribute index.
            // getTerrainAttributeName and getEffectAttributeName test these bits with &, so
            // several attributes can be set in one word.
            Attribute.TaStairs                  = 1u << (int)via.physics.System.getMaterialAttributeIndex("TaStairs");        //階段状の地形
            Attribute.TaSlide                   = 1u << (int)via.physics.System.getMaterialAttributeIndex("TaSlide");         //滑る地形

            //マスク
            uint terrainCheckEnemyMask = (MaskTerrain.TbEmHit | MaskTerrain.TbBossHit);
            // Each local mask ORs single bits, so one filter can carry several flags at once. For
            // example, if TbEmPass were bit 2 and TbBossHit bit 3, terrainCheckBossMask would be 4
            // | 8 = 12. These lines need MaskTerrain and MaskEffect to be set above.
            uint terrainCheckBossMask = (MaskTerrain.TbEmPass | MaskTerrain.TbBossHit);
            uint terrainCheckFlyMask = (MaskTerrain.TbEmPass);
            uint terrainCheckBossFlyMask = (MaskTerrain.TbEmPass | MaskTerrain.TbBossHit | MaskTerrain.TbFlyPass);
            uint effectCheckBulletMask = (MaskEffect.EbBulletPass | MaskEffect.EbVisionHit);
            uint effectCheckVisionMask = (MaskEffect.EbBulletPass | MaskEffect.EbVisionPass);

            //各Check用のキャストフィルタを生成
            Filter.PressCheckDefault           = createFilterInfo(Layer.Press, uint.MaxValue);
            // Layer and mask arguments are uint values, so each filter captures the numbers
            // current at this moment, and later writes to those statics do not change stored
            // filters. A mask of 0 sets no bits, and uint.MaxValue sets all 32.
            Filter.TerrainCheckDefault         = createFilterInfo(Layer.TerrainCheck, 0);
            Filter.TerrainCheckCharacter       = createFilterInfo(Layer.TerrainCheck, terrainCheckEnemyMask);
            Filter.TerrainCheckEnemy           = createFilterInfo(Layer.TerrainCheck, terrainCheckBossMask);
            Filter.TerrainCheckBoss            = createFilterInfo(Layer.TerrainCheck, terrainCheckFlyMask);
            Filter.TerrainCheckFly             = createFilterInfo(Layer.TerrainCheck, terrainCheckBossFlyMask);
            Filter.EffectCheckDefault          = createFilterInfo(Layer.EffectCheck, 0);
            Filter.EffectCheckBullet           = createFilterInfo(Layer.EffectCheck, effectCheckBulletMask);
            Filter.EffectCheckVision           = createFilterInfo(Layer.EffectCheck, effectCheckVisionMask);
            Filter.AIMapCheckDefault           = createFilterInfo(Layer.AIMapCast, uint.MaxValue);
            Filter.DamageCheckDefault          = createFilterInfo(Layer.Attack, uint.MaxValue);

            // Each thread id gets its own query and request list, so callers on different threads
            // never share one.
            for (int i = 0; i < via.Thread.MaxThreadId; ++i)
            {
                // The per-thread arrays are sized to MaxThreadId when the object is created, but
                // their entries stay null until this loop fills them. A synchronous or
                // asynchronous ray cast on this instance before doAwake would therefore find a
                // null query or list.
                CastRayQuery[i] = new via.physics.CastRayQuery();

                // requestAsyncCastRay only touches the calling thread's list, while
                // processAsyncCastRay walks the lists of all thread ids in order.
                AsyncCastRayRequestList[i] = new List<AsyncCastRayRequest>();
            }

            //非同期
            via.physics.System.AfterUpdatePhaseFinished += processAsyncCastRay;
        }

        /// <summary>
        /// 破棄処理
        /// </summary>
        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            // The handler is removed so the physics system stops calling into a destroyed
            // instance.
            via.physics.System.AfterUpdatePhaseFinished -= processAsyncCastRay;
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        protected override void doUpdate()
        {
        }

        /// <summary>
        /// 地形属性マスク名の取得
        /// </summary>
        public string getEffectMaterialName(uint id)
        {
            // The names are compared in a fixed order. If two materials resolved to the same
            // index, the first match wins. Unknown ids return "None".
            if (id == Material.EmSoilA) return "EmSoilA";
            if (id == Material.EmSandA) return "EmSandA";
            if (id == Material.EmGravelA) return "EmGravelA";
            if (id == Material.EmSloughA) return "EmSloughA";
            if (id == Material.EmStoneA) return "EmStoneA";
            if (id == Material.EmStoneB) return "EmStoneB";
            if (id == Material.EmStoneC) return "EmStoneC";
            if (id == Material.EmBrickA) return "EmBrickA";
            if (id == Material.EmPlasterA) return "EmPlasterA";
            if (id == Material.EmRubbleA) return "EmRubbleA";
            if (id == Material.EmWoodA) return "EmWoodA";
            if (id == Material.EmWoodB) return "EmWoodB";
            if (id == Material.EmWoodCreakC) return "EmWoodCreakC";
            if (id == Material.EmGrassA) return "EmGrassA";
            if (id == Material.EmGrassB) return "EmGrassB";
            if (id == Material.EmGrassC) return "EmGrassC";
            if (id == Material.EmGrassD) return "EmGrassD";
            if (id == Material.EmIronA) return "EmIronA";
            if (id == Material.EmIronB) return "EmIronB";
            if (id == Material.EmIronNetC) return "EmIronNetC";
            if (id == Material.EmPlasticA) return "EmPlasticA";
            if (id == Material.EmPlasticWoodB) return "EmPlasticWoodB";
            if (id == Material.EmPlasticConcreteC) return "EmPlasticConcreteC";
            if (id == Material.EmVinylA) return "EmVinylA";
            if (id == Material.EmVinylWoodB) return "EmVinylWoodB";
            if (id == Material.EmVinylConcreteC) return "EmVinylConcreteC";
            if (id == Material.EmGumA) return "EmGumA";
            if (id == Material.EmGlassA) return "EmGlassA";
            if (id == Material.EmGlassPieceB) return "EmGlassPieceB";
            if (id == Material.EmClothA) return "EmClothA";
            if (id == Material.EmClothWoodB) return "EmClothWoodB";
            if (id == Material.EmClothConcreteC) return "EmClothConcreteC";
            if (id == Material.EmPaperA) return "EmPaperA";
            if (id == Material.EmPaperWoodB) return "EmPaperWoodB";
            if (id == Material.EmPaperConcreteC) return "EmPaperConcreteC";
            if (id == Material.EmMeatA) return "EmMeatA";
            if (id == Material.EmFoodA) return "EmFoodA";
            if (id == Material.EmFurA) return "EmFurA";
            if (id == Material.EmInsectA) return "EmInsectA";
            if (id == Material.EmWaterA) return "EmWaterA";
            if (id == Material.EmWaterB) return "EmWaterB";
            if (id == Material.EmWaterC) return "EmWaterC";
            if (id == Material.EmWaterDeepD) return "EmWaterDeepD";
            if (id == Material.EmMoldA) return "EmMoldA";
            // EmNoneA is a resolved material with its own name. Only ids that match no field fall
            // through to "None". Before doAwake every Material field is 0, so an id of 0 at that
            // time returns "EmSoilA".
            if (id == Material.EmNoneA) return "EmNoneA";

            return "None";
        }

        /// <summary>
        /// 地形マスクビット名の取得
        /// </summary>
        private List<string> getTerrainMaskBitsName(uint maskBits)
        {
            // Adds one name per set terrain flag, in the order of the checks. Bits outside the
            // five flags are ignored, and a mask of 0 yields an empty list. For example, a mask
            // equal to TbEmPass | TbBossHit yields TbEmPass then TbBossHit.
            List<string> list = new List<string>();

            if ((maskBits & MaskTerrain.TbDefault) != 0) list.Add("TbDefault");
            if ((maskBits & MaskTerrain.TbEmHit) != 0) list.Add("TbEmHit");
            if ((maskBits & MaskTerrain.TbEmPass) != 0) list.Add("TbEmPass");
            if ((maskBits & MaskTerrain.TbBossHit) != 0) list.Add("TbBossHit");
            if ((maskBits & MaskTerrain.TbFlyPass) != 0) list.Add("TbFlyPass");

            return list;
        }

        /// <summary>
        /// エフェクトマスクビット名の取得
        /// </summary>
        private List<string> getEffectMaskBitsName(uint maskBits)
        {
            // Same pattern for the four effect flags: each set bit adds its name in check order,
            // and a mask with none of them yields an empty list.
            List<string> list = new List<string>();

            if ((maskBits & MaskEffect.EbDefault) != 0) list.Add("EbDefault");
            if ((maskBits & MaskEffect.EbBulletPass) != 0) list.Add("EbBulletPass");
            if ((maskBits & MaskEffect.EbVisionHit) != 0) list.Add("EbVisionHit");
            if ((maskBits & MaskEffect.EbVisionPass) != 0) list.Add("EbVisionPass");

            return list;
        }

        /// <summary>
        /// 地形属性名の取得
        /// </summary>
        private List<string> getTerrainAttributeName(uint attr)
        {
            // Only the two terrain attributes are tested here. EaNotAttachFx is reported by
            // getEffectAttributeName instead, so describing a full attribute word takes both
            // calls.
            List<string> list = new List<string>();

            if ((attr & Attribute.TaStairs) != 0) list.Add("TaStairs");
            if ((attr & Attribute.TaSlide) != 0) list.Add("TaSlide");

            return list;
        }

        /// <summary>
        /// エフェクト属性名の取得
        /// </summary>
        private List<string> getEffectAttributeName(uint attr)
        {
            // The list holds EaNotAttachFx when that bit is set and is empty otherwise. The
            // terrain attribute bits are not looked at.
            List<string> list = new List<string>();

            if ((attr & Attribute.EaNotAttachFx) != 0) list.Add("EaNotAttachFx");

            return list;
        }

        /// <summary>
        /// スレッドIDがクエリ数を超えているかの判定
        /// </summary>
        private bool isOverQuerySize(int threadId)
        {
            // Thread ids at or above MaxThreadId have no slot in the per-thread arrays, so callers
            // bail out.
            if (threadId >= via.Thread.MaxThreadId)
                return true;

            return false;
        }

        /// <summary>
        /// ヒット結果からShapeUserDataをを取得
        /// </summary>
        public ShapeUserData getShapeUserData(CollisionSystem.HitResult hit)
        {
            // hit must not be null, because its Collidable is read directly. A DebugHitResult
            // filled by debugCastRay never has Collidable written, so it gives null here unless
            // Collidable was set some other way.
            via.physics.Collider collider = hit.Collidable as via.physics.Collider;
            // Returns null when the hit is not a Collider or carries no ShapeUserData.
            if (collider == null) return null;

            ShapeUserData data = collider.UserData as ShapeUserData;
            if (data == null) return null;

            return data;
        }

        /// <summary>
        /// 指定範囲をRayでレイキャストする(非同期)
        /// </summary>
        /// <remarks>
        /// via.physics.System.AfterUpdatePhaseFinishedにて処理
        /// </remarks>
        public void castRayAsync(via.physics.CastRayResult result, via.vec3 start, via.vec3 end, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // Issues the cast and returns at once. The physics system fills result later; the
            // castRayAsync overload that takes a result and a hit reads it, and reports NotYet
            // until result is finished.
            int threadId = via.Thread.CurrentThreadId;
            // Returns without issuing a cast when the thread has no query slot, so the result
            // passed in is never started.
            if (isOverQuerySize(threadId)) return;

            // The query object is reused per thread. Every field is set again before each cast so
            // no settings carry over from the previous call.
            via.physics.CastRayQuery query = CastRayQuery[threadId];
            query.FilterInfo = filter;
            query.setRay(start, end);
            query.Options = 0;
            if (isBackface == false)
            {
                // With the default isBackface of false, hits on back-facing sides are excluded.
                // Passing true leaves Options at 0 for this call.
                query.Options |= (uint)via.physics.CastRayQuery.Option.IgnoreBackfaces;
            }

            via.physics.System.castRayAsync(query, result);
        }

        /// <summary>
        /// 指定範囲のRayレイキャスト判定取得(非同期)
        /// </summary>
        /// <remarks>
        /// via.physics.System.AfterUpdatePhaseFinishedにて処理
        /// </remarks>
        public CollisionSystem.AsyncCastRayState castRayAsync(via.physics.CastRayResult result, ref CollisionSystem.HitResult hit)
        {
            // Callers keep calling until the state changes from NotYet. For NotYet and False, hit
            // is left as it was.
            if (result.Finished == false)
            {
                return AsyncCastRayState.NotYet;
            }
            else
            {
                // Contacts whose collidable has no GameObject are skipped. The first contact that
                // has one decides True, and hit is filled only when non-null. If every contact is
                // skipped, the result is False.
                for (uint i = 0; i < result.NumContactPoints; ++i)
                {
                    via.physics.Collidable collidable = result.getContactCollidable(i);
                    if (collidable.GameObject == null) continue;

                    if (hit != null)
                    {
                        // Material info is read through this contact's own ShapeKey2. The values
                        // therefore describe the first contact that has a GameObject, which need
                        // not be contact 0.
                        via.physics.ContactPoint contactPoint = result.getContactPoint(i);
                        via.physics.MaterialInfo materialInfo = collidable.TransformedShape.getMaterialInfo(contactPoint.ShapeKey2);

                        hit.Position = contactPoint.Position;
                        hit.Normal = contactPoint.Normal;
                        hit.GameObject = collidable.GameObject;
                        hit.MaterialId = materialInfo.Id;
                        hit.MaterialAttribute = materialInfo.Attribute1;
                        hit.Collidable = collidable;
                    }

                    return AsyncCastRayState.True;
                }
            }
            return AsyncCastRayState.False;
        }

        /// <summary>
        /// 指定範囲のレイキャスト判定取得
        /// </summary>
        public bool castRay(via.vec3 start, via.vec3 end, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // A null hit makes the detailed overload set IsHit and skip filling hit details, so
            // only the hit-or-miss answer comes back.
            HitResult hit = null;
            return castRay(start, end, ref hit, filter, isBackface);
        }

        /// <summary>
        /// 指定範囲のレイキャスト判定取得
        /// </summary>
        public bool castRay(via.vec3 start, via.vec3 dir, float distance, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // The end point is start + dir * distance, and dir is used as given, without
            // normalizing. For example, start (0,0,0), dir (0,0,2) and distance 5 end at z 10, not
            // z 5.
            return castRay(start, start + dir * distance, filter, isBackface);
        }

        /// <summary>
        /// 指定範囲のレイキャスト判定取得
        /// </summary>
        public bool castRay(via.vec3 start, via.vec3 end, ref CollisionSystem.HitResult hit, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // Only contact 0, the first one the query reports, fills hit. The caller's object is
            // filled in place, not replaced. On a hit, every field except AsyncRay is overwritten;
            // AsyncRay keeps whatever value it had. On a miss, or a thread id out of range, hit is
            // unchanged and false is returned.
            int threadId = via.Thread.CurrentThreadId;
            if (isOverQuerySize(threadId)) return false;

            via.physics.CastRayQuery query = CastRayQuery[threadId];
            query.FilterInfo = filter;
            query.setRay(start, end);
            query.Options = 0;
            if (isBackface == false)
            {
                query.Options |= (uint)via.physics.CastRayQuery.Option.IgnoreBackfaces;
            }
            // With no HitResult to fill, IsHit lets the query report only whether anything was
            // hit.
            if (hit == null)
            {
                query.Options |= (uint)via.physics.CastRayQuery.Option.IsHit;
            }

            via.physics.CastRayResult result = via.physics.System.castRay(query);

            if (result.NumContactPoints > 0)
            {
                if (hit != null)
                {
                    via.physics.ContactPoint contactPoint = result.getContactPoint(0);
                    via.physics.Collidable collidable = result.getContactCollidable(0);

                    // ShapeKey2 is the contact's key on the struck collidable, so the material
                    // comes from the exact sub-shape that was hit. MaterialAttribute stores only
                    // Attribute1 of that material.
                    via.physics.MaterialInfo materialInfo = collidable.TransformedShape.getMaterialInfo(contactPoint.ShapeKey2);

                    hit.Position = contactPoint.Position;
                    hit.Normal = contactPoint.Normal;
                    hit.GameObject = collidable.GameObject;
                    hit.MaterialId = materialInfo.Id;
                    hit.MaterialAttribute = materialInfo.Attribute1;
                    hit.Collidable = collidable;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定範囲のレイキャスト判定取得
        /// </summary>
        public bool castRay(via.vec3 start, via.vec3 dir, float distance, ref CollisionSystem.HitResult hit, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // Forwards with the end point computed as start + dir * distance, with the same
            // unnormalized dir as the non-ref overload.
            return castRay(start, start + dir * distance, ref hit, filter, isBackface);
        }

        /// <summary>
        /// 指定範囲のレイキャスト判定取得
        /// </summary>
        public bool castRay(via.vec3 start, via.vec3 end, List<CollisionSystem.HitResult> hits, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // The list is cleared first, so callers never see entries from a previous call, even
            // when the thread check fails.
            hits.Clear();

            // hits must not be null, because it is cleared before any other check runs.
            int threadId = via.Thread.CurrentThreadId;
            if (isOverQuerySize(threadId)) return false;

            via.physics.CastRayQuery query = CastRayQuery[threadId];
            query.FilterInfo = filter;
            query.setRay(start, end);
            query.Options = 0;
            if (isBackface == false)
            {
                query.Options |= (uint)via.physics.CastRayQuery.Option.IgnoreBackfaces;
            }
            // AllHits collects every contact along the ray. IgnoreDuplicateHits drops repeated
            // contacts so the list holds one entry per hit.
            query.Options |= (uint)via.physics.CastRayQuery.Option.AllHits;
            query.Options |= (uint)via.physics.CastRayQuery.Option.IgnoreDuplicateHits;

            via.physics.CastRayResult result = via.physics.System.castRay(query);

            // One new HitResult is appended per contact, in the order the query reports them.
            // Unlike the asynchronous readers, this loop keeps contacts without a GameObject, so
            // an entry's GameObject can be null. The ignore and fixed-press overloads depend on
            // this order.
            for (uint i = 0; i < result.NumContactPoints; ++i)
            {
                via.physics.ContactPoint contactPoint = result.getContactPoint(i);
                via.physics.Collidable collidable = result.getContactCollidable(i);

                via.physics.MaterialInfo materialInfo = collidable.TransformedShape.getMaterialInfo(contactPoint.ShapeKey2);

                CollisionSystem.HitResult hit = new CollisionSystem.HitResult();
                hit.Position = contactPoint.Position;
                hit.Normal = contactPoint.Normal;
                hit.GameObject = collidable.GameObject;
                hit.MaterialId = materialInfo.Id;
                hit.MaterialAttribute = materialInfo.Attribute1;
                hit.Collidable = collidable;

                hits.Add(hit);
            }

            // The result is true exactly when at least one contact was appended to hits.
            if (result.NumContactPoints > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定範囲のレイキャスト判定取得
        /// </summary>
        public bool castRay(via.vec3 start, via.vec3 dir, float distance, List<CollisionSystem.HitResult> hits, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // Forwards with end = start + dir * distance; hits is cleared by the called overload
            // as usual.
            return castRay(start, start + dir * distance, hits, filter, isBackface);
        }

        /// <summary>
        /// 指定範囲のレイキャスト判定取得
        /// </summary>
        public bool castRay(via.vec3 start, via.vec3 end, via.GameObject ignoreGameObject, ref CollisionSystem.HitResult hit, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // A new list is built on every call, and the cast goes through
            // CollisionSystem.Instance. On success hit is replaced by the list element instead of
            // being filled in place, so an object the caller passed in stays untouched and the
            // caller's variable now points to a new HitResult. A null ignoreGameObject skips
            // contacts that have no GameObject.
            List<CollisionSystem.HitResult> hits = new List<CollisionSystem.HitResult>();

            // Goes through the all-hits query so that hits on the ignored object can be skipped.
            // The first hit not on that object is returned, in the order the query reported them.
            if (CollisionSystem.Instance.castRay(start, end, hits, filter, isBackface))
            {
                foreach (CollisionSystem.HitResult i in hits)
                {
                    // 指定オブジェクトは無視する
                    if (i.GameObject == ignoreGameObject) continue;

                    hit = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定範囲のレイキャスト判定取得
        /// </summary>
        public bool castRay(via.vec3 start, via.vec3 end, List<via.GameObject> ignoreList, ref CollisionSystem.HitResult hit, via.physics.FilterInfo filter, bool isBackface = false)
        {
            List<CollisionSystem.HitResult> hits = new List<CollisionSystem.HitResult>();

            // For each hit, the ignore list is scanned from the start, so the cost grows with hits
            // times ignored objects. ignoreList must not be null once any hit exists. As in the
            // single-object version, hit is replaced, and a null entry in ignoreList skips hits
            // without a GameObject.
            if (CollisionSystem.Instance.castRay(start, end, hits, filter, isBackface))
            {
                foreach (CollisionSystem.HitResult i in hits)
                {
                    bool isIgnore = false;
                    foreach (via.GameObject j in ignoreList)
                    {
                        // 指定オブジェクトは無視する
                        if (i.GameObject == j)
                        {
                            isIgnore = true;
                            break;
                        }
                    }

                    if (isIgnore == true) continue;

                    hit = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定範囲のレイキャスト判定取得
        /// </summary>
        public bool castRay(via.vec3 start, via.vec3 dir, float distance, via.GameObject ignoreGameObject, ref CollisionSystem.HitResult hit, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // Forwards with end = start + dir * distance to the single-ignore overload, which
            // replaces hit on success.
            return castRay(start, start + dir * distance, ignoreGameObject, ref hit, filter, isBackface);
        }

        /// <summary>
        /// 指定範囲をRayでレイキャストし、固定物体にヒットしたか判定取得
        /// </summary>
        public bool castRayFixedPress(via.vec3 start, via.vec3 end, ref CollisionSystem.HitResult hit)
        {
            // Always casts with PressCheckDefault and ignores backfaces. A hit whose GameObject is
            // null counts as fixed in isFixedObject, so such a hit can be returned. On success hit
            // is replaced by the list element.
            List<CollisionSystem.HitResult> hits = new List<CollisionSystem.HitResult>();


            // Casts on the press filter and accepts the first hit whose object counts as fixed.
            if (CollisionSystem.Instance.castRay(start, end, hits, Filter.PressCheckDefault, false))
            {
                foreach (CollisionSystem.HitResult i in hits)
                {
                    if (isFixedObject(i.GameObject))
                    {
                        hit = i;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
		/// オブジェクトが固定物体化を判定し返す
		/// </summary>
        private static bool isFixedObject(via.GameObject gameObject)
        {
            // An object without an ObjectLabel, or with the FixedPressObject attribute, counts as
            // fixed. Only labelled objects in the Player or Enemy groups, without that attribute,
            // count as movable.
            if (gameObject == null) return true;

            ObjectLabel objLabel = gameObject.getComponent<ObjectLabel>();

            //取得できないなら、固定とみなす
            if (objLabel == null)
            {
                return true;
            }

            // The attribute check comes before the group check, so a Player or Enemy object marked
            // FixedPressObject still counts as fixed.
            if (objLabel.hasAttribute(ObjectLabel.Attribute.FixedPressObject))
            {
                return true;
            }

            //パーティン主人公、付き添い、敵群判定
            if (objLabel.hasSameGroupObjectID(Group.Player) ||
                objLabel.hasSameGroupObjectID(Group.Enemy))
            {
                return false;
            }

            // Any labelled object that belongs to neither the Player nor the Enemy group, and
            // lacks the attribute, also counts as fixed.
            return true;
        }

        /// <summary>
        /// 指定範囲のレイキャスト判定取得(デバッグ表示用)
        /// </summary>
        public bool debugCastRay(via.vec3 start, via.vec3 end, ref CollisionSystem.DebugHitResult hit, via.physics.FilterInfo filter)
        {
            // Uses a fresh query with no options, so backfaces count and it is independent of the
            // per-thread slots.
            via.physics.CastRayQuery query = new via.physics.CastRayQuery();
            query.FilterInfo = filter;
            query.setRay(start, end);
            query.Options = 0;

            via.physics.CastRayResult result = via.physics.System.castRay(query);

            if (result.NumContactPoints > 0)
            {
                via.physics.ContactPoint contactPoint = result.getContactPoint(0);
                via.physics.Collidable collidable = result.getContactCollidable(0);

                via.physics.MaterialInfo materialInfo = collidable.TransformedShape.getMaterialInfo(contactPoint.ShapeKey2);

                // hit must not be null when a contact exists, because its fields are written
                // directly. Collidable and AsyncRay are not written here, and only contact 0 is
                // used.
                hit.Position = contactPoint.Position;
                hit.Normal = contactPoint.Normal;
                hit.GameObject = collidable.GameObject;
                hit.MaterialId = materialInfo.Id;
                hit.MaterialAttribute = materialInfo.Attribute1;
                // Layer and MaskBits come from the FilterInfo of the struck collidable, not from
                // the query filter passed in.
                hit.Layer = collidable.FilterInfo.Layer;
                hit.MaskBits = collidable.FilterInfo.MaskBits;
                // Prefers the mask bits stored on the hit sub-shape when Shape.getMaskBits returns
                // a positive value. Otherwise the collidable's filter mask is kept.
                int maskBits = app.Collision.Shape.getMaskBits(collidable.TransformedShape, contactPoint.ShapeKey2);
                if (maskBits > 0)
                {
                    hit.MaskBits = (uint)maskBits;
                }
                hit.Shape = collidable.TransformedShape;
                hit.ShapeKey = contactPoint.ShapeKey2;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定範囲を球でレイキャストする
        /// </summary>
        public bool castSphere(via.Sphere s, via.vec3 start, via.vec3 end, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // A null hit makes the detailed sphere overload add IsHit and report only whether
            // anything was hit.
            HitResult hit = null;
            return castSphere(s, start, end, ref hit, filter, isBackface);
        }

        /// <summary>
        /// 指定範囲を球でレイキャストし、その半径の範囲内に他のオブジェクト有無を取得
        /// </summary>
        public bool castSphere(float radius, via.vec3 start, via.vec3 end, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // The sphere is centred at the origin, so the reported hit position is just the sweep
            // point between start and end, with no extra offset.
            via.Sphere s = new via.Sphere(via.vec3.Zero, radius);
            return castSphere(s, start, end, filter, isBackface);
        }

        /// <summary>
        /// 指定範囲を球でレイキャストし、コリジョン情報を取得
        /// </summary>
        public bool castSphere(via.Sphere s, via.vec3 start, via.vec3 end, ref CollisionSystem.HitResult hit, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // Unlike the ray casts, this path builds its options in a local variable and creates a
            // new ShapeCastResult on every call. It uses no per-thread slot and so has no thread
            // id limit. The flags are CastRayQuery option bits passed as a plain uint.
            uint options = 0;
            if (isBackface == false)
            {
                options |= (uint)via.physics.CastRayQuery.Option.IgnoreBackfaces;
            }
            // Same as the ray version: IsHit is used when the caller does not need hit details.
            if (hit == null)
            {
                options |= (uint)via.physics.CastRayQuery.Option.IsHit;
            }

            via.physics.ShapeCastResult result = new via.physics.ShapeCastResult();
            via.physics.System.castSphere(s, start, end, options, filter, result);

            if (result.NumContactPoints > 0)
            {
                if (hit != null)
                {
                    via.physics.ContactPoint contactPoint = result.getContactPoint(0);
                    via.physics.Collidable collidable = result.getContactCollidable(0);

                    via.physics.MaterialInfo materialInfo = collidable.TransformedShape.getMaterialInfo(contactPoint.ShapeKey2);

                    // The hit position is the sphere center at the moment of impact: the sweep
                    // point at the time-of-impact fraction plus the sphere's own center offset.
                    // For example, with start (0,0,0), end (0,0,10) and time of impact 0.3, the
                    // sweep point is z 3.
                    hit.Position = via.vector.lerp(start, end, contactPoint.TimeOfImpact) + s.Center;
                    // Normal is the normal at the contact surface, while Position is the sphere
                    // centre at impact, so the two describe different points.
                    hit.Normal = contactPoint.Normal;
                    hit.GameObject = collidable.GameObject;
                    hit.MaterialId = materialInfo.Id;
                    hit.MaterialAttribute = materialInfo.Attribute1;
                    hit.Collidable = collidable;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定範囲を球でレイキャストし、その半径の範囲内に他のオブジェクト有無を取得
        /// </summary>
        public bool castSphere(float radius, via.vec3 start, via.vec3 end, ref CollisionSystem.HitResult hit, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // Forwards with an origin-centred sphere, so start and end are the path of its centre.
            via.Sphere s = new via.Sphere(via.vec3.Zero, radius);
            return castSphere(s, start, end, ref hit, filter, isBackface);
        }

        /// <summary>
        /// 指定範囲を球でレイキャストし、コリジョン情報を取得
        /// </summary>
        public bool castSphere(via.Sphere s, via.vec3 start, via.vec3 end, List<CollisionSystem.HitResult> hits, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // This overload appends to hits without clearing it, unlike the ray list overload.
            // Entries from earlier calls stay in the list, and the return value reflects only the
            // contacts from this cast.
            uint options = 0;
            if (isBackface == false)
            {
                options |= (uint)via.physics.CastRayQuery.Option.IgnoreBackfaces;
            }
            options |= (uint)via.physics.CastRayQuery.Option.AllHits;
            options |= (uint)via.physics.CastRayQuery.Option.IgnoreDuplicateHits;

            via.physics.ShapeCastResult result = new via.physics.ShapeCastResult();
            via.physics.System.castSphere(s, start, end, options, filter, result);

            // Contacts without a GameObject are kept here, as in the ray list cast, so an entry's
            // GameObject can be null.
            for (uint i = 0; i < result.NumContactPoints; ++i)
            {
                via.physics.ContactPoint contactPoint = result.getContactPoint(i);
                via.physics.Collidable collidable = result.getContactCollidable(i);

                via.physics.MaterialInfo materialInfo = collidable.TransformedShape.getMaterialInfo(contactPoint.ShapeKey2);

                CollisionSystem.HitResult hit = new CollisionSystem.HitResult();
                // Same center-at-impact position as the single-hit overload, computed once per
                // contact.
                hit.Position = via.vector.lerp(start, end, contactPoint.TimeOfImpact) + s.Center;
                hit.Normal = contactPoint.Normal;
                hit.GameObject = collidable.GameObject;
                hit.MaterialId = materialInfo.Id;
                hit.MaterialAttribute = materialInfo.Attribute1;
                hit.Collidable = collidable;

                hits.Add(hit);
            }

            if (result.NumContactPoints > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 指定範囲を球でレイキャストし、その半径の範囲内に他のオブジェクト有無を取得
        /// </summary>
        public bool castSphere(float radius, via.vec3 start, via.vec3 end, List<CollisionSystem.HitResult> hits, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // Forwards with a sphere centred at the origin. The caller's list still collects hits
            // without being cleared.
            via.Sphere s = new via.Sphere(via.vec3.Zero, radius);
            return castSphere(s, start, end, hits, filter, isBackface);
        }

        /// <summary>
        /// 指定範囲を球でレイキャストし、コリジョン情報を取得
        /// </summary>
        public bool castSphere(via.Sphere s, via.vec3 start, via.vec3 end, via.GameObject ignoreGameObject, ref CollisionSystem.HitResult hit, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // hits is a fresh list here, so the appending behaviour of the list overload has no
            // effect. As with the ray version, hit is replaced on success, and a null
            // ignoreGameObject skips contacts that have no GameObject.
            List<CollisionSystem.HitResult> hits = new List<CollisionSystem.HitResult>();

            if (CollisionSystem.Instance.castSphere(s, start, end, hits, filter, isBackface))
            {
                foreach (CollisionSystem.HitResult i in hits)
                {
                    // 指定オブジェクトは無視する
                    if (i.GameObject == ignoreGameObject) continue;

                    hit = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定範囲を球でレイキャストし、コリジョン情報を取得
        /// </summary>
        public bool castSphere(via.Sphere s, via.vec3 start, via.vec3 end, List<via.GameObject> ignoreList, ref CollisionSystem.HitResult hit, via.physics.FilterInfo filter, bool isBackface = false)
        {
            // Sphere counterpart of the ray ignore-list version: hits are scanned in reported
            // order, ignoreList must not be null once a hit exists, and the first hit not on the
            // list replaces hit.
            List<CollisionSystem.HitResult> hits = new List<CollisionSystem.HitResult>();

            if (CollisionSystem.Instance.castSphere(s, start, end, hits, filter, isBackface))
            {
                foreach (CollisionSystem.HitResult i in hits)
                {
                    bool isIgnore = false;
                    foreach (via.GameObject j in ignoreList)
                    {
                        // 指定オブジェクトは無視する
                        if (i.GameObject == j)
                        {
                            isIgnore = true;
                            break;
                        }
                    }

                    if (isIgnore == true) continue;

                    hit = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定範囲をSphereでレイキャストし、固定物体にヒットしたか判定取得
        /// </summary>
        public bool castSphereFixedPress(via.Sphere s, via.vec3 start, via.vec3 end, ref CollisionSystem.HitResult hit)
        {
            // Sphere counterpart of castRayFixedPress. Hit positions include s.Center as in
            // castSphere, and hits with a null GameObject count as fixed.
            List<CollisionSystem.HitResult> hits = new List<CollisionSystem.HitResult>();

            if (CollisionSystem.Instance.castSphere(s, start, end, hits, Filter.PressCheckDefault, false))
            {
                foreach (CollisionSystem.HitResult i in hits)
                {
                    if (isFixedObject(i.GameObject))
                    {
                        hit = i;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 指定位置に他のオブジェクトがめり込んでいるのかを判定取得
        /// </summary>
        public bool isPenetration(via.Sphere s, via.physics.FilterInfo filter)
        {
            uint options = 0;
            options |= (uint)via.physics.CastRayQuery.Option.IgnoreBackfaces;
            options |= (uint)via.physics.CastRayQuery.Option.IsHit;

            // The sphere is rebuilt at the origin because castSphere takes the travel as
            // start/end. It is swept 0.01 units upward from the given center.
            via.Sphere sphere = new via.Sphere(via.vec3.Zero, s.Radius);
            // For example, a sphere centred at (1,2,3) is swept from (1,2,3) to (1,2.01,3), and
            // any other centre set on s is dropped in favour of this sweep.
            via.vec3 start = s.Center;
            via.vec3 end = start + (via.vec3.AxisY * 0.01f);
            via.physics.ShapeCastResult result = new via.physics.ShapeCastResult();
            via.physics.System.castSphere(sphere, start, end, options, filter, result);

            if (result.NumContactPoints > 0)
            {
                // Only contact 0 is checked. Because IsHit is set, that is the only contact the
                // result is read for.
                via.physics.ContactPoint contactPoint = result.getContactPoint(0);

                // A time of impact of zero or less means the sphere already overlaps geometry at
                // its start position. A contact found later in the short sweep does not count as
                // penetration.
                if (contactPoint.TimeOfImpact <= 0.0f)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定位置に他のオブジェクトがめり込んでいるのかを判定取得
        /// </summary>
        public bool isPenetration(float radius, via.vec3 pos, via.physics.FilterInfo filter)
        {
            // Here pos is the sphere centre. In resolvePenetration, by contrast, the given
            // position is treated as the bottom of the sphere.
            via.Sphere s = new via.Sphere(pos, radius);
            return isPenetration(s, filter);
        }

        /// <summary>
        /// 非同期レイキャスト要求
        /// </summary>
        public int requestAsyncCastRay(via.GameObject owner, via.vec3 start, via.vec3 end, via.physics.FilterInfo filter, CollisionSystem.AsyncCastRayMode mode, float period = 0.0f, int priority = 0, bool isBackface = false)
        {
            // Stores a new request in the calling thread's list and returns its packed id. The
            // cast itself is made later by processAsyncCastRay; the caller reads the outcome with
            // isAsyncCastRay and ends periodic requests with removeAsyncCastRay.
            int threadId = via.Thread.CurrentThreadId;
            // Callers get -1 when the thread id is outside the per-thread arrays.
            if (isOverQuerySize(threadId)) return -1;

            List<AsyncCastRayRequest> list = AsyncCastRayRequestList[threadId];

            AsyncCastRayRequest request = new AsyncCastRayRequest();

            // 空いている場所を検索
            int vacantIndex = -1;
            // The lowest null slot is reused, that is, one freed by processAsyncCastRay or
            // removeAsyncCastRay, so the list grows only when no slot is free. For example, with
            // slots A, null, B, the new request goes to index 1.
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] == null)
                {
                    vacantIndex = i;
                    break;
                }
            }

            if (vacantIndex >= 0)
            {
                list[vacantIndex] = request;
            }
            else
            {
                // The IndexOf call below finds the request by reference, because
                // AsyncCastRayRequest keeps default equality. listIndex therefore equals the
                // reused slot or the new last index.
                list.Add(request);
            }

            // 要求しているリストの中で何番目か
            int listIndex = list.IndexOf(request);

            //unique識別用に増える番号
            int addId = UniqueId[threadId]++;
            //12bit以上になったら0にリセット
            UniqueId[threadId] &= 0xFFF;

            //統合
            int id = (threadId << 24) | (addId << 12) | listIndex;

            // The id packs the thread id from bit 24 up, the sequence number in bits 12 to 23, and
            // the slot in bits 0 to 11. For example, thread 2, sequence 5 and slot 3 give (2 <<
            // 24) | (5 << 12) | 3 = 33574915, which getAsyncCastRayRequestList unpacks back to 2,
            // 5 and 3. The sequence runs 0 to 4095 and then starts again: a counter at 4095 hands
            // out 4095 and becomes 0.
            request.Id        = id;
            request.Owner     = owner;
            request.Ray.p0    = start;
            request.Ray.p1    = end;
            request.Filter    = filter;
            request.Mode      = mode;
            request.Period    = period;
            request.Priority  = priority;
            // Timer starts at 0. A periodic request first becomes due once accumulated elapsed
            // seconds reach Period, while a zero-period request is queued on the next pass. Result
            // is the request's own CastRayResult, created along with it.
            request.Timer     = 0;
            request.IsBackface = isBackface;

            // The packed id is the caller's only handle on the request. -1 comes only from the
            // thread check above.
            return id;
        }

        /// <summary>
        /// 非同期レイキャスト情報更新
        /// </summary>
        public void updateAsyncCastRay(int id, via.vec3 start, via.vec3 end)
        {
            // Unknown or stale ids are ignored. execAsyncCastRay reads these endpoints when it
            // next casts the request, and isAsyncCastRay reports them in AsyncRay.
            AsyncCastRayRequest request = getAsyncCastRayRequestList(id);
            if (request == null) return;

            request.Ray.p0 = start;
            request.Ray.p1 = end;
        }

        /// <summary>
        /// 非同期レイキャスト処理の完了取得
        /// </summary>
        public CollisionSystem.AsyncCastRayState isAsyncCastRay(int id)
        {
            // A null hit means the caller only receives the state and no hit details are written.
            HitResult hit = null;
            return isAsyncCastRay(id, ref hit);
        }

        /// <summary>
        /// 非同期レイキャスト処理の完了取得
        /// </summary>
        public CollisionSystem.AsyncCastRayState isAsyncCastRay(int id, ref CollisionSystem.HitResult hit)
        {
            // Unknown means the id matches no live request: its thread or slot is out of range,
            // the slot was freed, or the slot now holds a newer request with a different sequence
            // number.
            AsyncCastRayRequest request = getAsyncCastRayRequestList(id);
            if (request == null) return AsyncCastRayState.Unknown;

            if (request.Result.Finished == false)
            {
                return AsyncCastRayState.NotYet;
            }
            else
            {
                via.physics.CastRayResult result = request.Result;

                // Same as the result-based castRayAsync, but also records the ray segment as it
                // stands now. That segment may have been moved by updateAsyncCastRay after the
                // cast was issued.
                for (uint i = 0; i < result.NumContactPoints; ++i)
                {
                    via.physics.Collidable collidable = result.getContactCollidable(i);
                    if (collidable.GameObject == null) continue;

                    if (hit != null)
                    {
                        via.physics.ContactPoint contactPoint = result.getContactPoint(i);
                        via.physics.MaterialInfo materialInfo = collidable.TransformedShape.getMaterialInfo(contactPoint.ShapeKey2);

                        hit.Position = contactPoint.Position;
                        hit.Normal = contactPoint.Normal;
                        hit.GameObject = collidable.GameObject;
                        hit.MaterialId = materialInfo.Id;
                        hit.MaterialAttribute = materialInfo.Attribute1;
                        hit.Collidable = collidable;
                        // The recorded segment is the request's current endpoints.
                        hit.AsyncRay = new via.LineSegment(request.Ray.p0, request.Ray.p1);
                    }

                    return AsyncCastRayState.True;
                }

                return AsyncCastRayState.False;
            }
        }

        /// <summary>
        /// 非同期レイキャスト処理の完了取得
        /// </summary>
        public CollisionSystem.AsyncCastRayState isAsyncCastRay(int id, List<CollisionSystem.HitResult> hits)
        {
            // hits must not be null. Unlike the synchronous list casts, contacts without a
            // GameObject are skipped here. The True test counts the whole list, including any
            // entries the caller passed in.
            AsyncCastRayRequest request = getAsyncCastRayRequestList(id);
            if (request == null) return AsyncCastRayState.Unknown;

            if (request.Result.Finished == false)
            {
                return AsyncCastRayState.NotYet;
            }
            else
            {
                via.physics.CastRayResult result = request.Result;

                for (uint i = 0; i < result.NumContactPoints; ++i)
                {
                    via.physics.Collidable collidable = result.getContactCollidable(i);
                    if (collidable.GameObject == null) continue;

                    via.physics.ContactPoint contactPoint = result.getContactPoint(i);
                    via.physics.MaterialInfo materialInfo = collidable.TransformedShape.getMaterialInfo(contactPoint.ShapeKey2);

                    CollisionSystem.HitResult hit = new CollisionSystem.HitResult();
                    hit.Position = contactPoint.Position;
                    hit.Normal = contactPoint.Normal;
                    hit.GameObject = collidable.GameObject;
                    hit.MaterialId = materialInfo.Id;
                    hit.MaterialAttribute = materialInfo.Attribute1;
                    hit.Collidable = collidable;
                    hit.AsyncRay = new via.LineSegment(request.Ray.p0, request.Ray.p1);
                    hits.Add(hit);
                }
                // The state is True only when at least one contact with a GameObject was appended.
                // Hits are appended to the caller's list without clearing it first.
                if (hits.Count > 0) return AsyncCastRayState.True;
                return AsyncCastRayState.False;
            }
        }

        /// <summary>
        /// 非同期処理
        /// </summary>
        private void processAsyncCastRay()
        {
            // Runs once per physics after-update phase. A new list gathers this pass's candidates
            // from every thread's list, in thread order and then slot order, before sorting.
            List<AsyncCastRayRequest> list = new List<AsyncCastRayRequest>();
            int i;
            int j;
            // 全てのリクエストを実行
            for (i = 0; i < via.Thread.MaxThreadId; ++i)
            {
                for (j = 0; j < AsyncCastRayRequestList[i].Count; ++j)
                {
                    AsyncCastRayRequest request = AsyncCastRayRequestList[i][j];

                    if (request != null)
                    {
                        // Resultが完了したので、次の要求を受け入れられるように参照を消す
                        if (request.IsDelete)
                        {
                            // This slot was marked on an earlier pass after its result finished,
                            // so the result stayed readable for at least one frame before the slot
                            // is freed. Once freed, requestAsyncCastRay can reuse it, and any old
                            // id for this slot then fails the sequence check in
                            // getAsyncCastRayRequestList.
                            AsyncCastRayRequestList[i][j] = null;
                        }

                        // A periodic request is queued only once its Timer reaches Period. For
                        // example, with Period 1.0 and 60 frames per second, it is queued about
                        // once every 60 frames. It is never marked for deletion here, so it lives
                        // until removeAsyncCastRay.
                        if (request.Period > 0.0f)
                        {
                            // ElapsedSecond is added on each pass, so Period is measured in
                            // elapsed seconds rather than in frames.
                            request.Timer += via.Application.ElapsedSecond;

                            if (request.Timer >= request.Period)
                            {
                                list.Add(request);
                            }
                        }
                        else
                        {
                            // A request with zero or negative Period is queued every pass. Once
                            // its result has finished, it is flagged so its slot is released on
                            // the next pass.
                            list.Add(request);
                            if (request.Result.Finished)
                            {
                                // Setting IsDelete marks the slot for release on the next pass, so
                                // one more frame passes before the slot can be reused.
                                request.IsDelete = true;
                            }
                        }
                    }
                }
            }

            // 1フレー所でキャストする数を制限するために、発射する物を優先度で降順
            list.Sort((AsyncCastRayRequest a, AsyncCastRayRequest b) =>
            {
                // 優先度の高さ順にソート
                return b.Priority - a.Priority;
            });

            // 毎フレームあたりの最大Cast数
            int castMax = AsyncCastRayMax;

            // 毎フレームあたりの最大Cast数が、リクエストのリスト数を超えていたら、修正
            if (list.Count < castMax)
            {
                // With fewer requests than the cap, all of them are cast. For example, 10 requests
                // against a cap of 48 casts 10.
                castMax = list.Count;
            }

            // 今回キャストする数だけキャスト
            for (i = 0; i < castMax; ++i)
            {
                // Requests past castMax are not cast this frame. Their Timer is not reset, so
                // periodic ones stay due and compete again next frame.
                AsyncCastRayRequest request = list[i];

                // Runs on the physics callback thread, so it uses that thread's CastRayQuery slot,
                // not the requester's.
                execAsyncCastRay(request);

                // 発射した要求のタイマーをリセット
                request.Timer = 0.0f;
            }
        }

        /// <summary>
        /// 非同期レイキャスト取得
        /// </summary>
        private AsyncCastRayRequest getAsyncCastRayRequestList(int id)
        {
            // 要求したスレッド
            int threadId = id >> 24 & 0xFF;

            // 何回目の要求か
            int listId = id >> 12 & 0xFFF;

            // 要求しているリストの中で何番目か
            int index = id & 0xFFF;

            // The failure id -1 unpacks to thread 255 after the 0xFF mask, and to slot 4095. It is
            // therefore rejected here whenever MaxThreadId is 255 or less.
            if (isOverQuerySize(threadId)) return null;

            // リスト数よりインデックス値が大きくならないか
            if (index >= AsyncCastRayRequestList[threadId].Count) return null;

            // A null slot means the request was freed and the slot has not been reused since.
            AsyncCastRayRequest request = AsyncCastRayRequestList[threadId][index];

            // 処理が終わりデータが上書きされていないか
            if (request == null) return null;

            // 要求している何回目の取得
            int requestListId = request.Id >> 12 & 0xFFF;

            // 処理が終わりデータが上書きされていないか処理最終確認
            if (requestListId != listId) return null;

            // Only the sequence bits are compared against the stored id. Thread and slot already
            // match, because the slot was located from those same bits.
            return request;
        }

        /// <summary>
        /// 非同期レイキャスト処理削除
        /// </summary>
        public void removeAsyncCastRay(int id)
        {
            // Frees the slot at once, so a later isAsyncCastRay on this id returns Unknown. This
            // is the path that ends a periodic request, since processAsyncCastRay never marks
            // those for deletion. A stale id fails the sequence check and leaves a newer request
            // in the same slot alone.
            AsyncCastRayRequest request = getAsyncCastRayRequestList(id);
            if (request != null)
            {
                // Safe to index directly because getAsyncCastRayRequestList has already validated
                // thread and slot.
                int threadId = id >> 24 & 0xFF;
                int index = id & 0xFFF;
                AsyncCastRayRequestList[threadId][index] = null;
            }
        }

        /// <summary>
        /// 非同期レイキャスト
        /// </summary>
        private void execAsyncCastRay(AsyncCastRayRequest request)
        {
            // Mode selects the options: IsHit reports only whether anything was hit, and
            // AllHitsDetail collects every contact with duplicates dropped. The CastRayResult
            // belongs to the request, so each new cast writes into the same object that
            // isAsyncCastRay reads.
            int threadId = via.Thread.CurrentThreadId;
            if (isOverQuerySize(threadId)) return;

            via.physics.CastRayQuery query = CastRayQuery[threadId];
            query.FilterInfo = request.Filter;
            query.setRay(request.Ray.p0, request.Ray.p1);
            query.Options = 0;
            if (request.IsBackface == false)
            {
                query.Options |= (uint)via.physics.CastRayQuery.Option.IgnoreBackfaces;
            }
            // NearHitDetail adds no option, so it runs with only the backface setting.
            switch (request.Mode)
            {
                case AsyncCastRayMode.IsHit:
                    query.Options |= (uint)via.physics.CastRayQuery.Option.IsHit;
                    break;
                case AsyncCastRayMode.AllHitsDetail:
                    query.Options |= (uint)via.physics.CastRayQuery.Option.AllHits;
                    query.Options |= (uint)via.physics.CastRayQuery.Option.IgnoreDuplicateHits;
                    break;
            }
            // castRayAsync returns immediately. request.Result finishes later, and isAsyncCastRay
            // reports NotYet until then.
            via.physics.System.castRayAsync(query, request.Result);
        }

        /// <summary>
        /// 球の中から押し出した位置を取得
        /// </summary>
        public via.vec3 resolvePenetration(via.vec3 pos, float radius, via.physics.FilterInfo filter)
        {
            via.vec3 center = pos;
            // The given position is treated as the sphere's bottom. The center is raised by radius
            // for the solve, then lowered again, so the result is also a bottom point. For
            // example, with pos.y 0 and radius 0.5, the solve uses center y 0.5.
            center.y += radius;
            via.Sphere sphere = new via.Sphere(center, radius);
            //抜けられるかを判定
            if (via.physics.System.resolvePenetration(ref sphere, filter))
            {
                // trueなら中心を移動
                center = sphere.Center;
            }

            // When the engine reports no resolution, center is still the raised point, so lowering
            // it returns pos unchanged. For example, pos y 0 with radius 0.5 goes up to 0.5 and
            // back to 0.
            center.y -= radius;
            return center;
        }

        /// <summary>
        /// フィルター作成
        /// </summary>
        public via.physics.FilterInfo createFilterInfo(uint layer, uint maskBits)
        {
            // A fresh FilterInfo is built on each call, so filters stored in Filter are separate
            // objects.
            via.physics.FilterInfo filter = new via.physics.FilterInfo();
            // Each call produces an independent FilterInfo holding a layer index and a mask bit
            // set; nothing is cached between calls.
            filter.Layer = layer;
            filter.MaskBits = maskBits;

            return filter;
        }

        /// <summary>
        /// キャスト結果
        /// </summary>
        public class HitResult
        {
            /// <summary>ヒットした位置</summary>
            public via.vec3 Position = via.vec3.Zero;
            /// <summary>ヒットした面の法線</summary>
            public via.vec3 Normal = via.vec3.Zero;
            /// <summary>ヒットしたGameObject</summary>
            [via.attribute.HideAttribute]
            public via.GameObject GameObject = null;
            /// <summary>マテリアルインフォのID</summary>
            public uint MaterialId = 0;
            /// <summary>マテリアルインフォの付属情報</summary>
            public uint MaterialAttribute = 0;
            /// <summary>当たったオブジェクトのコライダー</summary>
            public via.physics.Collidable Collidable = null;
            /// <summary>非同期射線情報</summary>
            public via.LineSegment AsyncRay;

            /// <summary>
            /// The Plane getter never returns None, because its last branch returns Ceiling.
            /// </summary>
            public enum PlaneType
            {
                None = 0,   // なし
                Ground,     // 地面
                Slope,      // スロープ
                Wall,       // 壁(急斜面)
                Ceiling,    // 天井
            }

            /// <summary>面属性</summary>
            public PlaneType Plane
            {
                get
                {
                    // Classifies the surface by the cosine between its normal and world up. A
                    // value of 0.7 or more (about 45 degrees or flatter) is ground. A value of 0.5
                    // or more (up to 60 degrees) is slope. A value down to -0.5 is wall. Anything
                    // facing further down is ceiling. For example, a normal of (0, 0.6, 0.8) gives
                    // 0.6, which is Slope.
                    float a = via.vector.dot(via.vec3.AxisY, Normal);
                    // The bounds are inclusive: a dot of exactly 0.7 is Ground, exactly 0.5 is
                    // Slope, and exactly -0.5 is Wall. A zero Normal, the initial value, gives 0
                    // and is therefore classed as Wall.
                    if (a >= 0.7f) return PlaneType.Ground;
                    if (a >= 0.5f) return PlaneType.Slope;
                    if (a >= -0.5f) return PlaneType.Wall;
                    return PlaneType.Ceiling;
                }
            }
        }

        /// <summary>
        /// デバッグ用キャスト結果
        /// </summary>
        public class DebugHitResult : HitResult
        {
            /// <summary>
            /// Layer and MaskBits hold the struck collidable's filter values. debugCastRay replaces
            /// MaskBits when Shape.getMaskBits returns a positive value. ShapeKey is the contact's
            /// ShapeKey2, the same key passed to getMaterialInfo and Shape.getMaskBits.
            /// </summary>
            public uint Layer = 0;
            public uint MaskBits = 0;
            public via.physics.Shape Shape = null;
            public uint ShapeKey = 0;
        }

        /// <summary>
        /// 非同期レイキャスト要求
        /// </summary>
        public class AsyncCastRayRequest
        {
            /// <summary>ユニークID</summary>
            public int Id = 0;
            /// <summary>このリクエストを要求したGameObject</summary>
            [via.attribute.HideAttribute]
            public via.GameObject Owner = null;
            /// <summary>削除用フラグ</summary>
            public bool IsDelete = false;
            /// <summary>レイキャストの始点終点</summary>
            public via.LineSegment Ray;
            /// <summary>レイキャストのフィルタ情報</summary>
            public via.physics.FilterInfo Filter = null;
            /// <summary>レイキャストのモード</summary>
            public CollisionSystem.AsyncCastRayMode Mode = AsyncCastRayMode.IsHit;
            /// <summary>優先度（高い順に発射）</summary>
            public int Priority = 0;
            /// <summary>0.0fの場合は、常に発射する。	1秒毎にキャストするなら1.0fを指定する</summary>
            public float Period = 0.0f;
            /// <summary>前回の発射からの経過時間</summary>
            public float Timer = 0.0f;
            /// <summary>
            /// Reused for every cast of this request. Finished reports whether the latest cast is
            /// done.
            /// </summary>
            public via.physics.CastRayResult Result = new via.physics.CastRayResult();
            /// <summary>裏面が当たるように判定するか</summary>
            public bool IsBackface = false;
        }

        /// <summary>
        /// 非同期レイモード
        /// </summary>
        public enum AsyncCastRayMode
        {
            /// <summary>当たり判定を返す。結果が true / false のみ返す</summary>
            IsHit = 0,
            /// <summary>
            /// 重なり合っている要素が１つあるかを特定する	
            /// 特定するまでにベンチマークを取りに行くので処理は重い
            /// </summary>
            NearHitDetail,
            /// <summary>
            /// 重なり合っている全ての要素を返す	
            /// 特定するまでにベンチマークを取りに行くので処理は重い
            /// </summary>
            AllHitsDetail,
        }

        /// <summary>
        /// 非同期レイの状態
        /// </summary>
        public enum AsyncCastRayState
        {
            /// <summary>不明</summary>
            Unknown = 0,
            /// <summary>要求している処理が実行前</summary>
            NotYet,
            /// <summary>ヒットした</summary>
            True,
            /// <summary>ヒットしなかった</summary>
            False,
        }

        /// <summary>
        /// キャストフィルター
        /// </summary>
        public static class Filter
        {
            /// <summary>プレスチェック</summary>
            public static via.physics.FilterInfo PressCheckDefault;
            /// <summary>地形判定ノーマル</summary>
            public static via.physics.FilterInfo TerrainCheckDefault;
            /// <summary>地形判定キャラクター</summary>
            public static via.physics.FilterInfo TerrainCheckCharacter;
            /// <summary>地形判定エネミー</summary>
            public static via.physics.FilterInfo TerrainCheckEnemy;
            /// <summary>地形判定ボス</summary>
            public static via.physics.FilterInfo TerrainCheckBoss;
            /// <summary>地形判定フライ(正）</summary>
            public static via.physics.FilterInfo TerrainCheckFly;
            /// <summary>エフェクト発生判定ノーマル</summary>
            public static via.physics.FilterInfo EffectCheckDefault;
            /// <summary>エフェクト発生判定バレット</summary>
            public static via.physics.FilterInfo EffectCheckBullet;
            /// <summary>エフェクト発生判定ビジョン</summary>
            public static via.physics.FilterInfo EffectCheckVision;
            /// <summary>AIMapCheckデフォルト</summary>
            public static via.physics.FilterInfo AIMapCheckDefault;
            /// <summary>Damageチェック</summary>
            public static via.physics.FilterInfo DamageCheckDefault;
        }

        /// <summary>
        /// レイヤー
        /// </summary>
        /// <remarks>
        /// C# ではレイヤーを int で管理しているが、C++ 側ではビットフィールドになっているため setLayer()→SetBit() の処理を通す 
        /// そのため 17 番目のレイヤーがある場合などに 2^18 で処理され場合によっては落ちる
        /// これを対処するには via.clr.ManagedType にオフセットを持っていないといけない為、CSの更新が必要
        /// </remarks>
        public static class Layer
        {
            /// <summary>default</summary>
            public static uint Default;
            /// <summary>地形判定</summary>
            public static uint Terrain;
            /// <summary>キャラクター</summary>
            public static uint Character;
            /// <summary>地形チェック用</summary>
            public static uint TerrainCheck;
            /// <summary>エフェクト</summary>
            public static uint Effect;
            /// <summary>弾</summary>
            public static uint Bullet;
            /// <summary>エフェクトチェック用</summary>
            public static uint EffectCheck;
            /// <summary>攻撃判定</summary>
            public static uint Attack;
            /// <summary>ダメージ判定</summary>
            public static uint Damage;
            /// <summary>プレスチェック用</summary>
            public static uint Press;
            /// <summary>センサー</summary>
            public static uint Sensor;
            /// <summary>マーカー</summary>
            public static uint Marker;
            /// <summary>AIMap</summary>
            public static uint AIMap;
            /// <summary>AIMapチェック用</summary>
            public static uint AIMapCast;
        }

        /// <summary>
        /// コリジョンマスクビット
        /// </summary>
        public static class MaskBits
        {
            /// <summary>プレイヤー</summary>
            public static uint Player;
            /// <summary>敵</summary>
            public static uint Enemy;
            /// <summary>NPC</summary>
            public static uint NonPlayerCharacter;
            /// <summary>その他</summary>
            public static uint Props;
            /// <summary>ウェポン</summary>
            public static uint Weapon;
            /// <summary>なし</summary>
            public static uint Extra0;
            /// <summary>
            /// Like Extra0, these are single bits from the global mask lookup in doAwake and are
            /// zero until it runs.
            /// </summary>
            public static uint Extra1;
            public static uint Extra2;
            public static uint Extra3;

            /// <summary>プレイヤーの攻撃判定</summary>
            public static uint AttackPlayer;
            /// <summary>敵の攻撃判定</summary>
            public static uint AttackEnemy;
            /// <summary>NPCの攻撃判定</summary>
            public static uint AttackNonPlayerCharacter;
            /// <summary>その他の攻撃判定</summary>
            public static uint AttackProps;
            /// <summary>ウェポンの攻撃判定</summary>
            public static uint AttackWeapon;
            /// <summary>なし</summary>
            public static uint AttackExtra0;
            /// <summary>
            /// These are resolved through mask indices within Layer.Attack in doAwake, like the
            /// other Attack bits above them.
            /// </summary>
            public static uint AttackExtra1;
            public static uint AttackExtra2;
            public static uint AttackExtra3;

            /// <summary>プレイヤーのマーカー当たり判定</summary>
            public static uint MarkerPlayer;
            /// <summary>敵のマーカー当たり判定</summary>
            public static uint MarkerEnemy;
            /// <summary>NPCのマーカー当たり判定</summary>
            public static uint MarkerNonPlayerCharacter;
            /// <summary>その他のマーカー当たり判定</summary>
            public static uint MarkerProps;
        }

        /// <summary>
        /// 地形マスク
        /// </summary>
        public static class MaskTerrain
        {
            /// <summary>
            /// Single-bit values filled in doAwake. Before that they are zero, so any &amp; test
            /// against them is false.
            /// </summary>
            public static uint TbDefault;       //デフォルト
            public static uint TbEmHit;         //エネミーヒットする地形
            public static uint TbEmPass;        //エネミースルーする地形
            public static uint TbBossHit;       //ボスキャラヒットする地形
            public static uint TbFlyPass;       //飛行系エネミースルーする地形
        }

        /// <summary>
        /// エフェクト(貫通)マスク
        /// </summary>
        public static class MaskEffect
        {
            /// <summary>
            /// Single bits filled in doAwake. The bullet and vision masks used by the effect-check
            /// filters are built from them.
            /// </summary>
            public static uint EbDefault;       //デフォルト
            public static uint EbBulletPass;    //弾を貫通させる場所
            public static uint EbVisionHit;     //視界チェックにヒットする場所
            public static uint EbVisionPass;    //視界チェックに貫通する場所
        }

        /// <summary>
        /// 属性
        /// </summary>
        public static class Attribute
        {
            /// <summary>
            /// Single bits built from attribute indices in doAwake. The name lookups test them with
            /// &amp;, so several can be set together.
            /// </summary>
            public static uint EaNotAttachFx;      //fxを発生させない
            public static uint TaStairs;           //階段状の地形
            public static uint TaSlide;            //滑る地形
        }

        /// <summary>
        /// マテリアル識別子
        /// </summary>
        public static class Material
        {
            /// <summary>
            /// Plain material indices, compared by equality in getEffectMaterialName. EmNoneA is
            /// declared first here but checked last there, which changes the result only if two
            /// names resolve to the same index.
            /// </summary>
            public static uint EmNoneA;
            public static uint EmSoilA;
            public static uint EmSandA;
            public static uint EmGravelA;
            public static uint EmSloughA;
            public static uint EmStoneA;
            public static uint EmStoneB;
            public static uint EmStoneC;
            public static uint EmBrickA;
            public static uint EmPlasterA;
            public static uint EmRubbleA;
            public static uint EmWoodA;
            public static uint EmWoodB;
            public static uint EmWoodCreakC;
            public static uint EmGrassA;
            public static uint EmGrassB;
            public static uint EmGrassC;
            public static uint EmGrassD;
            public static uint EmIronA;
            public static uint EmIronB;
            public static uint EmIronNetC;
            public static uint EmPlasticA;
            public static uint EmPlasticWoodB;
            public static uint EmPlasticConcreteC;
            public static uint EmVinylA;
            public static uint EmVinylWoodB;
            public static uint EmVinylConcreteC;
            public static uint EmGumA;
            public static uint EmGlassA;
            public static uint EmGlassPieceB;
            public static uint EmClothA;
            public static uint EmClothWoodB;
            public static uint EmClothConcreteC;
            public static uint EmPaperA;
            public static uint EmPaperWoodB;
            public static uint EmPaperConcreteC;
            public static uint EmMeatA;
            public static uint EmFoodA;
            public static uint EmFurA;
            public static uint EmInsectA;
            public static uint EmWaterA;
            public static uint EmWaterB;
            public static uint EmWaterC;
            public static uint EmWaterDeepD;
            public static uint EmMoldA;
        }
    }
}
