/*
 * Paints decal stamps through every Stamp under this GameObject and manages the
 * RenderTargetOperator objects whose R, G, B and A channels carry the Blood, Scar, Water and Other
 * types. Each paint call builds or takes an OBB, asks the stamps to draw, and may re-arm that
 * type's TinyTimer through onStamp. update polls the four timers. When some fire, it saves each
 * operator's compare functions into the Storage at the same index, sets the channels that did not
 * fire to Never and requests a draw, then restores the saved state on a later update. recoverScar,
 * requestRenderTargetDraw and the save and load methods share LockObject and its flags with that
 * cycle.
 */
using System;
using via;
using via.render;
using via.attribute;

namespace app
{
    /// <summary>
    /// In a nested hierarchy only the outer controller acts: doAwake flags the StampControllers
    /// found below it with IsStopFromParent, and update, recoverScar, prepareToSave and most paint
    /// methods return early on that flag.
    /// </summary>
    public class StampController : DoomsBehavior
    {
        #region フィールド
        //スタンプの個数上限
        public int MaxTextNum = 4;
        //スタンプの矩形サイズx,Z(y未使用)
        public vec3 StampObbSize = vec3.One;
        //スタンプのデバッグ表示フラグ
        public bool DevelopDrawObb = false;
        /// <summary>
        /// Passed to StampDecalObbDrawer.draw as its time argument when DevelopDrawObb is on.
        /// </summary>
        public float DevelopDrawObbTime = 3;
        //上書きスタンプの直前に書き込まれてからの経過時間
        [DataMember]
        private float IntervalFrameR = 120;
        /// <summary>
        /// A negative UpdateFrame, such as the default -1, leaves that channel's timer unarmed:
        /// doAwake and update arm it only when the value is 0 or more, onStamp re-arms it only
        /// then, and update clears it after it fires. The G, B and A pairs below follow the same
        /// rule.
        /// </summary>
        [DataMember]
        private float UpdateFrameR = -1;
        [DataMember]
        private float IntervalFrameG = 120;
        [DataMember]
        private float UpdateFrameG = -1;
        [DataMember]
        private float IntervalFrameB = 120;
        [DataMember]
        private float UpdateFrameB = -1;
        [DataMember]
        private float IntervalFrameA = 120;
        [DataMember]
        private float UpdateFrameA = -1;
        //シリアライズするかどうか（SceneEditorで押し出されたものはシリアライズしない。ここで、trueに設定しても意味は無いため注意。
        //SceneEditorで配置されていることを前提とする
        [DataMember]
        private bool IsSerializeTexture;

        //スタンプのタイマー
        TinyTimer[] Timers = new TinyTimer[(int)Type.Num];

        //スタンプ[RTO.RenderR,RTO.RenderG,RTO.RenderB,RTO.RenderA]の順になっていることが好ましい
        Stamp[] Stamps = null;
        //レンダーターゲットチャンネル操作
        RenderTargetOperator[] Operators = null;

        //復元のために、CompareFuncとOperatorを保存しておく構造体
        Storage[] Storages = null;

        //保存されたかどうか
        bool IsOperatorSaved = false;
        //復元中であるか
        bool IsRecovery = false;
        //連動するスリッパの処理の完了を待機する
        bool IsRequestWait = false;

        //Viaの親、またはSceneEditor側から停止指示が出ているか
        bool IsStopFromParent = false;

        //排他の、ロックオブジェクト
        object LockObject = new();
        //保存したレンダーターゲットの状態
        SaveStateEnum SaveState = SaveStateEnum.None;

        #endregion
        #region プロパティ

        //保存準備が終了しているか
        public bool isReadyToSave => SaveState == SaveStateEnum.Ready;

        //レンダーターゲットの保存を行うかどうか
        public bool isSerialize => IsSerializeTexture;

        #endregion
        #region 設定

