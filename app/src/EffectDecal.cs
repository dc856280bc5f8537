/*
 * Places a volume decal where a ray from the emitter meets collision geometry, oriented by chosen
 * axes of the world matrix. OnInitialize checks the prefab and the update flags, and OnStart sets
 * the retry budget and makes the first attempt. OnUpdateParticle retries on later calls while no
 * decal exists; once one exists, it fades the decal with the particle alpha. createDecal casts the
 * ray, builds an OBB at the hit point, instantiates the prefab under this object and assigns the
 * OBB and color mods. OnFinish, OnStop and OnTerminate all destroy the decal through clear.
 */
using via.attribute;
using via.behavior;
using via.render;

namespace app
{

    /// <summary>
    /// デカール。エフェクトイベントで表示できます
    /// </summary>
    public class EffectDecal : EffectEvent
    {
        // デカールが入ったプレハブ
        [DataMember, Description("デカールが入ったプレハブ")]
        private via.Prefab DecalPrefab = new via.Prefab();
        // デカールの方向
        [DataMember, Description("デカールを貼る方向")]
        private DecalDirectionEnum DecalDirection = DecalDirectionEnum.ZPlus;
        private enum DecalDirectionEnum { XPlus, XMinus, YPlus, YMinus, ZPlus, ZMinus, }

        // デカールのアップ方向
        [DataMember, Description("デカールの上方向")]
        private DecalUpEnum DecalUpDirection = DecalUpEnum.YPlus;
        private enum DecalUpEnum { XPlus, XMinus, YPlus, YMinus, ZPlus, ZMinus, }

        // デカールのOBBエクステントサイズ
        [DataMember, Description("OBBのスケール")]
        private via.vec3 Extent = new via.vec3(1f, 1f, 1f);

        // 地面表示のランダムスケーリング幅
        [DataMember, Description("XY方向のランダムスケーリング幅(テクスチャがスケーリングする)")]
        private via.Range ScaleXY = new via.Range(1f, 0f);
        /// <summary>
        /// Each read draws a new random scale and applies it to x and z only, so Extent (1,1,1)
        /// with s = 1.5 becomes (1.5, 1, 1.5). createDecal reads it once per attempt.
        /// </summary>
        private via.vec3 scaledExtent  // スケーリングしたエクステント
        {
            get
            {
                via.vec3 ex = Extent;
                float rand = via.random.genF32();
                float s = ScaleXY.calcRange(rand);

                ex.x *= s;
                ex.z *= s;

                return ex;
            }
        }

        // 最大で何メートル先の地面まで探すか
        [DataMember, Description("地面を探す距離"), NumberEdit(0.1f)]
        private float SearchTerrainDistance = 1.5f;

        /// <summary>
        /// Counts down by the elapsed time between attempts; an attempt runs only once it is at or
        /// below zero.
        /// </summary>
        private float RetryTimer;   // OBB衝突判定のリトライタイマー
        /// <summary>
        /// Attempts remaining; set to 0 after a hit so that no further attempt runs.
        /// </summary>
        private int RetryCount; // OBB衝突判定のリトライ数、
        private static readonly float RetryInterval = 1.0f;   // リトライ間隔
        private static readonly int   RetryNum = 10;    // OBB衝突判定リトライ数

        // デカールのBaseColorMod
        [DataMember, Description("デカールのBaseColorMod")]
        private via.Color BaseColorMod = via.Color.White;
        // デカールのEmissiveMod
        [DataMember, Description("デカールのEmissiveMod")]
        private via.Color EmissiveMod = via.Color.White;
        // デカールのRandomRoll幅
        [DataMember, Description("回転に何度の幅でランダム性を持たせるか(0～180度)"), NumberEdit("F", 1.0f, 0.0f, 180f) ]
        private float RandomRollRange;

        private via.render.VolumeDecal Decal;

        private bool IsValid;

        // 1回目
        private bool IsFirst;

        public override void OnInitialize()
        {
            base.OnInitialize();

            this.IsValid = false;

            if (!this.DecalPrefab.Valid)
            {
                via.debug.errorLine("DecalPrefabにプレハブを設定して下さい");
                return;
            }
            // Retries run from OnUpdateParticle, so EnableParticleUpdate must be on and
            // EnableUpdate off.
            if (!this.EnableParticleUpdate || EnableUpdate)
            {
                via.debug.errorLine("EffectDecalでは、EnableUpdateのチェックを外し、EnableParticleUpdateにチェックを入れて下さい");
                return;
            }
            this.IsValid = true;
        }

