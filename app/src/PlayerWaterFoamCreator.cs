/*
 * Leaves foam stamps behind the player while the player is inside a water grid fluid area.
 * Entering an area caches the area's fluid, stamp, shallow-water and area components, finds or
 * adds a Player_Position material parameter, and enables the component. Exiting clears the cached
 * components and disables it. While enabled, lateUpdate can move the fluid and stamp objects under
 * the player horizontally and writes the player's position in ShallowWater local space into that
 * parameter. When the player is not idle, it also paints a foam stamp every CreateIntervalFrame
 * frames at a random rotation.
 */
using System;
using via;
using via.attribute;
using via.render;

namespace app
{
    /// <summary>
    /// プレイヤーの泡クリエイトクラス
    /// </summary>
    public class PlayerWaterFoamCreator : DoomsBehavior
    {
        #region メンバ

        /// <summary>
        /// GridFluid2D
        /// </summary>
        private GridFluid2D GridFluid2D = null;
	
	    /// <summary>
	    /// 泡をペイントするコントローラー
	    /// </summary>
	    private StampController TargetStampController = null;

	    /// <summary>
	    /// ShallowWater
	    /// </summary>
	    private ShallowWater ShallowWater = null;

        /// <summary>
        /// WaterGridFluidArea
        /// </summary>
        private WaterGridFluidArea WaterGrid = null;

        /// <summary>
        /// プレイヤーの状態
        /// </summary>
        private IPlayerStatus PlayerStatus = null;

        /// <summary>
        /// 泡生成の間隔(フレーム)
        /// </summary>
        [DataMember]
        private float CreateIntervalFrame = 60.0f;

        /// <summary>
        /// UpdateFoamを更新する時間を管理するためのタイマー
        /// </summary>
        private TinyTimer UpdateFoamTimer = new TinyTimer();

        /// <summary>
        /// ShallowWaterのパラメータ
        /// </summary>
        private MaterialParam MaterialParam = null;

        /// <summary>
        /// 水をつくる材質に渡す名前
        /// </summary>
        private static readonly string VariableName = "Player_Position";
        /// <summary>
        /// Reused every frame; only x and y are written, and they hold the player's local x and z.
        /// </summary>
        private Float4 Value = new Float4();

        /// <summary>
        /// 泡のクリエイトが可能かどうか
        /// </summary>
        private bool isEnableCreateFoam
        {
            // Foam is created only while the player is not idle; lateUpdate returns before
            // reaching this when PlayerStatus is null.
            get { return !PlayerStatus.IsIdle; }
        }

        /// <summary>
        /// GridConstのタイプかどうか
        /// </summary>
        private bool IsNeedGridConst;

        /// <summary>
        /// lock用オブジェクト
        /// </summary>
        private object LockObj = new object();

        /// <summary>
        /// デフォルトの泡生成フォームID
        /// (未設定の時)
        /// </summary>
        private static readonly uint DefaultRecordFoamID = 0;
        #endregion

        #region 外部公開

        /// <summary>
        /// Any component not found on go or its children stays null, and later code checks each one
        /// before use. MaterialParam is set only when ShallowWater is found.
        /// </summary>
        public void notifyEnterWaterGridFluidArea(via.GameObject go,bool isNeedGridConst)
        {
            lock (LockObj)
            {
                GridFluid2D = Util.getComponentInGameObjectOrChildren<GridFluid2D>(go);
                TargetStampController = Util.getComponentInGameObjectOrChildren<StampController>(go);
                ShallowWater = Util.getComponentInGameObjectOrChildren<ShallowWater>(go);
                WaterGrid = Util.getComponentInGameObjectOrChildren<WaterGridFluidArea>(go);
                IsNeedGridConst = isNeedGridConst;

                //ShallowWaterに渡す値を作成
                //->もう作成しちゃってる場合はそちらを使用
                if (ShallowWater != null)
                {
                    MaterialParam target = null;
                    // Reuses an existing parameter with the same name, so entering the same area
                    // again does not add a duplicate to ShallowWater.MaterialParam.
                    foreach (MaterialParam m in ShallowWater.MaterialParam)
                    {
                        if (m.VariableName == VariableName)
                        {
                            target = m;
                            break;
                        }
                    }
                    if (target == null)
                    {
                        target = new MaterialParam();
                        target.VariableName = VariableName;
                        ShallowWater.MaterialParam.Add(target);
                    }
                    MaterialParam = target;
                }

                // Pairs with the disabled start set in doAwake and the disable applied on exit.
                Enabled = true;
            }
        }

        /// <summary>
        /// Clears every cached reference and the parameter link, so no later frame writes into the
        /// previous area's ShallowWater.
        /// </summary>
        public void notifyExitWaterGridFluidArea(via.GameObject go)
        {
            lock (LockObj)
            {
                GridFluid2D = null;
                TargetStampController = null;
                ShallowWater = null;
                WaterGrid = null;
                MaterialParam = null;

                Enabled = false;
            }
        }