        //ランダムにスタンプ処理を行う
        public void paintStampRandom(vec3 stampPos, vec3 stampDir ,bool isDirective=true) {
            // Always paints as Blood, with a texture index from getRandomTextNum and a random
            // rotation in radians.
            paintStamp(Type.Blood, stampPos, stampDir, getRandomTextNum(), getRandomRadian(), isDirective);
        }

        //スタンプの種類が一つのもの向け
        public void paintStampWithRandomTextNum(Type stampType, vec3 stampPos, vec3 stampDir, float angle = 0f, bool isDirective = true) {
            // The stamp is drawn and timed as Type.Blood whatever stampType is passed.
            paintStamp(Type.Blood, stampPos, stampDir, getRandomTextNum(), angle, isDirective);
        }

        public void paintStampWithRandomAngle(Type stampType, vec3 stampPos, vec3 stampDir, int textureNumber = 0, bool isDirective = true)
        {
            // Also drawn and timed as Type.Blood, with the caller's texture index and a random
            // angle.
            paintStamp(Type.Blood, stampPos, stampDir, textureNumber, getRandomRadian(), isDirective);
        }

        //スタンプ表示
        public void paintStamp(Type stampType ,OBB stampObb, int textureNumber = 0, bool isDirective = true,
            Stamp.StampBlendMethod blendMode = Stamp.StampBlendMethod.Priority, Stamp.StampChannelMask mask= Stamp.StampChannelMask.A | Stamp.StampChannelMask.R | Stamp.StampChannelMask.G | Stamp.StampChannelMask.B)
        {
            // A stopped controller neither draws nor touches the timers.
            if (IsStopFromParent)
            {
                return;
            }
            //作成
            //ブレンドモードを設定
            foreach(var stamp in Stamps)
            {
                if(stamp != null)
                {
                    // The blend method and mask stay on each Stamp, so later paint calls that
                    // don't set them reuse these values.
                    stamp.BlendMethod = blendMode;
                    stamp.TestChannelMask = mask;
                    stamp.requestDraw(stampObb, textureNumber, isDirective);
                }
            }
            // Re-arms the timer of stampType only after every stamp has been asked to draw.
            onStamp(stampType);
        }

        public void paintStamp(Type type ,vec3 stampPos, vec3 stampDir, RecordSystem.StampOrder order, float angle_rad = 0f, bool isDirective = true) {
            // Nothing happens until Stamps has been collected.
            if(Stamps == null) {
                return;
            }
            //ブレンドモードを設定
            foreach(var stamp in Stamps) {
                stamp.BlendMethod = order.blendMode;
                stamp.TestChannelMask = order.channelMask;
                stamp.NormalAngleBlendStart = order.blendStart;
                stamp.NormalAngleBlendEnd = order.blendEnd;
            }
            // StampObbSize keeps this extent for every later call that builds an OBB. It is
            // changed even when the delegated call then returns early because of IsStopFromParent.
            StampObbSize = order.extent;
            int textureNumber = order.textureIndex;
            paintStamp(type, stampPos, stampDir, textureNumber, angle_rad, isDirective);
        }

        public void paintStamp(Type type,vec3 stampPos,vec3 stampDir, RecordSystem.StampOrder order,OBB obb ,float angle_rad=0f,bool isDirective=true)
        {
            if (Stamps == null)
            {
                return;
            }
            //ブレンドモードを設定
            foreach (var stamp in Stamps)
            {
                stamp.BlendMethod = order.blendMode;
                stamp.TestChannelMask = order.channelMask;
                stamp.NormalAngleBlendStart = order.blendStart;
                stamp.NormalAngleBlendEnd = order.blendEnd;
            }
            // Only the extent of obb is used; the box that is drawn is rebuilt from stampPos and
            // stampDir.
            StampObbSize = obb.Extent;
            int textureNumber = order.textureIndex;
            paintStamp(type, stampPos, stampDir, textureNumber, angle_rad, isDirective);
        }

