/*
 * Drives one instance of a prefab holding a Mesh and a Chain for each particle of the effect,
 * showing one mesh part at a time as a flip-book. OnInitialize checks the settings and builds one
 * Animator per particle slot, so ParticleIndex picks the Animator directly. OnUpdateParticle then
 * restarts, updates or finishes that Animator according to the particle's life state. Each
 * Animator follows the particle's matrix and color, scales the chain's shooting power by the
 * particle alpha and steps through mesh parts on a timer. OnFinish and OnStop hide all instances,
 * while OnTerminate destroys them.
 */
using via.attribute;
using via.behavior;
using via.motion;
using via.render;
using System.Collections.Generic;

namespace app
{

    /// <summary>
    /// チェーン＋メッシュアニメーションが含まれたプレハブを出力
    /// </summary>
    public class EffectChainMeshAnim : EffectEvent
    {
        // チェーンはスケールアニメーションすると挙動がおかしくなるので、外部から再生させた時点で決まる値を反映させたい。

        // チェーンとメッシュが入ったプレハブ
        [DataMember, Description("チェーンとメッシュが入ったプレハブ")]
        private via.Prefab MeshPrefab = new via.Prefab();
        // パーツ数（仮）
        [DataMember, Description("パーツ数(仮)")]
        private int PartsNum = 255;
        // 再生の種類
        [DataMember, Description("再生の種類"), NumberEdit(0f, 2f)]
        private PlayTypeEnum PlayType;
        // 再生速度
        [DataMember, Description("再生速度")]
        private via.Range PlaySpeed = new via.Range(1f, 0f);
        // 発射速度
        [DataMember, Description("発射速度")]
        private via.Range MuzzleVelocityRatio = new via.Range(1.0f, 0f);
        // スケール
        [DataMember, Description("スケール")]
        private via.Range Scale = new via.Range(1f, 0f);

        /// <summary>
        /// One entry per particle slot, created in order so that index i matches particle i.
        /// </summary>
        private List<Animator> Animators = new List<Animator>();
        /// <summary>
        /// Set only when the prefab and update flags are valid and every instance had both a Mesh
        /// and a Chain; OnUpdateParticle does nothing while it is false.
        /// </summary>
        private bool IsValid;

        public override void OnInitialize()
        {
            base.OnInitialize();

            if (!this.MeshPrefab.Valid)
            {
                via.debug.errorLine("MeshPrefabにプレハブを設定して下さい");
                return;
            }
            // Work happens per particle, so EnableParticleUpdate must be on and EnableUpdate off.
            if (!this.EnableParticleUpdate || EnableUpdate)
            {
                via.debug.errorLine("EffectChainMeshAnimでは、EnableUpdateのチェックを外し、EnableParticleUpdateにチェックを入れて下さい");
                return;
            }

            this.IsValid = true;

            // リスト作成
            for (int i = 0; i < MaxParticleNum; i++)
            {
                var go = MeshPrefab.instantiate( via.vec3.Zero, GameObject.Folder );
                go.Transform.Parent = GameObject.Transform;
                var mesh = go.getComponent<Mesh>();
                var chain = go.getComponent<via.motion.Chain>();
                // If the prefab lacks either component, this instance is destroyed and setup
                // stops. Instances created before it stay in Animators, but IsValid stays false.
                if (mesh == null || chain == null)
                {
                    this.IsValid = false;
                    via.GameObject.destroy(go);
                    return;
                }
                var animator = new Animator(go, mesh, chain, PlayType, PartsNum);
                this.Animators.Add(animator);
            }
        }