        /// <summary>
        /// 泡を作る処理
        /// </summary>
        /// <param name="pos">座標</param>
        /// <param name="dir">進行方向</param>
        /// <param name="order">操作フォーム</param>
        /// <param name="obb">OBB</param>
        /// <param name="rad">半径</param>
        public void createFoam(via.vec3 pos, via.vec3 dir, app.RecordSystem.StampOrder order, via.OBB obb, float rad)
        {
            // Does nothing when no stamp controller is cached, for example outside any area.
            if (TargetStampController != null)
            {
                TargetStampController.paintStamp(StampController.Type.Other, pos, dir, order, obb, rad, true);
            }
        }
        #endregion


        #region イベント

        /// <summary>
        /// 起動
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            // Resolved once here; if the game object has no IPlayerStatus, lateUpdate returns
            // early on every frame.
            PlayerStatus = Util.getInterface<IPlayerStatus>(GameObject);

            //初期は無効
            Enabled = false;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public override void lateUpdate()
        {
            base.lateUpdate();
            // Without a stamp controller there is no following, no position upload and no foam.
            if (TargetStampController == null)
            {
                return;
            }

            if (PlayerStatus == null)
            {
                return;
            }

            updateFoam();
        }

        #endregion

        #region private

        /// <summary>
        /// update処理
        /// </summary>
        private void updateFoam()
        {
            // The timer advances every frame even when foam is skipped, so time spent idle still
            // counts toward the interval.
            UpdateFoamTimer.update();

            if (IsNeedGridConst)
            {
                //追従処理
                if (GridFluid2D != null)
                {
                    // Moves the fluid grid to the player's x and z while keeping the grid's own
                    // height, so the simulated grid travels with the player.
                    vec3 ps = GameObject.Transform.Position;
                    ps.y = GridFluid2D.GameObject.Transform.Position.y;
                    GridFluid2D.GameObject.Transform.Position = ps;
                }
                if (TargetStampController != null)
                {
                    vec3 ps = GameObject.Transform.Position;
                    ps.y = TargetStampController.GameObject.Transform.Position.y;
                    TargetStampController.GameObject.Transform.Position = ps;
                }
            }

            //ShallowWaterへプレイヤー座標反映
            if (ShallowWater != null)
            {
                // Builds the water's transform without scale and inverts it to get the player's
                // position in water-local space. For example, an unrotated water at x=10 and a
                // player at x=12, z=3 give Value (2, 3).
                mat4 m = MathEx.makeMatrixTRS(ShallowWater.GameObject.Transform.Position, ShallowWater.GameObject.Transform.Rotation, vec3.One);
                vec3 mPos = MathEx.multiply(MathEx.inverse(m), GameObject.Transform.Position);

                Value.x = mPos.x;
                // The material gets only the horizontal plane, so local z goes into the y
                // component.
                Value.y = mPos.z;
                MaterialParam.ValueF4 = Value;
            }
           
            if (!isEnableCreateFoam)
            {
                return;
            }
            // On the first pass the timer has not been set, so foam appears at once; after that a
            // new stamp appears only when the interval has run out.
            if (!UpdateFoamTimer.isSet || UpdateFoamTimer.isOver)
            {
                vec3 ps = GameObject.Transform.Position;
                // Uses the player's horizontal position but the stamp controller's own height.
                ps.y = TargetStampController.GameObject.Transform.Position.y;

                if (WaterGrid != null)
                {
                    // The area's foam record id selects the stamp order; without an area component
                    // the default id 0 is used.
                    createFoam(ps, WaterGrid.recordFoamID);
                }
                else
                {
                    createFoam(ps, DefaultRecordFoamID);
                }

                // Rearms the timer for CreateIntervalFrame frames, 60 unless set through data.
                UpdateFoamTimer.setFromFrame(CreateIntervalFrame, false, TinyTimer.Mode.Up);
            }
        }

        /// <summary>
        /// 指定の記録操作から生成する
        /// </summary>
        /// <param name="pos">座標</param>
        /// <param name="id">記録操作ID</param>
        private void createFoam(vec3 pos,uint id)
        {
            if (TargetStampController == null)
            {
                return;
            }
        
            // An id with no Foam record produces no stamp.
            RecordSystem.RecordOrder order = RecordOrderContainer.getOrder(id, RecordOrderContainer.Type.Foam);
            if (order == null)
            {
                return;
            }
            // Scales genF32 by 2π to give a random rotation in radians, and the stamp is painted
            // facing straight down along -Y.
            float rad = 2.0f * (float)Math.PI * via.random.genF32();
            TargetStampController.paintStamp(StampController.Type.Other, pos, -vec3.AxisY, order.Stamp, rad, true);
        }
        #endregion
    }
}