        public void paintSubStamp(Type stampType, vec3 stampPos, vec3 stampDir, RecordSystem.StampOrder order, float angle_rad = 0f, bool isDirective = true)
        {
            if (Stamps == null)
            {
                return;
            }
            //ブレンドモードを設定
            foreach (var stamp in Stamps)
            {
                //より法線の角度優先のブレンドを行う
                stamp.BlendMethod = Stamp.StampBlendMethod.Normal;
                // Unlike the order overload of paintStamp, the blend method and mask are fixed
                // here instead of taken from order, and the angle passed on is always 0.
                stamp.TestChannelMask = Stamp.StampChannelMask.R;
                stamp.NormalAngleBlendStart = order.blendStart;
                stamp.NormalAngleBlendEnd = order.blendEnd;
            }
            StampObbSize = order.extent;
            // The y extent grows by half, so an order extent of (1, 2, 1) becomes (1, 3, 1).
            StampObbSize.y *= 1.5f;
            paintStamp(stampType, stampPos, stampDir, order.textureIndex, 0f, isDirective);
        }

        //スタンプ表示
        public void paintStamp(Type stampType, vec3 stampPos, vec3 stampDir, 
            int textureNumber = 0, float angle = 0f, bool isDirective = true)
        {
            if (Stamps == null)
            {
                return;
            }
            if (IsStopFromParent)
            {
                return;
            }
            //作成
            //方向ベクトルを回転
            OBB stampObb = MathEx.createObbFromDirection(StampObbSize, stampDir, stampPos, angle);
            if (DevelopDrawObb)
            {
                // The debug normal is the unit direction scaled by extent.y; direction (0, 2, 0)
                // with extent.y 0.5 gives (0, 0.5, 0).
                var nor = MathEx.normalize(stampDir);
                nor *= stampObb.extent.y;
                StampDecalObbDrawer.draw(stampObb, nor, DevelopDrawObbTime);
            }
            foreach(var stamp in Stamps)
            {
                stamp.requestDraw(stampObb, textureNumber, isDirective);
            }
            onStamp(stampType);
        }