        public override void OnStart()
        {
            base.OnStart();
            if (!this.IsValid) return;

            // A construct scene gets one attempt, which only draws the OBB preview; other scenes
            // get RetryNum attempts.
            if (via.SceneManager.CurrentScene.Construct)
            {
                // コンストラクトシーンに配置してる物はリトライ無し
                RetryCount = 1;
            }
            else 
            { 
                RetryCount = RetryNum; 
            }
            RetryTimer = 0f;
            // Makes the first OnUpdateParticle call skip its retry, since createDecal has just run
            // here.
            IsFirst = true;

            createDecal();
        }

        private void createDecal()
        {
            // ここでRetryタイマー処理
            if (RetryCount <= 0) return;
            // RetryTimer starts at 0, so the first call passes at once. After a miss it is set to
            // RetryInterval, and each later call subtracts ElapsedSecond until it reaches zero.
            RetryTimer -= via.Application.ElapsedSecond;
            if (RetryTimer > 0f) return;

            // Counting down here means a miss on the first normal-scene attempt leaves RetryCount
            // at 9. That is the only value that passes the debug-draw check below.
            RetryCount--;

            // 線分作成
            var m = WorldMatrix;
            via.vec3 obbDirection = via.vec3.Zero;
            // The ray direction is one axis of the emitter's world matrix, negated for the Minus
            // choices.
            switch (DecalDirection)
            {
                case DecalDirectionEnum.XPlus:
                    obbDirection = MathEx.getAxisX(m);
                    break;

                case DecalDirectionEnum.XMinus:
                    obbDirection = -MathEx.getAxisX(m);
                    break;

                case DecalDirectionEnum.YPlus:
                    obbDirection = MathEx.getAxisY(m);
                    break;

                case DecalDirectionEnum.YMinus:
                    obbDirection = -MathEx.getAxisY(m);
                    break;

                case DecalDirectionEnum.ZPlus:
                    obbDirection = MathEx.getAxisZ(m);
                    break;

                case DecalDirectionEnum.ZMinus:
                    obbDirection = -MathEx.getAxisZ(m);
                    break;
            }

            float angleZ = 0f;  // OBBのデフォの回転

            var up = via.vec3.AxisZ;
            switch (DecalUpDirection)
            {
                case DecalUpEnum.XPlus:
                    up = MathEx.getAxisX(m);
                    break;

                case DecalUpEnum.XMinus:
                    up = -MathEx.getAxisX(m);
                    break;

                case DecalUpEnum.YPlus:
                    up = MathEx.getAxisY(m);
                    break;

                case DecalUpEnum.YMinus:
                    up = -MathEx.getAxisY(m);
                    break;

                case DecalUpEnum.ZPlus:
                    up = MathEx.getAxisZ(m);
                    break;

                case DecalUpEnum.ZMinus:
                    up = -MathEx.getAxisZ(m);
                    break;

            }

            // The roll is computed only when the ray direction and the up axis are not nearly
            // parallel (|dot| below 0.999). Otherwise angleZ stays 0 and no random roll is added.
            if (via.math.abs(via.vector.dot(obbDirection, up)) < 0.999f)
            {
                // 方向ベクトルに直交する２軸
                via.vec3 xAxis, zAxis;
                MathEx.getDirectionXY(obbDirection, out xAxis, out zAxis);

                // 計算用に正規化する
                via.vec3 nor = MathEx.normalize(up);

                // zとxの勘違いはありがち
                float z = via.vector.dot(zAxis, nor);
                float x = via.vector.dot(xAxis, nor);

                // atan2 of up's components along the two axes orthogonal to the ray gives the OBB
                // roll that lines the decal up with the chosen up axis.
                angleZ = via.math.atan2(x, z);   // OBBに最初からかけとく回転量
                                                 // ランダム回転追加

                float r = via.random.genF32() * 2f - 1f;
                // r = genF32() * 2 - 1, so with RandomRollRange 30 and genF32() returning 0.75, r
                // is 0.5 and 15 degrees are added before the angle is normalized.
                float addAngle = RandomRollRange * r;
                angleZ = MathEx.normalizeRad( angleZ + via.math.deg2rad(addAngle));
            }

            

            // 地面のOBB作成
            var ex = scaledExtent;

            // 空振りテストモード
            if (via.SceneManager.CurrentScene.Construct)
            {
                // In a construct scene no ray is cast and no decal is created; only the OBB at the
                // emitter is drawn.
                var tmpObb = MathEx.createObbFromDirection( ex, obbDirection, EmitterPosition, angleZ);
                StampDecalObbDrawer.draw(tmpObb, obbDirection, 3f, via.Color.Blue, via.Color.Blue );
                return;
            }

            // 当たり判定取得
            via.vec3 hitPos, hitNormal;
            // A miss arms the timer for the next retry. The OBB, the message and the ray arrow are
            // drawn only for a miss on the first attempt.
            if (EffectHelper.collision.castRay(EmitterPosition, obbDirection, SearchTerrainDistance, out hitPos, out hitNormal) == false)
            {
                if (RetryCount >= RetryNum - 1)
                {
                    var tmpObb = MathEx.createObbFromDirection(ex, obbDirection, EmitterPosition, angleZ);
                    StampDecalObbDrawer.draw(tmpObb, obbDirection, 3f, via.Color.Blue, via.Color.Blue);


                    // ぶつからなかった
                    EffectHelper.debugDraw.drawString("No hit to col (decal)", EmitterPosition, new via.Size(6f, 12f), via.Color.Red, 3f);
                    EffectHelper.debugDraw.drawPoint(EmitterPosition, 0.05f, via.Color.DarkOrange, 3f);
                    EffectHelper.debugDraw.drawArrow(EmitterPosition, EmitterPosition + obbDirection * SearchTerrainDistance, 0.05f, via.Color.DarkOrange, 3f);
                }

                RetryTimer = RetryInterval;
                return;
            }

            // 成功してるんで
            RetryCount = 0;

            // 地面OBBに貼りたいテクスチャのOBB作る
            var obb = MathEx.createObbFromDirection(ex, obbDirection, hitPos, angleZ);

            // デカール作成
            via.GameObject decalGo = DecalPrefab.instantiate(via.vec3.Zero);
            // Only a prefab instance with a VolumeDecal component gets the OBB and color mods; the
            // instance is parented under this object either way.
            if (decalGo != null)
            {
                Decal = decalGo.getComponent<VolumeDecal>();
                if (Decal != null)
                {
                    Decal.PreferObbFlag = true;
                    Decal.Obb = obb;
                    Decal.BaseColorMod = BaseColorMod;
                    Decal.EmissiveMod = EmissiveMod;

                    // デバッグ用の矢印表示
                    var debugDecalDir = MathEx.normalize(obbDirection);
                    // The debug arrow is the unit ray direction scaled to the OBB's y extent.
                    debugDecalDir *= obb.extent.y;
                    StampDecalObbDrawer.draw( obb, debugDecalDir, 3f);
                }
                decalGo.Transform.Parent = GameObject.Transform;
            }
        }

