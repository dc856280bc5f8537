/*
 * Drives the player's half of a grapple with an enemy whose character status is IEm3000Status, on
 * top of PlayerGrappleBase. doAwake registers one handler per motion tag group with addProcess and
 * caches the player components that every handler shares. Each handler adds its tag hashes to the
 * given param and assigns Enter, Run or Exit delegates. Most Run delegates call endGrapple once
 * the enemy's sequence track reports its end; a few turn or slide the player with lerps instead.
 * preProcess caches the enemy's TimeLineKicker, and lateUpdate ends the grapple early when the
 * enemy stops drawing or dies.
 */
namespace app
{
    [via.attribute.MenuCategory("Behavior/Player/")]
    public class PlayerGrappleEm3000 : PlayerGrappleBase
    {
        /// <summary>
        /// Calls base.doAwake first, then registers the tag handlers, then caches components. Each
        /// process method runs once here, so any locals it captures in its lambdas (PosLerp
        /// instances, flags) live for the whole life of this component.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            this.addProcess(this.processAimResistance);
            this.addProcess(this.processTurn);
            this.addProcess(this.processHeadButt);
            this.addProcess(this.processKnee);
            this.addProcess(this.processKneeDown);

            this.addProcess(this.processMountStart);
            this.addProcess(this.processMountResist);
            this.addProcess(this.processMountEscape);
            this.addProcess(this.processMountEnd);

            this.addProcess(this.processNeckSlash);
            this.addProcess(this.processNoNeckSlash);
            this.addProcess(this.processCutLeg);
            this.addProcess(this.processCutLegRemedy);
            this.addProcess(this.processClimax);

            this.addProcess(this.processShovelLiftStart);
            this.addProcess(this.processShovelLiftResist);
            this.addProcess(this.processShovelLiftEscape);
            this.addProcess(this.processShovelLiftEnd);
            this.addProcess(this.processShovelLiftDown);

            this.addProcess(this.processFinishMove);
            this.addProcess(this.processFinishNeck);
            this.addProcess(this.processThrowR);

            this.addProcess(this.processThrowL);
            this.addProcess(this.processGetOut);
            this.addProcess(this.processCutting);
            this.addProcess(this.processCuttingBack);
            this.addProcess(this.processShotGunGuard);
            this.addProcess(this.processBattleOfSaw);
            this.addProcess(this.processEm8000CuttingHead);
            this.addProcess(this.processEm8000CuttingFinal);

            // The ! operator only silences nullable warnings and adds no runtime check, so a
            // missing component still leaves its field null.
            this.MyMovementController = base.GameObject.getComponent<MovementController>()!;
            this.MyCharacterController = base.GameObject.getComponent<via.physics.CharacterController>()!;
            this.MyEquipManager = base.GameObject.getComponent<EquipManager>()!;
            this.MyInventory = base.GameObject.getComponent<Inventory>()!;
            // Takes the camera from a PlayerCamera component when one exists and holds a camera;
            // otherwise it falls back to CameraManager's main camera. shoot builds its aim ray
            // from whichever camera ends up here.
            var playerCamera = base.GameObject.getComponent<PlayerCamera>();
            if(playerCamera != null)
            {
                this.MyCamera = playerCamera.camera;
            }
            if(this.MyCamera == null)
            {
                this.MyCamera = CameraManager.Instance.mainCamera;
            }
        }

        protected override void preProcess()
        {
            base.preProcess();

            // EnemyGrapple is dereferenced with ! and so must already be set when preProcess runs.
            // The kicker is searched in the enemy's children and may be null; processFinishMove
            // checks for that before using it.
            this.Em3000TimeLineKicker = this.EnemyGrapple!.GameObject.getComponentInChildren<TimeLineKicker>();
        }

        public override void lateUpdate()
        {
            base.lateUpdate();

            // Two independent ways the grapple ends early, checked every late update while
            // grappling. If the enemy object stops drawing, the player side ends, and the enemy is
            // forced out only if it is still updating. If the enemy's status reports IsDead, both
            // sides are ended unconditionally.
            if (this.isGrapple && this.EnemyGrapple != null)
            {
                if (!this.EnemyGrapple.GameObject.DrawSelf)
                {
                    this.endGrapple();
                    if (this.EnemyGrapple.GameObject.UpdateSelf)
                    {
                        this.EnemyGrapple.endForceGrapple();
                    }
                }

                // Refreshed every frame rather than cached, so the dead check sees the current
                // status; if the enemy has no IEm3000Status the result is null and the dead branch
                // is skipped.
                this.Em3000Status = this.EnemyGrapple.GameObject.getCharacterStatus<IEm3000Status>();
                if(this.Em3000Status is not null && this.Em3000Status.IsDead)
                {
                    this.endGrapple();
                    this.EnemyGrapple.endForceGrapple();
                }
            }
        }