        //スタンプのクリア
        public void clearStamp() {
            // Clears the texture of every Stamp; Stamps must already be filled, which doAwake
            // does.
            foreach(var stamp in Stamps) {
                stamp.clearTexture();
            }
        }
        #endregion
        /// <summary>
        /// Runs the timer-driven redraw cycle: it finds the types whose timers fired, restores any
        /// operator state saved earlier, and then masks the channels that did not fire before
        /// requesting a draw.
        /// </summary>
        public override void update() {
            if (IsStopFromParent)
            {
                return;
            }
            bool hasRestored = false;
            int drawBit = 0;
            //タイマーの更新処理
            for(int ii = 0; ii < Timers.Length; ii++) {
                float updateFrame = getUpdateFrame(ii);

                //タイマーのセットされていなかったらセットする(最後の書き込みからの時間を改めて）
                if (Timers[ii].isSet == false) {
                    // A timer that was never armed, or was cleared after firing, is armed with the
                    // full UpdateFrame span once that value is 0 or more.
                    if (updateFrame >= 0) {
                        Timers[ii].setFromFrame(updateFrame, false, TinyTimer.Mode.Up);
                    }
                }
                //経過したら復元状態に以降操作を返したかのチェックを行う
                else if (Timers[ii].checkUpdate(false)) {
                    hasRestored = true;
                    if (updateFrame >= 0) {
                        // The new span is shortened by how far timerFrame passed UpdateFrame,
                        // floored at 0: UpdateFrame 60 with timerFrame 63 gives 60 - 3 = 57, and
                        // timerFrame 58 gives 60 - 0 = 60.
                        float distToResult = Timers[ii].timerFrame - updateFrame;
                        distToResult = math.max(0, distToResult);
                        Timers[ii].setFromFrame(updateFrame - distToResult, false, TinyTimer.Mode.Up);
                    }
                    else {
                        Timers[ii].clear();
                    }
                    // Bit ii marks type ii as due this update: Blood 1, Scar 2, Water 4, Other 8.
                    drawBit |= (1 << ii);
                }
            }


            //状態の復元操作を行う
            lock (LockObject) {
                // Restoring and clearing first means the save below starts from empty Storages and
                // records the unmasked functions, not the Never values set last time. A recovery
                // or wait flagged since the last update postpones this by one call.
                if (IsOperatorSaved && IsRecovery==false && IsRequestWait==false) {
                    for (int ii = 0; ii < Operators.Length; ii++) {
                        var opr = Operators[ii];
                        lock (opr) {
                            Storages[ii].restore(opr);
                            Storages[ii].clear();
                        }
                    }
                    IsOperatorSaved = false;
                }

                //状態の復元が必要な場合
                if (hasRestored && IsRecovery==false && IsRequestWait == false) {

                    // Each operator's compare functions are saved, then the channels of types
                    // whose timers did not fire are set to Never. For example, if Blood and Water
                    // fire, drawBit is 1 | 4 = 5, so G and A become Never.
                    for (int ii = 0; ii < Operators.Length; ii++) {
                        IsOperatorSaved = true;
                        var opr = Operators[ii];
                        lock (opr) {
                            Storages[ii].saveCompareFuncs(opr);

                            if ((drawBit & 1) == 0) {
                                //Blood
                                opr.CompareFuncR = RenderTargetOperator.CompareFunc.Never;
                            }
                            if ((drawBit & 2) == 0) {
                                //Scar
                                opr.CompareFuncG = RenderTargetOperator.CompareFunc.Never;
                            }
                            if ((drawBit & 4) == 0) {
                                //Water
                                opr.CompareFuncB = RenderTargetOperator.CompareFunc.Never;
                            }
                            if ((drawBit & 8) == 0) {
                                //Other
                                opr.CompareFuncA = RenderTargetOperator.CompareFunc.Never;
                            }
                        }
                        // requestDraw runs outside the operator's own lock but still inside
                        // LockObject.
                        opr.requestDraw();
                    }
                }

                // Recovery and wait requests hold off restore and masking for exactly this one
                // update and are then reset.
                IsRecovery = false;
                IsRequestWait = false;
            }

        }
        /// <summary>
        /// The next update then skips both restore and masking.
        /// </summary>
        public void requestWait() {
            lock (LockObject) {
                IsRequestWait = true;
            }
        }
        //処理中はrender target draw (レンダーターゲットの更新処理)処理をさせないように排他処理を行う。
        public void requestRenderTargetDraw(Action process) {
            // LockObject is held across process, the flag and the draw requests. C# locks are
            // re-entrant, so the nested lock in requestWait on the same thread does not block.
            lock (LockObject) {
                if(process != null) {
                    process();
                }
                requestWait();
                foreach(var opr in Operators) {
                    opr.requestDraw();
                }
            }
        }

        //処理中はrender target (レンダーターゲットの更新処理)処理をさせないように排他処理を行う。
        public void synchronizedDoSomethingForRenderTarget(Action process) {
            // Runs process under LockObject only, so it cannot overlap update's save, mask and
            // restore steps; no draw is requested.
            lock (LockObject) {
                if(process != null) {
                    process();
                }
            }
        }

