/*
 * Drives an Em3000 enemy's get-down action through three motion tags. On the start tag it picks
 * the nearest enemy-exist zone and begins interpolating the owner toward that zone's horizontal
 * position and rotation. Once the landing motion ends, it chooses a follow-up direction from where
 * the player stands, and on the end tag it marks the action finished. The player captured at start
 * is reused in the landing step, and the interpolation advances on every Run call.
 */
namespace app.Em3000.Action
{
    public class GetDown : Base
    {
        public class Tag
        {
            public static readonly uint GetDownStart = MotionDelegate.makeHash("GetDownStart");
            public static readonly uint GetDownLanding = MotionDelegate.makeHash("GetDownLanding");
            public static readonly uint GetDownEnd = MotionDelegate.makeHash("GetDownEnd");
        }

        // アクションの登録用のID
        public override int ID
        {
            get { return (int)ActionNo.GetDown; }
        }

        // コマンド識別ID
        public override uint commandID
        {
            get { return Command.Em3000CommandID.GetDown; }
        }

        /// <summary>
        /// Set once at GetDownStart and stepped in Run, it moves Owner.Transform toward _PosLerpPos
        /// and _PosLerpQuat over _PosLerpTime.
        /// </summary>
        private PosLerp _PosLerp = new PosLerp();
        private via.vec3 _PosLerpPos;
        private via.Quaternion _PosLerpQuat;
        private float _PosLerpTime = 0.3f;
        /// <summary>
        /// Captured at GetDownStart so the landing step can compare directions; it is not refreshed
        /// under the other tags.
        /// </summary>
        private via.GameObject _Player;

        public override bool isPermitToNext(ActionCode next)
        {
            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode)
        {
            // アクションエンド設定(オートアクションの場合)
            IsAutoActionEnd = false;

            RequestParam.TagHash = Em3000ActionTag.GetDown;

            return requestAction();
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            // All three tags share one Enter and one Run handler, so each handler branches on
            // arg.TagHash.
            param.Hashes.Add(Tag.GetDownStart);
            param.Hashes.Add(Tag.GetDownLanding);
            param.Hashes.Add(Tag.GetDownEnd);

            param.Enter = (arg) => {

                // Cleared when any of the three tags is entered, not only the start tag.
                MyAction.IsWalkEnd = false;
                // The start branch also resets all four direction flags to false, so the landing
                // step begins with none set before it turns exactly one on.
                if (arg.TagHash == Tag.GetDownStart)
                {
                    _Player = SingletonBehavior<ObjectManager>.Instance.getPlayer();

                    // モーション反映
                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bForward, false, 0);
                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bRight, false, 0);
                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bLeft, false, 0);
                    MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bBack, false, 0);

                    // 移動地点検索
                    MyAction.EnemyExistZoneGroup = MyAction.EnemyExistZone.findNearlyEnemyExist(Owner);
                    
                    // 補間処理初期化
                    _PosLerpPos = new via.vec3(MyAction.EnemyExistZoneGroup.GameObject.Transform.Position.x, Owner.Transform.Position.y, MyAction.EnemyExistZoneGroup.GameObject.Transform.Position.z);
                    _PosLerpQuat = MyAction.EnemyExistZoneGroup.GameObject.Transform.LocalRotation;
                    // Starts from the owner's current transform; with the zone at (5, 2, 8) and
                    // the owner at height 0, the target is (5, 0, 8), reached together with the
                    // zone's local rotation over 0.3.
                    _PosLerp.set(Owner.Transform, _PosLerpPos, _PosLerpQuat, _PosLerpTime);
                }

                return;
            };
            param.Run = (arg) =>
            {
                if (arg.TagHash == Tag.GetDownLanding)
                {
                    // The direction is chosen only after the landing motion on this layer has
                    // finished, and it is chosen again on each Run while isMotionEnd stays true.
                    if(MyMotionManager.isMotionEnd(arg.LayerIndex))
                    {
                        
                        // The checks run in the order front, right, left, so a player who passes
                        // several of them gets the first; back is the fallback when none match.
                        if (MathEx.isFrontDeg(Owner.Transform, _Player.Transform.Position, 90f))
                        {
                            // どちらのモーションにも行かないとエンド側に飛ぶので飛んだ側でスルー
                            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bForward, true, 0);
                        }
                        else if (MathEx.isRightDeg(Owner.Transform, _Player.Transform.Position, 90f))
                        {
                            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bRight, true, 0);
                        }
                        else if (MathEx.isLeftDeg(Owner.Transform, _Player.Transform.Position, 90f))
                        {
                            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bLeft, true, 0);
                        }
                        else
                        {
                            MyMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bBack, true, 0);
                        }
                    }
                }else if (arg.TagHash == Tag.GetDownEnd)
                {
                    // Either the sequence ending on this layer or the smooth animator reporting
                    // that it is near its end is enough to finish the action.
                    if (isSeqEnd(arg.LayerIndex) || MySmoothAnimator.isNearlyEndExecuting)
                    {
                        isActionEnd = true;
                    }
                }

                // Runs after the tag branches for every registered tag, so the interpolation keeps
                // advancing through landing and end.
                _PosLerp.update();
                return;
            };

        }


        public override void end()
        {
            base.end();
        }
    }
}