        /// <summary>
        /// True only when the right-hand weapon is a WeaponGun, an inventory exists and the
        /// inventory holds at least one item of that gun's bullet ID. For example, a handgun with 0
        /// rounds stocked, or a knife in hand, returns false.
        /// </summary>
        private bool hasBullet()
        {
            var gun = this.MyEquipManager.equipWeaponRight as WeaponGun;
            if (gun != null && this.MyInventory != null)
            {
                var bulletId = gun.bulletItemDataID;
                var bulletCount = this.MyInventory.getTotalStackNum(bulletId,false);
                if(bulletCount > 0)
                {
                    return true;
                }
            }
            return false;
        }

        private void shoot()
        {
            // A non-gun right-hand weapon makes this a no-op. The ray starts at the camera and
            // points along the camera's negative local Z axis; both false flags are passed to
            // gun.shoot as they stand.
            var gun = this.MyEquipManager.equipWeaponRight as WeaponGun;
            if(gun != null)
            {
                var ray = new via.Ray(this.MyCamera!.GameObject.Transform.Position, -this.MyCamera!.GameObject.Transform.AxisZ);
                gun.shoot(ray, false, false);
            }
        }

        /// <summary>
        /// Sets a resist flag through setBoolToJackFsmBoth based on the right-hand weapon. The
        /// knife sets bResistKnife at once; the four listed handgun IDs set bResistHG only when
        /// hasBullet finds ammunition. Any other weapon, or an empty hand, sets nothing, and this
        /// method never sets a flag back to false.
        /// </summary>
        private void resist()
        {
            if (this.MyEquipManager.equipWeaponRight != null)
            {
                if (this.MyEquipManager.equipWeaponIdRight == WeaponID.Knife)
                {
                    this.setBoolToJackFsmBoth(Em3000Grapple.Hash.Fsm.bResistKnife, true);
                }
                else if (this.MyEquipManager.equipWeaponIdRight == WeaponID.Handgun
                         || this.MyEquipManager.equipWeaponIdRight == WeaponID.Handgun_Albert
                         || this.MyEquipManager.equipWeaponIdRight == WeaponID.Handgun_G17
                         || this.MyEquipManager.equipWeaponIdRight == WeaponID.Handgun_MPM)
                {
                    if(this.hasBullet())
                    {
                        this.setBoolToJackFsmBoth(Em3000Grapple.Hash.Fsm.bResistHG, true);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when there is no SequenceController, so every handler that waits on this
        /// never ends the grapple in that case. The callback assigns rather than combines, so the
        /// last track visited decides the result, and a layer with no matching track yields false.
        /// </summary>
        private bool isSeqEnd(int layerIndex)
        {
            if (this.SequenceController == null)
            {
                return false;
            }

            bool isSeqEnd = false;

            // MyEnemyCommonTrack is a single reused instance passed to foreachTrackObj for every
            // query instead of a new object per call.
            this.SequenceController.foreachTrackObj<SequenceTrackObject.EnemyCommonTrack>(layerIndex, this.MyEnemyCommonTrack, track =>
            {
                isSeqEnd = track.IsSeqEnd;
            });

            return isSeqEnd;
        }

        /// <summary>
        /// Same scheme as isSeqEnd but reads IsSeqBlur from Em3000Track objects through the reused
        /// MyEnemyTrack; no controller or no track gives false.
        /// </summary>
        private bool isSeqBlur(int layerIndex)
        {
            if (this.SequenceController == null)
            {
                return false;
            }

            bool isSeqBlur = false;

            this.SequenceController.foreachTrackObj<SequenceTrackObject.Em3000Track>(layerIndex, this.MyEnemyTrack, track =>
            {
                isSeqBlur = track.IsSeqBlur;
            });

            return isSeqBlur;
        }

        /// <summary>
        /// Pattern shared by most handlers: the tag hash goes into param.Hashes and Run polls the
        /// sequence track of the layer in arg every call, ending the grapple once IsSeqEnd is
        /// reported. Nothing here runs on enter or exit.
        /// </summary>
        protected void processTurn(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.Turn);

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        /// <summary>
        /// Same end-on-sequence-end pattern as processTurn, bound to the HeadButt tag.
        /// </summary>
        protected void processHeadButt(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.HeadButt);

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        protected void processKnee(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.Knee);

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        /// <summary>
        /// KneeDown follows the Knee handler exactly; both end only through the sequence track.
        /// </summary>
        protected void processKneeDown(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.KneeDown);

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        /// <summary>
        /// The four Mount handlers (start, resist, escape, end) share the end-on-sequence-end Run
        /// and set no Enter or Exit.
        /// </summary>
        protected void processMountStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.MountStart);

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        protected void processMountResist(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.MountResist);

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        protected void processMountEscape(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.MountEscape);

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        protected void processMountEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.MountEnd);

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        /// <summary>
        /// NeckSlash and NoNeckSlash both end the grapple the same way, so the outcome difference
        /// lies in the motion chosen, not in this code.
        /// </summary>
        protected void processNeckSlash(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.NeckSlash);

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        protected void processNoNeckSlash(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.NoNeckSlash);

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        protected void processCutLeg(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.CutLeg);

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        /// <summary>
        /// Unlike most handlers, Enter reserves a prone pose, and Run waits for the motion on this
        /// layer to end (MotionManager.isMotionEnd) rather than the sequence track.
        /// </summary>
        protected void processCutLegRemedy(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.CutLegRemedy);

            param.Enter = arg =>
            {
                this.MyOrder.setReserveProne();

            };

            param.Run = arg =>
            {
                if(this.MotionManager!.isMotionEnd(arg.LayerIndex))
                {
                    // The global FSM bool is set before endGrapple, so it is already raised when
                    // the grapple teardown runs; the name string is passed exactly as written.
                    GameManager.setFsmGlobalBoolValue("c03_1_JackCutLeg", true);
                    this.endGrapple();
                }
            };
        }

        /// <summary>
        /// Enter reserves a supine pose and picks a target yaw; Run turns the player toward it over
        /// ClimaxAngleLerpSec and ends the grapple when the motion ends.
        /// </summary>
        protected void processClimax(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.Climax);

            param.Enter = arg =>
            {
                this.MyOrder.setReserveSupine();

                // When the prop object is found, the target yaw is the xz-plane angle from the
                // player to it plus 10 degrees, normalized. For example, a car at 80 degrees gives
                // 90 degrees, about 1.571 rad. When it is not found, start and end yaw are equal
                // and the turn does nothing.
                var car = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, CarInGarage.ObjectName.Chp3_1Car));
                if(car != null)
                {
                    this.ClimaxEndAngleY = MathEx.xzAngleRad(car.Transform.Position - this.GameObject.Transform.Position) + via.math.deg2rad(10f);
                    this.ClimaxEndAngleY = MathEx.normalizeRad(this.ClimaxEndAngleY);
                }
                else
                {
                    this.ClimaxEndAngleY = this.GameObject.Transform.EulerAngle.y;
                }
                this.ClimaxStartAngleY = this.GameObject.Transform.EulerAngle.y;
                // Resetting the timer here makes every entry into the tag restart the turn from
                // the current yaw.
                this.ClimaxAngleLerpTimer = 0f;
            };

            param.Run = arg =>
            {
                // With ClimaxAngleLerpSec at 0.3 and 0.2 s frames: timer 0.2 gives t 0.667; timer
                // 0.4 gives t 1.333, clamped to 1, landing exactly on the end yaw. After that the
                // timer is no longer below 0.3, so the rotation stops being written.
                if(this.ClimaxAngleLerpTimer < this.ClimaxAngleLerpSec)
                {
                    this.ClimaxAngleLerpTimer += via.Application.ElapsedSecond;

                    var eulerAngle = this.GameObject.Transform.EulerAngle;
                    var t = this.ClimaxAngleLerpTimer / this.ClimaxAngleLerpSec;
                    t = MathEx.clamp01(t);
                    eulerAngle.y = via.math.lerp(this.ClimaxStartAngleY, this.ClimaxEndAngleY, t);
                    this.GameObject.Transform.EulerAngle = eulerAngle;
                }

                // The end check runs every frame whether or not the turn has finished.
                if(this.MotionManager!.isMotionEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        /// <summary>
        /// The PosLerp and posLerpPos are created once when the handler is registered and shared by
        /// Enter and Run through the closure. This handler never ends the grapple itself.
        /// </summary>
        protected void processShovelLiftStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.ShovelLiftStart);
            var posLerp = new PosLerp();
            float posLerpTime = 0.5f;
            via.vec3 posLerpPos;

            param.Enter = arg =>
            {
                var currentPos = this.GameObject.Transform.Position;
                var radius = 0.5f;
                var checkOffset = this.GameObject.Transform.AxisY * 0.0f;
                var xzCheckOffset = this.GameObject.Transform.AxisY * 2.2f;
                // Asks for a safe spot of radius 0.5 around the current position, with a zero
                // check offset, an xz check offset of 2.2 along the player's up axis, and -1 as
                // passed. The result's y is then replaced by the current height, so the player
                // only slides horizontally over 0.5 s.
                posLerpPos = Collision.Space.findSafePosition(currentPos, radius, checkOffset, xzCheckOffset, -1);
                posLerpPos.y = this.GameObject.Transform.Position.y;
                posLerp.set(this.GameObject.Transform, posLerpPos, posLerpTime);
            };

            param.Run = arg =>
            {
                posLerp.update();
            };
        }

        /// <summary>
        /// The Enter and Exit delegates take no action; only Run matters, ending the grapple when
        /// the sequence ends.
        /// </summary>
        protected void processShovelLiftResist(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.ShovelLiftResist);

            param.Enter = arg =>
            {
            };

            param.Run = arg =>
            {
                if (this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };

            param.Exit = arg =>
            {
            };
        }

        protected void processShovelLiftEscape(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.ShovelLiftEscape);

            param.Run = arg =>
            {
                if (this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        /// <summary>
        /// ShovelLiftEnd and ShovelLiftDown both reserve a supine pose on entry before waiting for
        /// the sequence end.
        /// </summary>
        protected void processShovelLiftEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.ShovelLiftEnd);

            param.Enter = arg =>
            {
                this.MyOrder.setReserveSupine();
            };

            param.Run = arg =>
            {
                if (this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        protected void processShovelLiftDown(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.ShovelLiftDown);

            param.Enter = arg =>
            {
                this.MyOrder.setReserveSupine();
            };

            param.Run = arg =>
            {
                if (this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        /// <summary>
        /// On entry, findSafeDirection sweeps a full 360 degrees from a probe 4 units ahead, using
        /// radius 0.5 and the TerrainCheckBoss filter. The target rotation is the current rotation
        /// times that safe rotation times a -90 degree turn about world Y, reached over 0.4 s.
        /// </summary>
        protected void processThrowR(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.ThrowR);
            var posLerp = new PosLerp();
            float posLerpTime = 0.4f;
            via.Quaternion posLerpQuat;

            param.Enter = arg =>
            {
                var isFind = false;
                var currentPos = this.GameObject.Transform.Position;
                var radius = 0.5f;
                var checkOffset = this.GameObject.Transform.AxisZ * 4f;
                var safeRad = via.math.deg2rad(360f);
                var safeQuat = Collision.Space.findSafeDirection(currentPos, radius, checkOffset, safeRad, Collision.CollisionSystem.Filter.TerrainCheckBoss, ref isFind);
                posLerpQuat = this.GameObject.Transform.Rotation * safeQuat * via.quaternion.makeRotationAxis(via.vec3.AxisY, via.math.deg2rad(-90f));
                posLerp.set(this.GameObject.Transform, posLerpQuat, posLerpTime);
            };

            // The sequence-end check runs before posLerp.update, so in the frame the grapple ends
            // the rotation still advances one step.
            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
                posLerp.update();
            };
        }

        /// <summary>
        /// Mirror of processThrowR: the same safe-direction search, but with a +90 degree turn
        /// about Y, so the player faces the opposite side.
        /// </summary>
        protected void processThrowL(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.ThrowL);
            var posLerp = new PosLerp();
            float posLerpTime = 0.4f;
            via.Quaternion posLerpQuat;

            param.Enter = arg =>
            {
                var isFind = false;
                var currentPos = this.GameObject.Transform.Position;
                var radius = 0.5f;
                var checkOffset = this.GameObject.Transform.AxisZ * 4f;
                var safeRad = via.math.deg2rad(360f);
                var safeQuat = Collision.Space.findSafeDirection(currentPos, radius, checkOffset, safeRad, Collision.CollisionSystem.Filter.TerrainCheckBoss, ref isFind);
                posLerpQuat = this.GameObject.Transform.Rotation * safeQuat * via.quaternion.makeRotationAxis(via.vec3.AxisY, via.math.deg2rad(90f));
                posLerp.set(this.GameObject.Transform, posLerpQuat, posLerpTime);
            };

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
                posLerp.update();
            };
        }

        /// <summary>
        /// Reserves a prone pose on entry, then ends the grapple when the sequence ends.
        /// </summary>
        protected void processGetOut(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.GetOut);

            param.Enter = arg =>
            {
                this.MyOrder.setReserveProne();
            };

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        /// <summary>
        /// isSeqBlurEnd is captured once at registration and never reset, so requestKick fires at
        /// most once for the life of this component, on the first frame the track reports blur.
        /// This handler does not end the grapple.
        /// </summary>
        protected void processFinishMove(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.FinishMove);
            var isSeqBlurEnd = false;

            param.Run = arg =>
            {
                if (this.isSeqBlur(arg.LayerIndex))
                {
                    if (!isSeqBlurEnd && this.Em3000TimeLineKicker != null)
                    {
                        this.Em3000TimeLineKicker.requestKick();
                        isSeqBlurEnd = true;
                    }
                }
            };
        }

        /// <summary>
        /// Enter clears the right-hand weapon by equipping null, so the weapon is gone for the rest
        /// of the finish; Run ends on sequence end.
        /// </summary>
        protected void processFinishNeck(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.FinishNeck);

            param.Enter = arg =>
            {
                this.MyEquipManager.equipWeapon(null, CharacterDefine.Hand.Right);
            };

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        /// <summary>
        /// Cutting, CuttingBack and ShotGunGuard assign Enter, Run and Exit delegates that take no
        /// action, and none of them calls endGrapple.
        /// </summary>
        protected void processCutting(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.Cutting);

            param.Enter = arg =>
            {
            };

            param.Run = arg =>
            {
            };

            param.Exit = arg =>
            {
            };
        }

        protected void processCuttingBack(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.CuttingBack);

            param.Enter = arg =>
            {
            };

            param.Run = arg =>
            {
            };

            param.Exit = arg =>
            {
            };
        }

        protected void processShotGunGuard(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.ShotGunGuard);

            param.Enter = arg =>
            {
            };

            param.Run = arg =>
            {
            };

            param.Exit = arg =>
            {
            };
        }

        /// <summary>
        /// One handler covers three tags, the start, loop and end of BattleOfSaw, and its Enter,
        /// Run and Exit delegates take no action.
        /// </summary>
        protected void processBattleOfSaw(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.BattleOfSawStart);
            param.Hashes.Add(Em3000Grapple.Hash.Tag.BattleOfSawLoop);
            param.Hashes.Add(Em3000Grapple.Hash.Tag.BattleOfSawEnd);

            param.Enter = arg =>
            {
            };

            param.Run = arg =>
            {
            };

            param.Exit = arg =>
            {
            };
        }

        /// <summary>
        /// Em8000CuttingHead and Em8000CuttingFinal use the same end-on-sequence-end Run as
        /// processTurn.
        /// </summary>
        protected void processEm8000CuttingHead(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.Em8000CuttingHead);

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        protected void processEm8000CuttingFinal(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000Grapple.Hash.Tag.Em8000CuttingFinal);

            param.Run = arg =>
            {
                if(this.isSeqEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        private MovementController? MyMovementController;
        private via.physics.CharacterController? MyCharacterController;
        private EquipManager? MyEquipManager;
        private Inventory? MyInventory;
        private via.Camera? MyCamera;
        private IEm3000Status? Em3000Status;
        /// <summary>
        /// Reused query objects handed to foreachTrackObj by isSeqEnd and isSeqBlur.
        /// </summary>
        private SequenceTrackObject.EnemyCommonTrack MyEnemyCommonTrack = new SequenceTrackObject.EnemyCommonTrack();
        private SequenceTrackObject.Em3000Track MyEnemyTrack = new SequenceTrackObject.Em3000Track();
        /// <summary>
        /// Set in preProcess and read only by processFinishMove.
        /// </summary>
        private TimeLineKicker? Em3000TimeLineKicker;

        /// <summary>
        /// Climax turn state: start and end yaw in radians, the elapsed time since Enter, and the
        /// turn duration of 0.3 s, the divisor of the lerp factor.
        /// </summary>
        private float ClimaxStartAngleY;
        private float ClimaxEndAngleY;
        private float ClimaxAngleLerpTimer;
        private float ClimaxAngleLerpSec = 0.3f;
    }
}