        //綺麗に描く
        public void recoverScar() {
            if (IsStopFromParent)
            {
                return;
            }

            lock (LockObject) {
                // IsRecovery makes the next update skip restore and masking, so the state set here
                // lasts through that update and is restored on the one after.
                IsRecovery = true;

                //スティンプとレンダーターゲットの連動(スリッパ)ネットワークに直接介入して、乱れの復元処理を行う。
                for (int ii = 0; ii < Operators.Length; ii++) {
                    var opr = Operators[ii];
                    lock (opr) {
                        IsOperatorSaved = true;
                        // Saves the first R and G operator and operand and all compare functions.
                        // It then sets the R, B and A compare functions to Never and makes G's
                        // first operator assign 0 before the draw.
                        Storages[ii].saveOperatorsForRecovery(opr);
                        Storages[ii].saveCompareFuncs(opr);
                        opr.CompareFuncR = RenderTargetOperator.CompareFunc.Never;
                        opr.OperatorG[0] = RenderTargetOperator.Op.Assign;
                        opr.OperandG[0] = 0f;
                        opr.CompareFuncB = RenderTargetOperator.CompareFunc.Never;
                        opr.CompareFuncA = RenderTargetOperator.CompareFunc.Never;
                    }
                    opr.requestDraw();
                }
            }
        }
        //スタンプの保存準備に入る(RenderTargetのテクスチャを引き出)
        public void prepareToSave() {
            if (IsStopFromParent)
            {
                return;
            }
            // Without texture serialization there is nothing to read back, so the state is Ready
            // at once.
            if (!IsSerializeTexture) {
                SaveState = SaveStateEnum.Ready;
                return;
            }
            if (Operators == null) {
                Operators = Util.getComponentsInGameObjectOrChildren<RenderTargetOperator>(GameObject);
            }
            var workSerializer = RenderTargetTextureSerializer.Instance;
            // Preparing is set first, so a callback that runs at once (no operators) leaves Ready.
            SaveState = SaveStateEnum.Preparing;
            // This controller is the key that saveStamps later hands to popSaveData.
            workSerializer.serialize(this, Operators, ()=> {
                SaveState = SaveStateEnum.Ready;
            });
        }
        //セーブ情報の取得(必ずRTOのリードバック完了を待つ必要あり)
        public void saveStamps(ref RenderTargetTextureSaveData data) {
            // data is never left null; callers get an empty RenderTargetTextureSaveData when
            // nothing is serialized or the save is not ready.
            if (data == null) {
                data = new RenderTargetTextureSaveData();
            }
            if (!IsSerializeTexture) {
                SaveState = SaveStateEnum.None;
                return;
            }

            // A call before prepareToSave's callback has set Ready logs an error and leaves
            // SaveState unchanged, so a later call can still succeed.
            if (!isReadyToSave) {
                via.debug.errorLine(GameObject, "StampControllerのセーブ準備ができる前にセーブ処理が走りました。スタンプのテクスチャは保存されません");
                return;
            }
            if (Operators == null) {
                Operators = Util.getComponentsInGameObjectOrChildren<RenderTargetOperator>(GameObject);
            }
            var workSerializer = RenderTargetTextureSerializer.Instance;
            data = workSerializer.popSaveData(this);
            // Back to None, so the next save needs a fresh prepareToSave.
            SaveState = SaveStateEnum.None;
        }
        //ドアなどから逆参照された時に各種登録処理をする
        public void setStamps(RenderTargetTextureSaveData data) {
            if (data == null) {
                return;
            }
            if (Operators == null) {
                Operators = Util.getComponentsInGameObjectOrChildren<RenderTargetOperator>(GameObject);
            }
            if (Stamps == null) {
                Stamps = Util.getComponentsInGameObjectOrChildren<Stamp>(GameObject);
            }

            // ClearFlag is turned off on every Stamp before the saved textures are loaded into the
            // operators.
            foreach (var stamp in Stamps) {
                stamp.ClearFlag = false;
            }

            var workSerializer = RenderTargetTextureSerializer.Instance;
            workSerializer.deserialize(Operators, data);
        }

