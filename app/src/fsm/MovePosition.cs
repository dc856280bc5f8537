/*
 * Moves one object onto another's position and rotation over LerpSec seconds. start resolves both
 * objects, each from a GameObjectRef and else by lookup, and records both poses; update advances
 * elapsed time and interpolates until the rate reaches 1, then ends the action. Each step also
 * keeps a player's camera in line and warps the movement controller, or pauses cloth on large
 * jumps.
 */
using System;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// キャラクタの位置を移動させる
    /// </summary>
    [DisplayName("appFsm.MovePosition")]
    public class MovePosition : via.fsm.Action
    {
        [DataMember]
        ObjectID GameObjID = new ObjectID();

        [DataMember]
        ObjectManager.SelectableContainerObjectName GameObjContainer
            = new ObjectManager.SelectableContainerObjectName();

        /// <summary>
        /// Any value other than an empty string selects lookup by GameObjID and this name; an empty
        /// one falls back to GameObjContainer.
        /// </summary>
        public string GameObjName;

        public GameObjectRef GameObj;
        protected GameObject GameObjObj;

        [DataMember]
        ObjectManager.SelectableContainerObjectName EndPosObjContainer
            = new ObjectManager.SelectableContainerObjectName();

        public GameObjectRef EndPosObj;
        protected GameObject EndPosObjObj;

        /// <summary>
        /// Zero snaps to the end pose inside start and ends the action at once.
        /// </summary>
        public float LerpSec;
        /// <summary>
        /// Seconds accumulated since start, reset there.
        /// </summary>
        private float nowtime;


        private vec3 startPos;
        private Quaternion startRot;
        private vec3 endPos;
        private Quaternion endRot;

        /// <summary>
        /// True only when both objects were found; without it nothing moves, though update still
        /// ends the action once time runs out.
        /// </summary>
        private bool IsInit;
        private Havok.ClothPauseControl ClothPauseControl;

        public override void start(ActionArg arg)
        {
            nowtime = 0f;
            IsInit = false;
            GameManager.getGameObject(GameObj, ref GameObjObj);
            if (GameObjObj == null)
            {
                if (GameObjName != "")
                {
                    GameManager.getCharacter(GameObjID, GameObjName, ref GameObjObj);
                }
                else
                {
                    GameManager.getCharacter(GameObjID, GameObjContainer, ref GameObjObj);
                }
            }

            GameManager.getGameObject(EndPosObj, ref EndPosObjObj);
            if (EndPosObjObj == null)
            {
                GameManager.getCharacter(null, EndPosObjContainer, ref EndPosObjObj);
            }

            if (GameObjObj != null && EndPosObjObj != null)
            {
                IsInit = true;

                startPos = GameObjObj.Transform.Position;
                startRot = GameObjObj.Transform.Rotation;

                endPos = EndPosObjObj.Transform.Position;
                endRot = EndPosObjObj.Transform.Rotation;
                
                ClothPauseControl = GameObjObj.getComponent<Havok.ClothPauseControl>();

                if (LerpSec == 0f)
                {
                    updateMovePosition(1f);
                    arg.notifyActionEnd();
                }
            }
        }

        public override void update(ActionArg arg)
        {
            // Skips frames after the action has ended, including the LerpSec zero case finished in
            // start.
            if (arg.DoneAction) return;

            nowtime += Application.ElapsedSecond;

            float rate = 1f;
            if (LerpSec != 0f)
            {
                // Example: LerpSec 2 after 0.5 s gives 0.25; at 2.3 s the rate is 1.15 and is
                // clamped to 1 below, writing the exact end pose.
                rate = nowtime / LerpSec;
            }

            if (rate > 1f) rate = 1f;
            if (GameObjObj != null && IsInit)
            {
                updateMovePosition(rate);
            }

            // The clamp makes this exact compare reliable, so the action ends on the frame the end
            // pose is written.
            if (rate == 1f)
            {
                arg.notifyActionEnd();
            }
        }

        private void updateMovePosition(float rate) {

            vec3 oldPos = GameObjObj.Transform.Position;

            // 最後は値ぴったりにすることで位置を安定する
            if (rate == 1f)
            {
                GameObjObj.Transform.Position = endPos;
                GameObjObj.Transform.Rotation = endRot;
            }
            else
            {
                GameObjObj.Transform.Position = vector.lerp(startPos, endPos, rate);
                GameObjObj.Transform.Rotation = quaternion.lerp(startRot, endRot, rate);
            }

            //プレイヤーが対象の場合、移動と共に視点の向き等も変更
            IPlayerOrder PlayerOrder;
            if (GameObjObj == GameManager.getPlayer())
            {
                PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(GameObjObj);
                if (PlayerOrder != null)
                {
                    // Moves the player through its order interface together with the camera, after
                    // the transform write.
                    PlayerOrder.setPositionWithCamera(GameObjObj.Transform.Position);
                    PlayerOrder.setRotationWithCamera(GameObjObj.Transform.Rotation);
                }
            }
            
            MovementController control = GameObjObj.getComponent<MovementController>();
            if (control != null)
            {
                // Objects with a MovementController are warped instead of having their cloth
                // paused.
                control.warp();
            }
            else
            {
                // 移動量が大きい場合は布を一時停止するようにする
                if (MathEx.lengthSq(GameObjObj.Transform.Position - oldPos) > 0.05f * 0.05f)
                {
                    // Squared lengths are compared with 0.05 squared (0.0025): a 0.04 step gives
                    // 0.0016 and no pause, a 0.1 step gives 0.01 and pauses cloth.
                    setClothPause();
                }
            }
        }

        /// <summary>
        /// 服ごとの Cloth を一時的に固定化する
        /// </summary>
        private void setClothPause()
        {
            if (ClothPauseControl != null)
            {
                ClothPauseControl.pause();
            }
        }

    }

}
