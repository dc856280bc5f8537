/*
 * Plays explosion effects once, when the owner's registered attack request sets first carry the
 * FxExplosion attribute. Each update checks that flag and the HitController's wall states. If a
 * wall is touched this frame or the last, the explosion is oriented to the wall normal and uses
 * the wall's material. Otherwise it plays upright and probes the ground beneath the spawned scars
 * for a material, falling back to an air group. Effects are framed around the owner's position.
 * Elements with a record scar ID also cast rays to paint volume decals on nearby terrain.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.effect;
using via.motion;
using via.physics;
using app.Collision;
using via.render;
using Range = via.Range;

namespace app
{
    /// <summary>
    /// 爆発時の演出を行うクラス
    /// </summary>
    [Browsable(false), UpdateOrder(120)]
    public class EPVExpertExplosion : EPVExpert<EPVExpertExplosionData>
    {
#region Member
        /// <summary>地形のチェック、及び追加のRequestSet取得を行うため</summary>
        private HitController HitController = null;
        /// <summary>Rayの探索範囲</summary>
        private static readonly float CheckTerrainLength = 0.3f;
        /// <summary>地形マテリアルを探索出来なかった時のグループ名</summary>
        private static readonly string AirGroupName = "g_21_air";
        /// <summary>爆発を判定する為のRequestSet峰の設定を行う</summary>
        private RequestSetCollider RequestSetCollider = null;
        /// <summary>地形検索結果</summary>
        private CollisionSystem.HitResult HitResult = new CollisionSystem.HitResult();
        /// <summary>一時的な地形検索結果</summary>
        private CollisionSystem.HitResult TempHitResult = new CollisionSystem.HitResult();

        /// <summary>スカーデカールの射出方向</summary>
        private static readonly vec3[] EmitDecalDirections = new vec3[]
        {
            -vec3.AxisY,
             vec3.AxisX,
            -vec3.AxisX,
             vec3.AxisZ,
            -vec3.AxisZ
        };

        /// <summary>射出方向と判定する爆発姿勢の角度の同異</summary>
        private static readonly float EmitIgnoreAngle = 15f; // 角度
        /// <summary>射出数</summary>
        private static readonly int DecalNumPerDirection = 1;
        /// <summary>射出する距離比率の幅</summary>
        private static readonly Range DecalDistanceRatioRange = new Range(0f, 0.0f);
        /// <summary>射出する角度幅</summary>
        private static readonly Range DecalAngleDistanceRange = new Range(360f/DecalNumPerDirection - (360f / DecalNumPerDirection / 4f),(360f/DecalNumPerDirection/ 2f));
        /// <summary>
        /// Explosion flag from the previous update, so effects fire only on the frame it turns on.
        /// </summary>
        private bool IsOldExplode = false;
        /// <summary>
        /// Wall contact from the previous update, so a wall touched just before the explosion still
        /// counts.
        /// </summary>
        private bool IsOldHit = false;
#endregion

#region Public
        public override void awake()
        {
            base.awake();
            this.HitController = this.GameObject.getComponent<HitController>();
            this.RequestSetCollider = this.GameObject.getComponent<RequestSetCollider>();
            // Without a RequestSetCollider the component is disabled, because update reads it
            // without a null check.
            if (this.RequestSetCollider == null) { this.Enabled = false; }
        }

        public override void update()
        {
            base.update();

            bool isExplode = false;
            // Any registered request set whose user data is an AttackUserData with the FxExplosion
            // attribute marks this frame as exploding; other user data is skipped.
            this.RequestSetCollider.foreachRegisteredRequestSetId((uint id) =>
                {
                    RequestSetColliderUserData colliderUserData = this.RequestSetCollider.getRequestSetUserData(id);
                    AttackUserData attackData = colliderUserData as AttackUserData;
                    if (attackData == null)
                        return;
                    if (attackData.isAttribute(AttackUserData.Attribute.FxExplosion)) isExplode = true;
                }
            );

            bool isHit = false;
            // Walls are only checked while not already exploding, so during an ongoing explosion
            // isHit stays false and IsOldHit is stored as false.
            if(HitController != null && IsOldExplode == false)isHit = this.isHitWall();

            // Example: frames with flags false, true, true play once, on the second frame; the
            // third sees IsOldExplode already true.
            if (isExplode == true && IsOldExplode == false) {
                if (isHit == true || IsOldHit == true)
                {
                    this.playEffect(this.getWallNormal(), this.getWallMaterialId());
                }
                else 
                {
                    this.playEffect();
                }
            }

            IsOldExplode = isExplode;
            IsOldHit = isHit;
        }

        /// <summary>
        /// 爆発で生成されるスカーが地形に沿うように配置される
        /// spec 斬撃のエフェクトに対して1スカー物の判定
        /// </summary>
        public void playEffect()
        {
            List<CreatedEffectContainer> containers = this.playEffectInternal(vec3.AxisY);

            uint? materialId  = null;
            float maxTerrainY = float.MaxValue;
            foreach (CreatedEffectContainer container in containers)
            {
                // Only the first scar point of each container is probed; containers without points
                // are skipped.
                vec3[] scarPoints = container.getPositionForEPV();
                if (scarPoints.Length == 0) { continue; }
                vec3 scarPoint = scarPoints[0];

                // Casts CheckTerrainLength, 0.3 units, straight down from the point.
                if (SingletonBehavior<CollisionSystem>.Instance.castRay(
                    scarPoint, -vec3.AxisY, CheckTerrainLength, ref HitResult, CollisionSystem.Filter.EffectCheckBullet))
                {
                    // Keeps the closest ground hit. For example, points 0.25 and 0.1 above the
                    // ground leave 0.1 and that hit's material.
                    float dis = scarPoint.y - HitResult.Position.y;
                    if (dis >= maxTerrainY) continue;
                    maxTerrainY = dis;
                    materialId = HitResult.MaterialId;                        
                }                
            }
            
            // 地形マテリアルを取得できたかどうか
            if (materialId != null)
            {
                // Every container gets the single nearest material, not one material each.
                foreach (CreatedEffectContainer container in containers)
                {
                    container.setMaterialForEPV(materialId.Value);
                }
            }
            else
            {
                // 地形を探索出来なかったら、空中扱いにする
                foreach (CreatedEffectContainer container in containers)
                {
                    // With no hit within range, all containers are marked with AirGroupName
                    // instead of a material.
                    container.addGroups(new string[] { AirGroupName });
                }
            }
        }

        /// <summary>
        /// 爆発で生成されるスカーが地形に沿うように配置される
        /// spec 斬撃のエフェクトに対して1スカー物の判定
        /// </summary>
        public void playEffect(vec3 terrainNormal, uint materialId)
        {
            // The wall normal becomes the effects' up axis, and the given wall material is set on
            // every container.
            List<CreatedEffectContainer> containers = this.playEffectInternal(terrainNormal);
            foreach (CreatedEffectContainer container in containers)
            {
                container.setMaterialForEPV(materialId);
            }
        }

        /// <summary>
        /// 爆発で生成されるスカーが地形に沿うように配置される
        /// </summary>
        private List<CreatedEffectContainer> playEffectInternal(vec3 axisY)
        {
            // Collects only the containers the manager actually returned; each is also registered
            // for destruction with this component.
            List<CreatedEffectContainer> containers = new List<CreatedEffectContainer>();
            for (uint i = 0; i < this.getDataNum(); i++)
            {
                EPVExpertExplosionData data = this.getData(i);
                foreach (EPVExpertExplosionData.ExplosionElement elem in data)
                {
                    // エフェクトを生成
                    vec3 pos;
                    Quaternion rot;
                    this.calcPosRot(elem, axisY, out pos, out rot);
                    CreatedEffectContainer container = EffectSingleton<EffectManager>.Instance.createEffectAutoDestroy(this.GameObject, elem, pos, rot, null);
                    // The record scar step below runs whether or not a container was created,
                    // aimed along -axisY into the surface.
                    if (container != null)
                    {
                        containers.Add(container);
                        this.addCreatedEffectsForDestroy(container);
                    }

                    // レコードスカー処理
                    this.emitRecordScar(elem, pos, -axisY);
                }
            }
            return containers;
        }

        /// <summary>
        /// 掛けられた判定駆除に接触した地点のデータをスカー用データとして挿入する
        /// </summary>
        private void emitRecordScar(EPVExpertExplosionData.ExplosionElement elem, vec3 pos, vec3 direction)
        {
            // A negative ID (the default is -1) or a non-positive search radius turns record scars
            // off for this element.
            if (elem.recordScarID < 0) { return; }
            if (elem.recordSearchTerrainRadius <= 0.0f) { return; }
                     
            RecordSystem.RecordOrder recordOrder = null;
            recordOrder = RecordOrderContainer.getOrder((uint)elem.recordScarID, RecordOrderContainer.Type.Scar);
            // Missing scar data, or data without a decal, is reported with the owner's name and
            // skips emission.
            if (recordOrder == null) { via.debug.errorLine(this.GameObject, base.GameObject.Name + " に設定されているRecordScarID " + elem.recordScarID + " に対応するデータがありません"); return; }
            if (recordOrder.isUseDecal == false) { via.debug.errorLine(this.GameObject, base.GameObject.Name + " に設定されているRecordScarID " + elem.recordScarID + " にはDecalの設定がありません"); return; }
            
            bool isDraw = EffectSingleton<EffectManager>.Instance.IsDevelopDrawBloodStamp;

            // The first decal is cast along the given direction itself. Then each of the five
            // fixed directions more than 15 degrees away gets its own cast. Example: for direction
            // -Y, the -Y entry is skipped at 0 degrees and the four horizontal axes remain, giving
            // five casts in all.
            this.emitVolumeDecal(pos, direction, recordOrder.Decal, elem.recordSearchTerrainRadius);
            foreach (vec3 dir in EmitDecalDirections)
            {
                if (MathEx.angle(direction, dir) <= math.deg2rad(EmitIgnoreAngle)) continue; // なるべく認識した方向のスカーを出す
                this.emitVolumeDecal(pos, dir, recordOrder.Decal, elem.recordSearchTerrainRadius, isDraw: true);
            }
        }

        /// <summary>
        /// 体積Decalを設置する処理
        /// </summary>
        private void emitVolumeDecal(vec3 pos, vec3 direction, RecordSystem.DecalOrder decal, float searchDistance, bool isDraw = false)
        {
            // Starts 0.01 units behind the point along the cast direction, so a point lying on the
            // surface still registers a hit.
            vec3 checkPos = pos - direction * 0.01f;
            vec3 checkDir = direction;
                
            // Stops if nothing is hit within searchDistance or if the hit object cannot take
            // decals.
            if (SingletonBehavior<CollisionSystem>.Instance.castRay(
                checkPos, checkDir, searchDistance, ref TempHitResult, CollisionSystem.Filter.EffectCheckBullet) == false)
                 { return; }

            if (VolumeDecalContainer.isDecalPaintable(TempHitResult.GameObject) == false) { return; }
            
            // 貼り付ける際の向き
            Quaternion hitTerrainRot = quaternion.makeRotationArc(vec3.AxisY, -TempHitResult.Normal);

            // 貼り付け半径
            vec3 decalScale    = decal.size;
            // The larger horizontal extent of the decal scales the placement distance.
            float decalMaxSize = math.max(decalScale.x, decalScale.z);
            
            float angle = 0.0f;
            // DecalNumPerDirection is 1, so the loop runs once and takes only the i == 0 branch,
            // which picks a random angle in degrees.
            for (int i = 0; i < DecalNumPerDirection; i++)
            {
                // 座標の計算
                float randomValue1        = random.genF32();
                float distanceMagnitude   = DecalDistanceRatioRange.calcRange(randomValue1);
                // DecalDistanceRatioRange spans 0 to 0, so the distance works out to 0 and the
                // decal centers on the hit point.
                float distance            = distanceMagnitude * decalMaxSize;
                float placeAngle          = 0.0f;
                if (i == 0)
                {
                    // このif文がないと、angleにNANが入る
                    placeAngle = random.genF32() * 360f;
                }
                else
                {
                    float randomValue2 = random.genF32();
                    float angleDistanceMagnitude =  DecalAngleDistanceRange.calcRange(randomValue2);
                    // Later decals would step from the previous angle by a value from
                    // DecalAngleDistanceRange, which for one decal per direction is built from 270
                    // and 180.
                    placeAngle                = angle + angleDistanceMagnitude;
                }

                placeAngle = MathEx.normalizeDeg(placeAngle);
                Quaternion angleRot  = quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(placeAngle));
                vec3 centralDistance = vec3.AxisZ * distance;
                centralDistance = MathEx.multiplyNormal(angleRot*hitTerrainRot, centralDistance);
                
                vec3 decalCentralPos = centralDistance + TempHitResult.Position;

                // ステンシル用の回転
                float waterRate = math.PI2 * random.genF32();

                // Passes the inward normal and a random stencil rotation of up to one full turn in
                // radians. The decal is parented to the hit object's transform so it moves with
                // that object.
                GameObject decalGameObj    = VolumeDecalContainer.instantiate(VolumeDecalContainer.Type.Scar, -TempHitResult.Normal, decalCentralPos, decal, waterRate);
                if(decalGameObj!= null)decalGameObj.Transform.Parent = TempHitResult.GameObject.Transform;
               
                // Remembers the angle used so the next decal can be spaced from it.
                angle = placeAngle;
            }
        }

        /// <summary>
        /// 壁に接触しているかどうかのチェック
        /// </summary>
        private bool isHitWall()
        {
            // Any of the HitController's wall or extended-wall states, or the query data's two,
            // counts as wall contact; the query data may be null.
            var queryData = HitController.getQueryData();
            if (HitController.Wall.IsActive == true ||
               HitController.ExtWall.IsActive == true ||
               (queryData != null && queryData.QueryWall.IsActive == true) ||
               (queryData != null && queryData.QueryExtWall.IsActive == true)) {
                return true;
            }
            return false;
        }

        private vec3 getWallNormal()
        {
            // Priority is query wall, then query extended wall, then wall, and finally the
            // extended wall's normal as the last resort.
            var queryData = HitController.getQueryData();
            if (queryData != null) {
                if (queryData.QueryWall.IsActive == true) { return queryData.QueryWall.Normal; }
                if (queryData.QueryExtWall.IsActive == true) { return queryData.QueryExtWall.Normal; }
            }
            if (HitController.Wall.IsActive == true) { return HitController.Wall.Normal; }
            return HitController.ExtWall.Normal;
        }

        private uint getWallMaterialId()
        {
            // Uses the same priority as getWallNormal, so the material and normal come from the
            // same contact.
            var queryData = HitController.getQueryData();
            if (queryData != null) {
                if (queryData.QueryWall.IsActive == true) { return queryData.QueryWall.MaterialId; }
                if (queryData.QueryExtWall.IsActive == true) { return queryData.QueryExtWall.MaterialId; }
            }
            if (HitController.Wall.IsActive == true) { return HitController.Wall.MaterialId; }
            return HitController.ExtWall.MaterialId;
        }

        /// <summary>
        /// 位置回転の計算
        /// </summary>
        private void calcPosRot(EPVExpertExplosionData.ExplosionElement elem, vec3 axisY, out vec3 pos, out Quaternion rot)
        {
            // A zero-length axis falls back to world Y.
            vec3 yAxis = vec3.AxisY;
            if (MathEx.lengthSq(axisY) > 0.0f) {
                yAxis = MathEx.normalize(axisY);
            }

            vec3 cameraPos = EffectHelper.camera.getCameraTrans().Position;
            vec3 vecToCam = cameraPos - this.GameObject.Transform.Position;

            vec3? zAxis = null;
            if (MathEx.lengthSq(vecToCam) > 0.0f) {
                vec3 zAxisNorm = MathEx.normalize(vecToCam);
                // The camera direction is used as the spare axis only when it is neither
                // perpendicular nor parallel to Y.
                float camDot = math.abs(vector.dot(zAxisNorm, yAxis));
                // Example: a camera level with an upright explosion gives a dot of 0 and is
                // rejected; a camera straight above gives 1 and is rejected too.
                if (camDot > 0.0f && MathEx.approximate(camDot, 1.0f) == false) {
                    zAxis = zAxisNorm;
                }
            }

            vec3 spareAxis = vec3.Zero;
            // Without a usable camera direction, the spare axis is world Z when the up axis lies
            // along world Y, and world Y otherwise, so it is never parallel to the up axis.
            if (zAxis != null) {
                spareAxis = zAxis.Value;
            }
            else if (MathEx.approximate(math.abs(vector.dot(yAxis, vec3.AxisY)), 1.0f)) {
                spareAxis = vec3.AxisZ;
            }
            else {
                spareAxis = vec3.AxisY;
            }

            // The frame sits at the owner's position. The offset is transformed through it, and
            // its orientation becomes the effect rotation.
            mat4 mtx = MathEx.makeMatrixYZ(yAxis, spareAxis, this.GameObject.Transform.Position);
            pos = MathEx.multiply(mtx, elem.offset);
            rot = quaternion.makeRotationMatrix(mtx);
        }
#endregion
    }
}