        protected override void doAwake() {
            base.doAwake();

            //子供のStampControllerを探す
            var children = Util.getComponentsInChildren<StampController>(GameObject);
            // Flagged children return early from update, painting, recovery, save preparation and
            // destruction.
            foreach(var child in children) {
                child.Enabled = false;
                child.IsStopFromParent = true;
            }

            Stamps = Util.getComponentsInGameObjectOrChildren<Stamp>(GameObject);

            

            {
                // One timer per Type before Num; only types with an UpdateFrame of 0 or more start
                // armed.
                for(int ii = 0; ii < (int)Type.Num; ii++) {
                    Timers[ii] = new TinyTimer();
                    float updateFrames = getUpdateFrame(ii);
                    if (updateFrames >= 0) {
                        Timers[ii].setFromFrame(updateFrames, false, TinyTimer.Mode.Up);
                    }
                }

                //RTOの可変長データの設定
                Operators = Util.getComponentsInGameObjectOrChildren<RenderTargetOperator>(GameObject);

                // One Storage per operator, matched by index in update and recoverScar.
                Storages = new Storage[Operators.Length];
                for(int ii = 0; ii < Operators.Length; ii++) {
                    Storages[ii] = new Storage();
                }

                //親がない・・つまり、HideFromEditor でも無い場合
                if (IsStopFromParent == false && IsSerializeTexture) {
                    // Detaches every operator's GameObject from its parent.
                    moveOperatorsToRoot();
                }
            }
        }
        protected override void doOnDestroy() {
            base.doOnDestroy();
            if (IsStopFromParent)
            {
                return;
            }
            // After moveOperatorsToRoot the operator objects can sit outside this hierarchy, so
            // each one is destroyed here.
            foreach(var ope in Operators) {
                if(ope != null) {
                    GameObject.destroy(ope.GameObject);
                }
            }
        }
        float getRandomRadian() { 
            // Scales genF32 by 2π to give an angle in radians.
            return via.random.genF32() * (2*math.Pi);
        }
        int getRandomTextNum() {
            // Casting the unsigned value to int can give a negative number, so abs comes before %;
            // the result lies from 0 to MaxTextNum - 1 (10 % 4 = 2), and MaxTextNum must be above
            // 0.
            return via.math.abs((int)via.random.genU32()) % MaxTextNum;
        }

        void onStamp(Type stampType) {
            int stampTypeIndex = (int)stampType;

            // Num and higher have no timer, so an error is logged and nothing is re-armed.
            if (stampTypeIndex >= Timers.Length) {
                via.debug.errorLine("スタンプの種類に対応しきれていません");
                return;
            }

            //全塗りの処理を行う
            TinyTimer tx = Timers[stampTypeIndex];
            float updateFrames = getUpdateFrame(stampTypeIndex);
            float intervalFrames = getIntervalFrame(stampTypeIndex);
            // A negative interval counts as 0. Each stamp restarts the timer at the interval, so
            // with IntervalFrameR 120 a Blood stamp sets a new 120 span.
            intervalFrames = math.max(intervalFrames, 0);
            if (updateFrames >= 0) {
                tx.setFromFrame(intervalFrames, false, TinyTimer.Mode.Up);
            }
        }
        
        //塗り時間を取得する
        float getUpdateFrame(int index) {
            // Index 3 and any other value fall through to the A channel.
            if (index == 0) {
                return UpdateFrameR;
            }
            else if (index == 1) {
                return UpdateFrameG;
            }
            else if (index == 2) {
                return UpdateFrameB;
            }
            else {
                return UpdateFrameA;
            }
        }
        //塗りからの時間を取得する
        float getIntervalFrame(int index) {
            if (index == 0) {
                return IntervalFrameR;
            }
            else if (index == 1) {
                return IntervalFrameG;
            }
            else if (index == 2) {
                return IntervalFrameB;
            }
            else {
                return IntervalFrameA;
            }
        }
        void moveOperatorsToRoot() {
            foreach(var opr in Operators) {
                opr.GameObject.Transform.Parent = null;
            }
        }
        //エディタ用
        public void editorPaintStamp(OBB stampObb, int textureNumber = 0, bool isDirective = true,
            Stamp.StampBlendMethod blendMode = Stamp.StampBlendMethod.Priority) {
            // Collects Stamps on first use and draws with each one; no timer is re-armed and
            // IsStopFromParent is not checked.
            if (Stamps == null) {
                Stamps = Util.getComponentsInGameObjectOrChildren<Stamp>(GameObject);
            }
            foreach (var stamp in Stamps) {
                stamp.requestDraw(stampObb, textureNumber, isDirective);
            }
        }

