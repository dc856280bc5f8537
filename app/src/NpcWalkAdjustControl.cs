/*
 * Pulls an NPC toward positions taken from WalkAdjList while a motion carrying the WalkAdj tag
 * plays. Each entry into the tag advances to the next list item. For up to 300 motion frames, each
 * run then lerps the object's transform a small step toward where the root joint would be if the
 * motion had been played from that item's transform.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;

namespace app
{
    /// @brief NPCのデフォ位置へ戻る時の補正をかけるクラス
    public abstract class NpcWalkAdjustControl : DoomsUpdater
    {
        private static readonly float WalkAdjTotalFrame = 300f;
        private static readonly float WalkAdjLerpRate = 0.01f;

        private static class MotionTagHash
        {
            public static readonly uint WalkAdj = MotionDelegate.makeHash("WalkAdj");
        }
        
        [DescriptionAttribute("歩き開始位置")]
        public List<GameObjectRef> WalkAdjList = new List<GameObjectRef>();
        /// <summary>
        /// Set to -1 in doStart; each tag entry increments it first, so the first entry uses item
        /// 0, and it never goes back, so once it is past the end of the list no further adjustment
        /// happens.
        /// </summary>
        private int WalkAdjIndex;
        private Motion Motion;
        private MotionManager MotionManager;

        protected override void doStart()
        {
            base.doStart();

            MotionManager = GameObject.getComponent<MotionManager>();
            if (MotionManager != null)
            {
                MotionManager.addOwnerDelegates(registerWalkAdjProcess);
                MotionManager.prepareForReference();
            }

            Motion = GameObject.getComponent<Motion>();
            WalkAdjIndex = -1;
        }

        /// <summary>
        /// 歩きを適用するタグを登録
        /// </summary>
        private void registerWalkAdjProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionTagHash.WalkAdj);
            param.ExitMode = MotionDelegate.ExitModeEnum.TransitionOfMotion;

            // 開始位置用のオブジェクト
            GameObject AdjPosObj = null;

            // AdjPosObj is captured by both Enter and Run, so one value is shared across every use
            // of this registration; Enter resets it to null before choosing.
            param.Enter = (arg) =>
            {
                // エントリ一で対象の歩き補正位置を記録しておく
                AdjPosObj = null;

                // 対象の補正位置を保持しておくよ
                WalkAdjIndex++;
                // An item is used only if the list has one at this index and Motion has at least
                // one private layer.
                if (WalkAdjList.Count > WalkAdjIndex && Motion.PrivateLayer.Count > 0)
                {
                    AdjPosObj = WalkAdjList[WalkAdjIndex].Target;
                }
            };

            param.Run = (arg) =>
            {
                if (AdjPosObj == null)
                {
                    return;
                }

                var frame = MotionManager.getMotionFrame(0);

                // ある程度離れたら補正をやめる
                if (frame > WalkAdjTotalFrame)
                {
                    // Past frame 300 of layer 0 each run does nothing, but the chosen item stays
                    // selected.
                    return;
                }

                var localPos = new vec3(0, 0, 0);
                var localRot = new Quaternion(0, 0, 0, 1);
                
                // 取れなかったらこの設定を使用しない物とする
                if (MotionManager.calcWorldPosRot(HumanJoint.Hash.root, 0, 50, frame, out localPos, out localRot) == true) 
                {
                    var targetPos = AdjPosObj.Transform.Position;
                    var targetRot = AdjPosObj.Transform.Rotation;

                    // localPos is rotated by the target's rotation and offset by its position to
                    // place the motion's root in world space.
                    var motionPos = targetPos + MathEx.multiplyNormal(targetRot, localPos);
                    var motionRot = localRot * targetRot;

                    // 遷移補正が入らないと想定した時のモーション位置の場所と現在地からの補正値をとる
                    GameObject.Transform.Position = vector.lerp(GameObject.Transform.Position, motionPos, WalkAdjLerpRate);
                    // Position and rotation each move 1 percent of the remaining gap per run; e.g.
                    // a target 2 units away gives a 0.02 step, so the pull is gradual.
                    GameObject.Transform.Rotation = quaternion.lerp(GameObject.Transform.Rotation, motionRot, WalkAdjLerpRate);
                }
                else
                {
                    // A failed pose calculation drops the item for the rest of this tag entry.
                    AdjPosObj = null;
                    return;
                }
                
            };

            param.Exit = (arg) =>
            {
            };
        }
    }
}
