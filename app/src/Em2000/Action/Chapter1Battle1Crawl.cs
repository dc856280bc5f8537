/*
 * Runs the crawl toward the player as a tag-driven state machine. The idle crawl waits until the
 * player is within 5 and in sight, then asks the player for its stairs-down action and switches to
 * the slow loop. The slow loop moves to the fast loop once the status allows cancelling to move,
 * and the fast loop homes on the move command. Meanwhile the player's camera FOV is pulled toward
 * a minimum as distance shrinks, until the fast loop releases it, and start and end pair up the
 * weapon, crawling, ground-alignment and player-request state.
 */
using via;
using via.motion;
using app.Command;
using static app.Weapon;

namespace app.Em2000.Action {

	public class Chapter1Battle1Crawl : Base {

		public class Tag {
			public static readonly uint CrawlIdle = MotionDelegate.makeHash("Battle1CrawlIdle");
			public static readonly uint CrawlSlowLoop = MotionDelegate.makeHash("Battle1CrawlSlowLoop");
			public static readonly uint CrawlFastLoop = MotionDelegate.makeHash("Battle1CrawlFastLoop");
		}

        public override int ID { get { return 2; } }


        public override uint commandID { get { return Em2000CommandID.Chapter1Battle1Crawl; } }

        public override int Category { get { return 1; } }


        /// <summary>
        /// Re-requesting the crawl itself is refused and the stairs throw is always allowed, ahead
        /// of Base's checks.
        /// </summary>
        public override bool isPermitToNext(ActionCode next) {
            if (next.No == ID) {
                return false;
            }

            if (next.No == (int)ActionNo.Chapter1Battle1ThrowStairs) {
                return true;
            }

            return base.isPermitToNext(next);
        }

        /// <summary>
        /// Always enters at the idle crawl tag; the two loops are reached only from Run.
        /// </summary>
        public override bool request(ActionCode actionCode) {
			return requestAction(Tag.CrawlIdle, commandID, getRotateSpeed());
        }

