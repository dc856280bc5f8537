/*
 * Looks up a character by ObjectID when the action starts, then on each update either turns it
 * toward an unobstructed direction or waits until sphere casts around it all miss terrain. start
 * resolves the character and sets Condition. update fails the action whenever that lookup failed,
 * and otherwise dispatches on Type. Direction mode ends the action only after a search reports a
 * hit and the character has been turned; otherwise it searches again next update. SpaceCheck mode
 * never moves the character and repeats its casts each update until all of them are clear.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace app.fsm {
    /// <summary>
    /// update and its helpers read CharacterObject without a null check; they depend on Condition
    /// being true only when findCharacter actually found the character.
    /// </summary>
    [via.attribute.DisplayName("appFsm.AdjustSafeSpace")]
    [via.attribute.Description("キャラクターの周囲から空いている空間を捜索し、座標や角度を補正する")]
    public class AdjustSafeSpace : via.fsm.Action {
        /// <summary>
        /// 対象キャラクターID
        /// </summary>
        [via.attribute.DataMember]
        [via.attribute.Description("対象キャラクターID")]
        ObjectID CharacterObjectID = new ObjectID();

        /// <summary>
        /// 検索タイプ
        /// </summary>
        [via.attribute.DataMember]
        [via.attribute.Description("検索方法")]
        FindType Type;

        /// <summary>
        /// 向きを変更する条件
        /// </summary>
        [via.attribute.Description("方向設定")]
        public DirectionParam DirectionCheck = new DirectionParam();

        /// <summary>
        /// スペースをチェックする条件
        /// </summary>
        [via.attribute.Description("スペースチェックの設定")]
        public SpaceCheckParam SpaceCheck = new SpaceCheckParam();

        /// <summary>
        /// 検索タイプの列挙体
        /// </summary>
        public enum FindType {
            /// <summary>
            /// Turns the character about its Y axis by the angle that findSafeDirectionAngle
            /// returns, using the DirectionCheck settings.
            /// </summary>
            Direction,  // 方向指定で検索
            /// <summary>
            /// Waits, without moving the character, until sphere casts toward every point in
            /// SpaceCheck.OffsetTbl miss terrain.
            /// </summary>
            SpaceCheck, // スペースチェック
        }

        /// <summary>
        /// パラメータ基底クラス
        /// </summary>
        public class BaseParam {
            /// <summary>
            /// デバッグ表示するか
            /// </summary>
            [via.attribute.Description("デバッグ描画するか")]
            public bool IsDebugDraw;

            public BaseParam() { }
        }
        
        /// <summary>
        /// 方向を探すときのパラメータ
        /// </summary>
        public class DirectionParam : BaseParam {
            /// <summary>
            /// 半径
            /// </summary>
            [via.attribute.Description("半径")]
            public float Radius = 1.0f;

            /// <summary>
            /// 前方向の空けておく距離
            /// </summary>
            [via.attribute.Description("前方向の確保距離")]
            public float FrontLength = 1.5f;

            /// <summary>
            /// 後ろ方向の空けておく距離
            /// </summary>
            [via.attribute.Description("後ろ方向の確保距離")]
            public float BackLength = 1.0f;

            /// <summary>
            /// 検索する範囲
            /// </summary>
            [via.attribute.Description("検索する範囲(角度)")]
            public float SpreadAngle = 360;

            /// <summary>
            /// 修正時にカメラをリセットするか
            /// </summary>
            [via.attribute.Description("補正時にカメラをリセットするか")]
            public bool IsCameraReset = true;
        }

        /// <summary>
        /// スペースをチェックするときのパラメータ
        /// </summary>
        public class SpaceCheckParam : BaseParam {
            /// <summary>
            /// 半径
            /// </summary>
            [via.attribute.Description("半径")]
            public float Radius = 0.1f;

            /// <summary>
            /// キャラ位置からのオフセット座標(Xは左右の間隔)
            /// </summary>
            [via.attribute.Description("オフセット")]
            public List<via.vec3> OffsetTbl = new List<via.vec3>();
        }
        
        /// <summary>
        /// 前に進むか
        /// </summary>
        private bool Condition { get; set; }

        /// <summary>
        /// キャラクタオブジェクト
        /// </summary>
        private via.GameObject CharacterObject;

        /// <summary>
        /// start only resolves the character; no adjustment or check happens until the first
        /// update.
        /// </summary>
        public override void start(via.fsm.ActionArg arg) {
            findCharacter(arg);
        }

        /// <summary>
        /// Condition is set only in findCharacter, so a lookup that failed at start makes every
        /// later update fail the action.
        /// </summary>
        public override void update(via.fsm.ActionArg arg) {
            // 条件判定
            if (!Condition) {
                arg.notifyActionFailed();
                return;
            }

            switch (Type) {
                case FindType.Direction:
                    adjustDirection(arg);
                    break;
                case FindType.SpaceCheck:
                    spaceCheck(arg);
                    break;
            }
        }
        /// <summary>
        /// キャラクター捜索
        /// </summary>
        /// <param name="arg">ActionArg</param>
        private void findCharacter(via.fsm.ActionArg arg) {
            // ID中から指定キャラを発見する
            CharacterObject = app.SingletonBehavior<ObjectManager>.Instance.findObjectWithContainer(CharacterObjectID, true);

            // キャラクター探索に失敗したら早期リターン
            if (CharacterObject == null) {
                // A missing character is recorded here and reported by update as a failed action,
                // not in start.
                Condition = false;
                return;
            }

            // キャラクター羅に成功していたら条件を満たしているものとする
            Condition = true;
        }
        /// <summary>
        /// 方向を探して補正する
        /// </summary>
        /// <param name="arg">ActionArg</param>
        private void adjustDirection(via.fsm.ActionArg arg) {
            // The search is centred on the world position. The front and back probes lie along the
            // character's Z axis, scaled by FrontLength (1.5 by default) and by BackLength negated
            // (1.0 by default, so -1.0). SpreadAngle is given in degrees and converted to radians,
            // so the default 360 becomes 2π.
            via.vec3 position = CharacterObject.Transform.Position;

            // 範囲内にヒットしているか
            bool isHit = false;
            // 範囲内の空間がヒットしていない向き角度を探して、その向き角度を返す
            float angle = app.Collision.Space.findSafeDirectionAngle(position,
                                                                     DirectionCheck.Radius,
                                                                     (CharacterObject.Transform.AxisZ * DirectionCheck.FrontLength),
                                                                     (CharacterObject.Transform.AxisZ * -DirectionCheck.BackLength),
                                                                     via.math.deg2rad(DirectionCheck.SpreadAngle),
                                                                     ref isHit);
            
            // 範囲内からのレイにもヒットしなかったなら早期リターン
            if (!isHit) {
                // No hit means no turn; the action stays running and the search repeats on the
                // next update.
                return;
            }

            // 角度を変更する
            CharacterObject.Transform.EulerAngle = new via.vec3(CharacterObject.Transform.LocalEulerAngle.x,
                                                                CharacterObject.Transform.LocalEulerAngle.y + angle,
                                                                CharacterObject.Transform.LocalEulerAngle.z);

            // カメラをリセットするフラグが立っているなら
            if (DirectionCheck.IsCameraReset) {
                // プレイヤーのカメラを取得
                PlayerCamera camera = CharacterObject.getComponent<PlayerCamera>();
                // The turn above adds angle to the local Y Euler angle and keeps X and Z as they
                // are. The camera reset only happens when the character carries a PlayerCamera,
                // which is fetched again for the call.
                if (camera != null) {
                    // カメラをリセットする
                    CharacterObject.getComponent<PlayerCamera>().resetRotation();
                }
            }

            // 終了
            arg.notifyActionEnd();
        }
        /// <summary>
        /// スペースチェックをしてクリアするまで繰り返し
        /// </summary>
        /// <param name="arg">ActionArg</param>
        private void spaceCheck(via.fsm.ActionArg arg) {
            // 全ての位置でヒットしていないか？
            bool isClear = true;

            // キャラクターのワールドトランスフォーム
            via.mat4 m = CharacterObject.Transform.WorldMatrix;
            // pos is the translation part of the world matrix. Each offset is transformed by the
            // full matrix, so an X offset lands beside the character and turns with it.
            via.vec3 pos = app.MathEx.getPosition(m);

            // オフセット分だけ繰り返す
            foreach (via.vec3 vOffset in SpaceCheck.OffsetTbl) {
                // ワールドスペースに変形させる
                via.vec3 vWorld = app.MathEx.multiply(m, vOffset);

                // 上下方向用にキャラクターとY座標を一致させる
                via.vec3 vChar = pos;
                // Giving the cast start the offset point's height makes each cast horizontal, from
                // the character's axis out to the point. For example, with an identity matrix and
                // offset (0.3, 1.0, 0), the cast runs from (0, 1, 0) to (0.3, 1, 0).
                vChar.y = vWorld.y;

                // キャラクターから球の中心座標へのレイ
                if (SingletonBehavior<app.Collision.CollisionSystem>.Instance.castSphere(SpaceCheck.Radius,
                                                        vChar,
                                                        vWorld,
                                                        app.Collision.CollisionSystem.Filter.TerrainCheckDefault,
                                                        false)) {
                    // 一つでもヒットしているならクリアしていない
                    isClear = false;
                    // A single hit fails the whole check, so the remaining offsets are skipped for
                    // this update.
                    break;
                }
            }

            // クリアしていたなら終了する
            if (isClear) {
                // When not clear, the action stays running and the same casts are retried next
                // update. An empty OffsetTbl counts as clear and ends the action at once.
                arg.notifyActionEnd();
            }
        }
    }
}