        public override void OnUpdateParticle()
        {
            base.OnUpdateParticle();

            if (!this.IsValid)
                return;

            // With a decal present, it fades with the particle alpha; for example, a = 102 gives
            // 0.4. Without one, each call after the first runs createDecal, which itself waits out
            // the retry timer.
            if (Decal != null)
            {
                Decal.Opacity = ParticleColor.a / 255f;
            }
            else
            {
                if (IsFirst == false)
                {
                    // OBBでとれなかったので
                    createDecal();
                }
            }
            IsFirst = false;
        }

        public override void OnFinish()
        {
            base.OnFinish();

            clear();
        }

        public override void OnStop()
        {
            base.OnStop();

            clear();
        }

        public override void OnTerminate()
        {
            base.OnTerminate();

            clear();
        }

        private void clear()
        {
            // Only a decal that still reports Valid is destroyed; otherwise the Decal field stays
            // set.
            if (Decal != null && Decal.Valid == true)
            {
                via.GameObject.destroy(Decal.GameObject);
                Decal = null;
            }
        }

        /// <summary>
        /// Calls to this method are compiled only when APP_DEBUG is defined. It draws the emitter
        /// point and the ray only in a construct scene.
        /// </summary>
        [System.Diagnostics.Conditional("APP_DEBUG")]
        void debugDrawDecal(via.vec3 obbDirection)
        {
            // デバッグ用にOBB判定してるの見えるようにしとく
            bool isConstruct = via.SceneManager.CurrentScene.Construct;
            if (isConstruct)
            {
                EffectHelper.debugDraw.drawPoint(EmitterPosition, 0.03f, via.Color.DarkOrange, 3f);
                EffectHelper.debugDraw.drawArrow(EmitterPosition, EmitterPosition + obbDirection * SearchTerrainDistance, 0.05f, via.Color.DarkOrange, 3f);
            }
        }
    }
}