        public override void OnUpdateParticle()
        {
            base.OnUpdateParticle();

            if (!this.IsValid) return;

            // Indexes directly by particle slot, which relies on Animators holding MaxParticleNum
            // entries.
            Animator animator = this.Animators[ParticleIndex];

            // 新規
            if (ParticleLifeState == LifeState.State_Born)
            {
                // Each of the three values comes from its own random draw. The alpha byte becomes
                // a 0–1 life value; for example, a = 51 gives 0.2.
                float speed = PlaySpeed.calcRange(via.random.genF32());
                float muzzle = MuzzleVelocityRatio.calcRange(via.random.genF32());
                float scale = Scale.calcRange(via.random.genF32());
                animator.restart(speed, muzzle, scale, ParticleWorldMatrix, ParticleColor.a / 255f, ParticleColor);
            }
            // 終了時
            else if (ParticleLifeState == LifeState.State_ChangeWait)
            {
                animator.finish();
            }
            // 処理中
            else if (ParticleLifeState != LifeState.State_Wait && ParticleLifeState != LifeState.State_None)
            {
                animator.update( ParticleWorldMatrix, ParticleColor.a / 255f, ParticleColor);
            }
        }

        public override void OnFinish()
        {
            base.OnFinish();
            foreach( var animator in this.Animators )
            {
                animator.finish();
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            foreach (var animator in this.Animators)
            {
                animator.finish();
            }
        }

        public override void OnTerminate()
        {
            base.OnTerminate();
            foreach (var animator in this.Animators)
            {
                animator.clear();
            }
        }

        // アニメータ
        private class Animator
        {
            private via.GameObject Obj;
            private via.render.Mesh Mesh;   // プレハブのメッシュ
            private via.motion.Chain Chain; // プレハブのチェーン
            /// <summary>
            /// A single color buffer, written by setColor and handed to every material parameter.
            /// </summary>
            private via.Float4 ColorF;
            static private readonly string ColorName = "BaseColor";

            // 再生タイプ
            private PlayTypeEnum PlayType;

            // パーツ数
            private int PartsNum;
            // タイマー
            private float Timer;
            // ひとつ前のフレームのパーツ番号
            private int OldPartsNo;
            // 終了済み
            private bool IsFinish;
            // 使ってるマテリアルパラメーターリスト
            private List<MaterialParam> MaterialParams = new List<MaterialParam>();
            // 再生スピード
            private float Speed = 1.0f;
            // 発射Ratio
            private float MuzzleRatio = 1.0f;

            /// <summary>
            /// Adds a BaseColor parameter for every material name of the mesh. It then turns off
            /// updating and drawing of the instance until restart.
            /// </summary>
            public Animator(via.GameObject go, via.render.Mesh mesh, via.motion.Chain chain, PlayTypeEnum playType, int partsNum)
            {
                this.Obj = go;
                this.Mesh = mesh;
                this.Chain = chain;
                this.PlayType = playType;
                this.PartsNum = partsNum;
                // カラー用のマテリアルパラメーター作っておく
                foreach (var matName in this.Mesh.MaterialNames)
                {
                    var matParam = new MaterialParam();
                    matParam.MaterialName = matName;
                    matParam.VariableName = ColorName;
                    this.ColorF = new via.Float4();
                    matParam.ValueF4 = this.ColorF;
                    this.Mesh.Materials.Add(matParam);
                    this.MaterialParams.Add(matParam);
                }

                // 不用意に更新しないように
                go.UpdateSelf = false;
                go.DrawSelf = false;
            }

            // 再スタート
            public void restart(float speed, float muzzleRatio, float scale, via.mat4 mat, float life, via.Color color)
            {
                // Resets the part timer and shows only part 0, then places the instance at the
                // particle matrix with a uniform scale; scale 1.5 gives a LocalScale of (1.5, 1.5,
                // 1.5).
                this.Speed = speed;
                this.MuzzleRatio = muzzleRatio;

                this.Timer = 0f;
                this.IsFinish = false;
                this.OldPartsNo = 0;
                
                this.Obj.UpdateSelf = true;
                this.Obj.DrawSelf = true;
                for (int i = 0; i < this.Mesh.PartsEnable.Count; i++)
                {
                    this.Mesh.PartsEnable[i] = false;
                }
                this.Mesh.PartsEnable[0] = true;

                setColor(color);

                this.Obj.Transform.Position = MathEx.getPosition(mat);
                this.Obj.Transform.Rotation = MathEx.getRotation(mat);
                this.Obj.Transform.LocalScale = new via.vec3(scale, scale, scale);
            }

            public void update(via.mat4 mat, float life, via.Color color)
            {
                if (this.IsFinish) return;

                // With no instance there is nothing to move, so clear releases the rest and marks
                // the Animator finished.
                if (this.Obj == null)
                {
                    clear();
                    return;
                }

                this.Obj.Transform.Position = MathEx.getPosition(mat);
                this.Obj.Transform.Rotation = MathEx.getRotation(mat);

                setColor(color);

                // 発射具合変更
                foreach (var chainGroup in this.Chain.Group)
                {
                    // Shooting power is scaled by the particle alpha: life 0.5 with MuzzleRatio 2
                    // gives 1.0.
                    chainGroup.ShootingPower = life * this.MuzzleRatio;
                }

                // Pause keeps following the particle's position and color but leaves the visible
                // part and the timer unchanged.
                if (this.PlayType == PlayTypeEnum.Pause) return;

                // 現状、再生したパーツ以外すべてオフにしてるのは。チェーンが最初と最後に飛び出るため。　不要になったら正しいパーツだけオンして回していいはず。
                for (int i = 0; i < this.Mesh.PartsEnable.Count; i++)
                {
                    this.Mesh.PartsEnable[i] = false;
                }

                // The integer part of Timer is the part to show.
                this.Timer += Speed * via.Application.DeltaTime;
                int no = (int)this.Timer;
                // Worked case: PartsNum 255 and 10 mesh parts give partCount 10. Timer 9.6 plus a
                // step of 0.8 is 10.4, so no is 10 and Timer wraps to 0.4. Loop then shows part 0,
                // while Once marks the Animator finished with every part off.
                int partCount = this.PartsNum < this.Mesh.PartsEnable.Count ? this.PartsNum : this.Mesh.PartsEnable.Count;
                if (no >= partCount)
                {
                    this.Timer %= partCount;
                    if (this.PlayType == PlayTypeEnum.Once)
                    {
                        this.IsFinish = true;
                    }
                    else
                    {
                        no %= partCount;
                        this.Mesh.PartsEnable[no] = true;
                    }
                }
                else
                {
                    // partCount is capped at the mesh part count, so this index stays in range.
                    this.Mesh.PartsEnable[no] = true;
                }

                this.OldPartsNo = no;
            }

            /// <summary>
            /// Hides the instance once; repeated calls return at the IsFinish check.
            /// </summary>
            public void finish()
            {
                if (this.IsFinish) return;

                this.IsFinish = true;
                this.Obj.UpdateSelf = false;
                this.Obj.DrawSelf = false;
            }

            /// <summary>
            /// Destroys the instance and releases its components. Setting IsFinish makes later
            /// update and finish calls return at once.
            /// </summary>
            public void clear()
            {
                via.GameObject.destroy(this.Obj);
                this.Obj = null;
                this.Mesh = null;
                this.Chain = null;
                this.IsFinish = true;
            }

            private void setColor(via.Color color)
            {
                // Color bytes become 0–1 floats; for example, r = 255 gives 1.0 and a = 128 gives
                // about 0.502.
                this.ColorF.x = color.r / 255f; this.ColorF.y = color.g / 255f; this.ColorF.z = color.b / 255f; this.ColorF.w = color.a / 255f;
                foreach (var materialParam in this.MaterialParams)
                {
                    materialParam.ValueF4 = this.ColorF;
                }
            }
        }

        /// <summary>
        /// Values 0 to 2 match the NumberEdit range on PlayType.
        /// </summary>
        private enum PlayTypeEnum
        {
            Once = 0,   // 一回
            Loop = 1,   // ループ
            Pause = 2,  // チェーンを一時停止（位置は合わせる）
        }
    }
}