		public override void start(ActionCode actionCode) {
            base.start(actionCode);

            MyEquipManager.equipWeapon(WeaponID.Hand, CharacterDefine.Hand.Right);
           
            // Target is used here and in end without a null check, so the crawl needs a target
            // from ready. Its camera FOV at this moment is the value the forced FOV blends from.
            PlayerCamera = (Target.getComponent(typeof(PlayerCamera)) as PlayerCamera);
            this.PlayerStartCameraFOV = PlayerCamera.CameraFov;

            IsForceFOV = true;
            
            MyAction.isCrawling = true;

            //クロールしはじめたら地面に対して垂直化
            this.MyMovementController.IsVerticalToGround = true;
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {

            BasicAnimController.registerNormalMoveAction(Tag.CrawlIdle, MotionGroupIDList.em2000.Chapter1Battle1CrawlIdle, MotionGroupIDList.em2000.Chapter1Battle1CrawlIdle);
            BasicAnimController.registerNormalMoveAction(Tag.CrawlSlowLoop, MotionGroupIDList.em2000.Chapter1Battle1CrawlLoop, MotionGroupIDList.em2000.Chapter1Battle1CrawlLoop);
            BasicAnimController.registerNormalMoveAction(Tag.CrawlFastLoop, MotionGroupIDList.em2000.Chapter1Battle1CrawlFastLoop, MotionGroupIDList.em2000.Chapter1Battle1CrawlFastLoop);

            param.Hashes.Add(Tag.CrawlIdle);
            param.Hashes.Add(Tag.CrawlSlowLoop);
            param.Hashes.Add(Tag.CrawlFastLoop);

            param.Enter = (arg) => {
                //最初のクロール開始時にタイムライン再生指定
                if (arg.TagHash == Tag.CrawlSlowLoop) {
                    // Entering the slow loop is the only place in this action that sets a timeline
                    // state.
                    MyAction.timeLineStateNo = MyThink.battleDirective.timeLineStateNo.Chapter1Battle1CrawlStart;
                }
            };

            param.Run = (arg) => {
                // Distance is measured once per frame and shared by the tag logic and the FOV
                // update below.
                float distance = getDistanceToTargetRoot();
                
                if (arg.TagHash == Tag.CrawlSlowLoop) {
                    if(MyStatus.IsCancelToMove) {
                        // Forced FOV is dropped before switching, so from here on updateForceFOV
                        // keeps clearing it instead.
                        IsForceFOV = false;
                        requestAction(Tag.CrawlFastLoop, commandID, getRotateSpeed());
                    }
                } else if(arg.TagHash == Tag.CrawlIdle) {
                    //クロールアイドルのループアニメ
                    //プレイヤが一定面に（上り階段より低い面）に落ちたら、派生モーションを流す
                    //クロールループ（ゆっくり）を開始
                    if(distance <= 5f && MyStatus.isTargetInsight) {

                        PlayerExternalRequestController playerExternalRequestController = Target.getComponent<PlayerExternalRequestController>();

                        if (null != playerExternalRequestController) {
                            playerExternalRequestController.RequestAction = PlayerExternalRequestController.Action.Chapter1_Battle1_DownStairs;
                        }

                        requestAction(Tag.CrawlSlowLoop, commandID, getRotateSpeed());
                    }
                } else {

                    //それ以外normal状態で走らない
                    updateHomingMove(getRotateSpeed());
                }

                updateForceFOV(distance);
            };

            param.Exit = (arg) => {

            };
        }

        public override void end() {

            base.end();
            // Undoes start: the FOV reset, ground alignment, the crawling flag and the player's
            // requested action are all reset here.
            this.PlayerCamera.clearForceNormalFov(MyThink.battleDirective.chapter1Battle1.CrawlEndResetFOVInterpolateTime);

            //クロール終了
            MyMovementController.IsVerticalToGround = false;
            MyAction.isCrawling = false;

            //クロール外置きアクションを禁止にする
            PlayerExternalRequestController playerExternalRequestController = Target.getComponent<PlayerExternalRequestController>();

            if (null != playerExternalRequestController) {
                playerExternalRequestController.RequestAction = PlayerExternalRequestController.Action.Empty;
            }
        }

        PlayerCamera PlayerCamera;

        /// <summary>
        /// クロール開始から、適切なレートでカメラの視野角を詰める。
        /// </summary>
        /// <param name="distance">Distance.</param>
        void updateForceFOV(float distance) {

            if(PlayerCamera == null) {
                return;
            }

            if(IsForceFOV) {

                // Maps distance to a rate from 0 at CrawlStartInRange to 1 at CrawlMinFOVRange.
                // Example with range 2 and start 10: a distance of 6 gives 1 − 4/8 = 0.5, halfway
                // between the starting FOV and CrawlMinFOV, and distances of 10 or more clamp to
                // the starting FOV.
                float rate = 1f - ((distance - MyThink.battleDirective.chapter1Battle1.CrawlMinFOVRange) / (MyThink.battleDirective.chapter1Battle1.CrawlStartInRange - MyThink.battleDirective.chapter1Battle1.CrawlMinFOVRange));
                rate = math.clamp(rate, 0f, 1f);

                float fov = math.lerp(PlayerStartCameraFOV, MyThink.battleDirective.chapter1Battle1.CrawlMinFOV, rate);
                PlayerCamera.setForceNormalFov(fov, 0.1f);
            } else {

                // The clear is reissued every frame with the same reset time once forcing stops.
                PlayerCamera.clearForceNormalFov(MyThink.battleDirective.chapter1Battle1.CrawlEndResetFOVInterpolateTime);
            }
        }

        /// <summary>
        /// True from start until the slow loop is cancelled into the fast loop.
        /// </summary>
        bool IsForceFOV;
        float PlayerStartCameraFOV;
    }
}