        #region クラス、列挙型
        /// <summary>
        /// Values 0 to 3 index Timers and map to the R, G, B and A channels; Num is the count, not
        /// a stamp type.
        /// </summary>
        public enum Type {
            Blood,
            Scar,
            Water,
            Other,

            Num,
        }
        /// <summary>
        /// Each nullable field marks whether its value has been saved. A save records a value only
        /// while its field is null, restore writes back only non-null fields, and clear empties
        /// them all. As a result, repeated saves before a restore keep the first state.
        /// </summary>
        class Storage {
            public RenderTargetOperator.CompareFunc? FuncR = null;
            public RenderTargetOperator.CompareFunc? FuncG = null;
            public RenderTargetOperator.CompareFunc? FuncB = null;
            public RenderTargetOperator.CompareFunc? FuncA = null;

            public RenderTargetOperator.Op? OperatorR = null;
            public float? OperandR = null;

            public RenderTargetOperator.Op? OperatorG = null;
            public float? OperandG = null;

            public void clear() {
                FuncR = null;
                FuncG = null;
                FuncB = null;
                FuncA = null;
                OperatorR = null;
                OperandR = null;
                OperatorG = null;
                OperandG = null;
            }
            public void saveCompareFuncs(RenderTargetOperator op) {
                if (FuncR == null) {
                    FuncR = op.CompareFuncR;
                }
                if (FuncG == null) {
                    FuncG = op.CompareFuncG;
                }
                if (FuncB == null) {
                    FuncB = op.CompareFuncB;
                }
                if (FuncA == null) {
                    FuncA = op.CompareFuncA;
                }
            }
            //保存時に値が入っていなかったら値を入れて終わり。復元時に必ず以前の状態に復元できるように保存状態を保持し続ける
            public void saveOperatorsForRecovery(RenderTargetOperator op) {
                if (OperatorR == null) {
                    // Only element 0 of the R and G operator and operand arrays is kept.
                    OperatorR = op.OperatorR[0];
                }
                if (OperandR == null) {
                    OperandR = op.OperandR[0];
                }
                if (OperatorG == null) {
                    OperatorG = op.OperatorG[0];
                }
                if (OperandG == null) {
                    OperandG = op.OperandG[0];
                }
            }

            //特定の値があれば特定の値を復元する
            public void restore(RenderTargetOperator op) {
                if (FuncR != null) {
                    op.CompareFuncR = FuncR.Value;
                }
                if (FuncG != null) {
                    op.CompareFuncG = FuncG.Value;
                }
                if (FuncB != null) {
                    op.CompareFuncB = FuncB.Value;
                }
                if (FuncA != null) {
                    op.CompareFuncA = FuncA.Value;
                }
                if (OperatorR != null) {
                    op.OperatorR[0] = OperatorR.Value;
                }
                if (OperandR != null) {
                    op.OperandR[0] = OperandR.Value;
                }
                if (OperatorG != null) {
                    op.OperatorG[0] = OperatorG.Value;
                }
                if (OperandG != null) {
                    op.OperandG[0] = OperandG.Value;
                }
            }
        }

        /// <summary>
        /// prepareToSave moves the state from None to Preparing and then to Ready (at once when
        /// textures are not serialized), and saveStamps sets it back to None.
        /// </summary>
        enum SaveStateEnum {
            //通常状態      
            None,
            //保存処理中（この状態で、スタンプを常時マスクを作る等の処理は行わないようにしないといけない
            Preparing,
            //保存準備完了（スタンプを出す処理は続行）
            Ready,
        }
        #endregion
    }
}
