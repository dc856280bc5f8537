/*
 * Adds motion-tag handlers for scripted event states and a per-frame update pipeline for the
 * Em8000 scissors battle. Each handler registers a tag hash plus Enter/Run/Exit delegates, which
 * capture the handler's local variables as state that persists across frames. Run delegates fire
 * one-shot actions when the motion frame passes fixed thresholds. updateProcess_Em8000 runs the
 * battle sub-steps in a fixed order: player room detection, messages, zone flags, navigation
 * links, the platform raycast, grasp target and motion speed. Chainsaw sensing switches attack
 * colliders from the highest-weight sequence track, and a programmable turn drives the object's
 * rotation until it finishes.
 */
using System;
using System.Collections.Generic;
using via;
using app;
using app.AI;
using app.SequenceTrackObject;
using app.Collision;
using app.Em3000;
using app.Em8000;

namespace app.Em3000
{
	public partial class Em3000ActionController : EnemyActionController
	{
		/// <summary>
		/// Registers the NoAttackDaveEM handler. The locals below are captured by both delegates,
		/// so they act as per-handler state; Enter clears the one-shot flags each time the state is
		/// entered.
		/// </summary>
		private void processNoAttackDave(MotionDelegate.AddTagHandlerParam param)
		{
			var _ShovelBreakPos = new via.vec3();
			var _ShovelBreakRot = new via.vec3();
			param.Hashes.Add(Em3000MotionHash.Tag.EventActionState.NoAttackDaveEM);
			GameObject _Shovel = null;
			var _IsBreakWeaponEnd = false;
			var _IsCancelDamageEnd = false;
			var _IsGetWeaponEnd = false;
			// Motion frame thresholds are compared with >=, so a frame step that skips the exact
			// value still triggers the action, once.
			var _BreakWeaponFrame = 37.0f;
			var _GetWeaponFrame = 98.0f;
			// Position and Euler angles the shovel is placed at after it is dropped; the angles
			// are in degrees, since they go through deg2rad before use.
			_ShovelBreakPos = new via.vec3(33.8451f, -0.414f, -3.655f);
			_ShovelBreakRot = new via.vec3(-3.2f, -74.178f, 13.133f);
			// Stays empty until the axe pickup assigns the message to draw.
			var MessageID = Guid.Empty;
			
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				_IsBreakWeaponEnd = false;
				_IsCancelDamageEnd = false;
				_IsGetWeaponEnd = false;
				myMotionManager.setBoolToMotionFsmVariable(Em3000MotionHash.Param.Motion.bCancelDamage, false, 0, true);
				// Taken on entry so Run can still reach the same object after dropWeapon runs at
				// the break frame.
				_Shovel = MyEquipManager.equipWeaponRight.GameObject;
			};
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				// At or past frame 37, and only once, the shovel is dropped and left as a fixed
				// prop.
				if (!_IsBreakWeaponEnd && myMotionManager.getMotionFrame() >= _BreakWeaponFrame)
				{
					MyEquipManager.dropWeapon();
					// Parents the shovel to the event owner, sets its pose, switches off
					// rigid-body physics so it stays where it was placed, and sets the shovel's
					// own motion FSM to the matching state.
					Util.connectParent(MyGameEventActionController.ownerObj, _Shovel, false);
					_Shovel.Transform.Position = _ShovelBreakPos;
					_Shovel.Transform.Rotation = via.quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(_ShovelBreakRot));
					var rigidBody = _Shovel.getComponent<via.havok.RigidBody>();
					if (rigidBody != null)
					{
						rigidBody.PhysicsActive = false;
					}
					var fsm = _Shovel.getComponent<via.motion.MotionFsm>();
					if (fsm != null)
					{
						fsm.setCurrentState("Em3000NoAttackDave");
					}
					_IsBreakWeaponEnd = true;
				}
				
				// Pickup starts at frame 98, but it completes only when a FireAxe is found near
				// this object. With none found the flag stays false and the search repeats on
				// every Run call.
				if (!_IsCancelDamageEnd && !_IsGetWeaponEnd && myMotionManager.getMotionFrame() >= _GetWeaponFrame)
				{
					var nearWeapon = getNearWeapon(GameObject,WeaponID.FireAxe);
					if (nearWeapon != null)
					{
						// Equips the axe on this enemy, switches physics back on for the nearby
						// axe object, then deactivates that object.
						equipWeapon(WeaponID.FireAxe);
						var rigidBody = nearWeapon.getComponent<via.havok.RigidBody>();
						if (rigidBody != null)
						{
							rigidBody.PhysicsActive = true;
						}
						Util.setActive(nearWeapon, false);
						var time = 3.0f;
						// A 3-second action delay runs alongside the battle start.
						setActionDelayTimer(time);
						IsBattleStart = true;
						MessageID = via.gui.MsgID.c31_em3050_6005;
						var messageParam = new DrawMessageParam(GameObject, null);
						// The handle and delay set here feed the message-delay logic;
						// IsMessageDelayTimerSetEnd is cleared so the delay can be armed again
						// once the message ends.
						MessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(MessageID, messageParam, true);
						MessageDelay = MyThink.BattleDirective.chapter3Battle1Final.MessageDelay;
						IsMessageDelayTimerSetEnd = false;
						_IsGetWeaponEnd = true;
					}
				}
			};
		}
		/// <summary>
		/// Handles the JackEventDead tag. Enter turns off ragdoll physics and enables movement
		/// adjustment. Run applies the dead-state settings on every call once the motion has ended,
		/// because there is no one-shot flag.
		/// </summary>
		private void processJackDead(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3000MotionHash.Tag.EventActionState.JackEventDead);
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				var ragdoll = GameObject.getComponent<via.havok.Ragdoll>();
				if (ragdoll != null)
				{
					ragdoll.PhysicsActive = false;
				}
				if (movementController != null)
				{
					movementController.IsAdjust = true;
				}
			};
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				if (myMotionManager.isMotionEnd(arg.LayerIndex))
				{
					setDownCollision(false);
					MyThink.setDefaultFacial(Em3000Think.FacialBasicID.Dead);
					var effectController = GameObject.getComponent<FootEffectController>();
					if (effectController != null)
					{
						// Silences foot effects so the body makes no footstep effects while dead.
						effectController.isForceSilent = true;
					}
				}
			};
		}
		/// <summary>
		/// Handles the RollerJackEventAppear tag. Once the appear motion ends, the player becomes
		/// the target with reason Outer and the battle message status moves to AppearEnd. This
		/// repeats on each Run call after the end, because there is no one-shot flag.
		/// </summary>
		private void processRollerJackAppear(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3000MotionHash.Tag.EventActionState.RollerJackEventAppear);
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				changeScaleWeapon();
				// Cleared on entry so walk completion is tracked again for this appearance.
				IsWalkEnd = false;
			};
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				if (myMotionManager.isMotionEnd(arg.LayerIndex))
				{
					var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
					if (player != null)
					{
						MyThink.setTarget(player, EnemyThinkBase.ReasonType.Outer);
					}
					MessageStatus2 = Em3000.Goal.Chapter3Battle2.Message.AppearEnd;
					IsWanderEnd = false;
				}
			};		
		}
		/// <summary>
		/// Handles the ScissorsJackEventAppear tag. During the sequence a prop is moved onto the
		/// player's R_Wep joint at frame 53 and removed at frame 670, and player camera control
		/// follows the sequence track every frame.
		/// </summary>
		private void processScissorsJackAppear(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3000MotionHash.Tag.EventActionState.ScissorsJackEventAppear);
			// Instance passed as the type template to foreachTrackObj on each Run call.
			Em3000Track _EnemyTrack = new app.SequenceTrackObject.Em3000Track();
			PlayerOrder _PLOrder = null;
			GameObject _Relief = null;
			GameObject _PLObj = null;
			var _GetFrame = 53.0f;
			var _DeleteFrame = 670.0f;
			var _IsGetEnd = false;
			var _IsDeleteEnd = false;
			var _IsSeqCamera = false;
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				changeScaleWeapon();
				// The prop and the player are looked up once per entry. If the prop is not found,
				// the attach and remove steps are skipped for the whole state.
				_Relief = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "sm2011_TripleCrest01C"), null);
				_PLObj = SingletonBehavior<ObjectManager>.Instance.getPlayer();
				_PLOrder = _PLObj.getComponent<PlayerOrder>();
				if (_PLOrder != null)
				{
					// Puts the player into reserved supine state for the scripted sequence.
					_PLOrder.setReserveSupine();
				}
				IsWalkEnd = false;
			};
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				// Each visited track overwrites the flag, so the value from the last track visited
				// is the one used this frame.
				mySequenceController.foreachTrackObj<Em3000Track>(arg.LayerIndex, _EnemyTrack, delegate(Em3000Track obj)
				{
					_IsSeqCamera = obj.IsSeqCamera;
				});
				if (_PLOrder != null)
				{
					// Forwards the track's camera flag to the player's base operation layer every
					// frame.
					_PLOrder.switchCameraOperatable(_IsSeqCamera, PlayerDefine.OperationLayer.Base);
				}
				if (_Relief != null)
				{
					if (!_IsGetEnd && myMotionManager.getMotionFrame() >= _GetFrame)
					{
						// Attaches the prop to the player's R_Wep joint with zero local offset and
						// identity rotation, so it sits exactly on the joint.
						Util.connectParent(_PLObj,_Relief, false);
						_Relief.Transform.ParentJoint = "R_Wep";
						_Relief.Transform.LocalPosition = via.vec3.Zero;
						_Relief.Transform.LocalRotation = via.Quaternion.Identity;
						_IsGetEnd = true;
					}
					// At frame 670 the prop is detached and deactivated, once.
					if (!_IsDeleteEnd && myMotionManager.getMotionFrame() >= _DeleteFrame)
					{
						Util.disconnectParent(_Relief);
						Util.setActive(_Relief, false);
						_IsDeleteEnd = true;
					}
				}
				// Gives camera control back when the motion ends. Exit does the same, so control
				// is also restored if the state is left early.
				if (myMotionManager.isMotionEnd(arg.LayerIndex))
				{
					if (_PLOrder != null)
					{
						_PLOrder.switchCameraOperatable(true, PlayerDefine.OperationLayer.Base);
					}
				}
			};
			param.Exit = delegate(MotionDelegate.HandlerArg arg)
			{
				if (_PLOrder != null)
				{
					_PLOrder.switchCameraOperatable(true, PlayerDefine.OperationLayer.Base);
				}
			};
		}
        /// <summary>
        /// Turns the Attack collision layer on or off and forwards the same setting to the scissors
        /// weapon. Without a hitController nothing changes, not even the weapon.
        /// </summary>
        public void setAttackColliderEnable(bool isEnable)
        {
            if (hitController == null) return;

            if (isEnable)
            {
                hitController.enableLayer(CollisionSystem.Layer.Attack);
            }
            else
            {
                hitController.disableLayer(CollisionSystem.Layer.Attack);
            }

            if (WpScissors != null)
            {
                WpScissors.setAttackColliderEnable(isEnable);
            }
        }
        /// <summary>
        /// Order matters here. PlayerZone runs first and sets IsPlayerInRoom, which Message,
        /// DynamicExtraLink and BreakPlatform read. Its change flag is what lets DynamicExtraLink
        /// run at all. OwnZone must run before BreakPlatform, which reads the zone flags it sets.
        /// </summary>
        private void updateProcess_Em8000()
        {
            // checkUpdate on the timer decides whether attacks are allowed this frame.
            Em8000ActionStatus.IsAttackAble = Em8000ActionStatus.AttackAbleTimer.checkUpdate();

            bool isChangePlayerInRoom = updateProcess_Em8000_PlayerZone();

            updateProcess_Em8000_Message();
            updateProcess_Em8000_OwnZone();
            updateProcess_Em8000_DynamicExtraLink(isChangePlayerInRoom);
            updateProcess_Em8000_BreakPlatform();

            updateProcess_Em8000_GraspTarget();
            updateMotionSpeed();
        }
        /// <summary>
        /// Works out whether the player is in the room and returns true only when that differs from
        /// last frame's value. With no player the result is "not in room", while
        /// IsIgnorePlayerInRoom forces "in room" whenever a player exists.
        /// </summary>
        private bool updateProcess_Em8000_PlayerZone()
        {
            var isChangePlayerInRoom = false;
            var isPlayerInRoom = false;

            var characterExistManagerGoList = SingletonBehavior<CharacterExistManager>.Instance.getExistGameObjects("TexidermyRoom");
            var player = SingletonBehavior<ObjectManager>.Instance == null ? null : SingletonBehavior<ObjectManager>.Instance.getPlayer();

            if ( player != null)
            {
                if(Em8000ActionStatus.IsIgnorePlayerInRoom)
                {
                    isPlayerInRoom = true;
                }
                else
                {
                    // Looks for the player object among the objects the existence manager lists
                    // for "TexidermyRoom", and stops at the first match.
                    foreach (var characterExistGo in characterExistManagerGoList)
                    {
                        if (characterExistGo == player)
                        {
                            isPlayerInRoom = true;
                            break;
                        }
                    }
                }
            }

            // Example: stored value true and computed value false gives true, so the link setup
            // below runs on this frame only.
            isChangePlayerInRoom = Em8000ActionStatus.IsPlayerInRoom != isPlayerInRoom;

            Em8000ActionStatus.IsPlayerInRoom = isPlayerInRoom;

            if (Em8000ActionStatus.ActionPointCorpsebagGroupManager != null)
            {
                // The corpsebag action-point group is active exactly while the player is in the
                // room.
                Em8000ActionStatus.ActionPointCorpsebagGroupManager.setActive(isPlayerInRoom);
            }

            return isChangePlayerInRoom;
        }
        /// <summary>
        /// Message pacing, only while the player is in the room. When there is no message or the
        /// current one has ended, the delay timer is armed once. A successful setMessage clears the
        /// flag so the next end arms it again.
        /// </summary>
        private void updateProcess_Em8000_Message()
        {
            if (!Em8000ActionStatus.IsPlayerInRoom)
            {
                return;
            }

            if (MessageHandle == null || MessageHandle.IsEnd())
            {
                if (!_IsMessageDelayTimerSetEnd)
                {
                    MessageDelayTimer.set(MessageDelay);
                    _IsMessageDelayTimerSetEnd = true;
                }
            }
            if (setMessage())
            {
                _IsMessageDelayTimerSetEnd = false;
            }
        }
        /// <summary>
        /// Rebuilds this enemy's zone flags from scratch every frame. Every flag is cleared first,
        /// so one stays true only while the matching zone group still contains the object.
        /// </summary>
        private void updateProcess_Em8000_OwnZone()
        {
            Em8000ActionStatus.IsInClimbArea = false;
            Em8000ActionStatus.IsInDescendArea = false;

            Em8000ActionStatus.IsInBreakPlatformZone = false;
            Em8000ActionStatus.IsPlayerInBreakPlatformZone = false;

            Em8000ActionStatus.IsInAroundPillarZone = false;

            {
                // Lazy lookup of the zone controller. Once found it is cached; until then the
                // search repeats every frame.
                if (null == MyEm8000Zone && SingletonBehavior<ObjectManager>.Instance != null)
                {
                    var goList = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "Em8000Zone"));
                    if( goList != null)
                    {
                        var controller = goList.getComponent<Em8000Zone>();
                        if (controller != null)
                        {
                            MyEm8000Zone = controller;
                        }
                    }
                }
            }
            if( MyEm8000Zone != null)
            {
                var existZoneGroupList = MyEm8000Zone.findExistZoneGroup(GameObject);
                // Each zone group containing this enemy sets its matching flag, and a property
                // with no case here is logged as an error.
                for (int i = 0; i < existZoneGroupList.Count; i++)
                {
                    var existZone = existZoneGroupList[i];
                    switch (existZone.Prop)
                    {
                        case Em8000ZoneGroup.Property.Climb:
                            Em8000ActionStatus.IsInClimbArea = true;
                            break;
                        case Em8000ZoneGroup.Property.Descend:
                            Em8000ActionStatus.IsInDescendArea = true;
                            break;
                        case Em8000ZoneGroup.Property.BreakPlarform:
                            Em8000ActionStatus.IsInBreakPlatformZone = true;
                            break;
                        case Em8000ZoneGroup.Property.AroundPillar:
                            Em8000ActionStatus.IsInAroundPillarZone = true;
                            break;
                        default:
                            via.debug.errorLine("[Em3000ActionConstoller][updateProcess_Em8000]wrong case input in Switch( existZone.Prop) !!");
                            break;
                    }
                }
                // For the player only the break-platform zone matters. Without an ObjectManager
                // the player check is skipped, so that flag stays false.
                var playerExistZoneGroupList = SingletonBehavior<ObjectManager>.Instance != null ? MyEm8000Zone.findExistZoneGroup(SingletonBehavior<ObjectManager>.Instance.getPlayer()) : null;
                if (playerExistZoneGroupList != null)
                {
                    for (var i = 0; i < playerExistZoneGroupList.Count; ++i)
                    {
                        var existZone = playerExistZoneGroupList[i];
                        switch (existZone.Prop)
                        {
                            case Em8000ZoneGroup.Property.BreakPlarform:
                                Em8000ActionStatus.IsPlayerInBreakPlatformZone = true;
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs only on the frame the player enters or leaves the room. It switches AI map extra
        /// links and platform links, then re-sets up the corpsebag group on entry.
        /// </summary>
        private void updateProcess_Em8000_DynamicExtraLink(bool isChangePlayerInRoom)
        {
            if (!isChangePlayerInRoom)
            {
                return;
            }
			
			// 1パターン
			if (MyEm8000AlwaysActiveDynamicLinkList == null)
            {
                // Collects objects that have both the event handler marked isAlwaysActive and a
                // link controller. Objects missing either are skipped.
                var controllerList = new List<AIMapDynamicExtraLinkController>();
                {
                    var goList = SingletonBehavior<ObjectManager>.Instance.findObjectList(new ObjectID(Group.Prop, "Em8000AIMapDynamicExtraLink"));
                    if (goList != null)
                    {
                        goList.ForEach(delegate(via.GameObject obj)
                        {
                            var eventHandler = obj.getComponent<Em8000DynamicExtraLinkEventHandler>();
                            if (eventHandler == null)
                            {
                                return;
                            }
                            if (!eventHandler.isAlwaysActive)
                            {
                                return;
                            }
                            var controller = obj.getComponent<AIMapDynamicExtraLinkController>();
                            if (controller == null)
                            {
                                return;
                            }
                            controllerList.Add(controller);
                        });
                    }
                }
                // Cached only when at least one controller was found. Otherwise the search runs
                // again at the next room change.
                if (controllerList != null && controllerList.Count > 0)
                {
                    MyEm8000AlwaysActiveDynamicLinkList = controllerList;
                }
            }
            if (MyEm8000AlwaysActiveDynamicLinkList != null)
            {
                // Entering the room sets up any link not yet set up and requests link creation.
                // Leaving requests link deletion.
                MyEm8000AlwaysActiveDynamicLinkList.ForEach(delegate(AIMapDynamicExtraLinkController link)
                {
                    if (Em8000ActionStatus.IsPlayerInRoom)
                    {
                        if (!link.IsSuccessSetup)
                        {
                            link.requestSetup();
                        }
                        link.requestCreateExtraLink();
                    }
                    else
                    {
                        link.requestDeleteExtraLink();
                    }
                });
            }
			
			// 2パターン
			if (MyBreakablePlatformList == null)
            {
                // Platform objects come from two name groups, and both lookups must succeed.
                // AddRange appends group B into the list returned for group A.
                var goListA = SingletonBehavior<ObjectManager>.Instance == null ? null : SingletonBehavior<ObjectManager>.Instance.findObjectList(new ObjectID(Group.Prop, NameBrokenSteelframe01A));
                var goListB = SingletonBehavior<ObjectManager>.Instance == null ? null : SingletonBehavior<ObjectManager>.Instance.findObjectList(new ObjectID(Group.Prop, NameBrokenSteelframe01B));
                if (goListA != null && goListB != null)
                {
                    var goList = goListA;
                    goList.AddRange(goListB);
                    if (goList.Count != 0)
                    {
                        var listController = new List<Em8000BreakablePratformController>();
                        goList.ForEach(delegate(via.GameObject obj)
                        {
                            var controller = obj.getComponent<Em8000BreakablePratformController>();
                            if (controller == null)
                            {
                                return;
                            }
                            listController.Add(controller);
                        });
                        // Only objects with a breakable-platform controller are kept, and the list
                        // is cached only if it is non-empty.
                        if (listController.Count != 0)
                        {
                            MyBreakablePlatformList = listController;
                        }
                    }
                }
            }
            if (MyBreakablePlatformList != null)
            {
                // Each platform's dynamic extra link follows the room state.
                MyBreakablePlatformList.ForEach(delegate(Em8000BreakablePratformController controller)
                {
                    if (controller == null)
                    {
                        return;
                    }
                    controller.setDynamicExtraLinkActivation(Em8000ActionStatus.IsPlayerInRoom);
                });
            }
			
			// 3パターン
			if (!Em8000ActionStatus.IsPlayerInRoom)
            {
                // Clearing the list on leaving means the platforms are searched again on the next
                // entry.
                MyBreakablePlatformList = null;
                return;
            }

            if (Em8000ActionStatus.ActionPointCorpsebagGroupManager != null)
            {
                // Runs only on entering the room.
                Em8000ActionStatus.ActionPointCorpsebagGroupManager.reSetup();
            }
        }
        /// <summary>
        /// Decides whether a breakable platform lies between this enemy and the player, using an
        /// asynchronous ray request keyed by "Em8000BreakPlatform" and spawnerGUID. The request
        /// exists only while both are in a break-platform zone. Each frame its range is updated and
        /// the last hit result is read.
        /// </summary>
        private void updateProcess_Em8000_BreakPlatform()
        {
            if (!Em8000ActionStatus.IsPlayerInRoom)
            {
                return;
            }
            if (SingletonBehavior<ObjectManager>.Instance == null
                || SingletonBehavior<EnemyRayCastHolder>.Instance == null)
            {
                return;
            }

            // The timer advances even during an attack. The early return after it keeps the
            // previous target and flag unchanged while attacking.
            Em8000ActionStatus.BreakAblePlatformTimer.update();

            if (Em8000ActionStatus.IsAttackAction)
            {
                return;
            }

            Em8000ActionStatus.IsBreakAblePlatform = false;
            Em8000ActionStatus.BreakPlatformTarget = null;

            // Raises both ray ends by 1 unit on Y above the object positions.
            var offset = new via.vec3(0, 1, 0);

            var startPos = GameObject.Transform.Position + offset;
            var endPos = SingletonBehavior<ObjectManager>.Instance.getPlayer().Transform.Position + offset;

            var executeCheckAble = Em8000ActionStatus.IsInBreakPlatformZone && Em8000ActionStatus.IsPlayerInBreakPlatformZone;
            // The ray request is only registered or removed when the check state changes, not
            // every frame.
            if(executeCheckAble != Em8000ActionStatus.IsCheckAbleBreakPlarform)
            {
                Em8000ActionStatus.IsCheckAbleBreakPlarform = executeCheckAble;
                if (Em8000ActionStatus.IsCheckAbleBreakPlarform)
                {
                    SingletonBehavior<EnemyRayCastHolder>.Instance.request("Em8000BreakPlatform", GameObject, spawnerGUID, startPos, endPos, CollisionSystem.Filter.TerrainCheckDefault, CollisionSystem.AsyncCastRayMode.NearHitDetail);
                }
                else
                {
                    SingletonBehavior<EnemyRayCastHolder>.Instance.removeRequest("Em8000BreakPlatform", spawnerGUID);
                }
            }
            if(!Em8000ActionStatus.IsCheckAbleBreakPlarform)
            {
                return;
            }

            // Moves the existing request's ray to this frame's positions.
            SingletonBehavior<EnemyRayCastHolder>.Instance.updateRange("Em8000BreakPlatform", spawnerGUID, startPos, endPos);

            var hitResult = new CollisionSystem.HitResult();
            // The hit is read from the request's result. A target is chosen only if the hit object
            // has a breakable controller reporting IsBreakable.
            SingletonBehavior<EnemyRayCastHolder>.Instance.isHit("Em8000BreakPlatform", spawnerGUID, ref hitResult);
            if (hitResult.Collidable == null)
            {
                return;
            }
            var targetGo = hitResult.Collidable.GameObject;
            if (targetGo == null)
            {
                return;
            }
            var controller = targetGo.getComponent<Em8000BreakablePratformController>();
            if (controller == null)
            {
                return;
            }
            if (!controller.IsBreakable)
            {
                return;
            }
            Em8000ActionStatus.BreakPlatformTarget = targetGo;
            // The target is recorded right away, but breaking is allowed only once the platform
            // timer is over.
            Em8000ActionStatus.IsBreakAblePlatform = Em8000ActionStatus.BreakAblePlatformTimer.isOver;
        }
        /// <summary>
        /// Picks the corpsebag the scissors hold. During a cutting action an existing target is
        /// kept, and a missing one is filled from the last sensed bag. Otherwise the currently
        /// sensed bag is used when grasping is allowed, and the target is null in every other case,
        /// including having no scissors.
        /// </summary>
        private void updateProcess_Em8000_GraspTarget()
        {
            if (WpScissors == null)
            {
                MyEm8000ActionStatus.GraspTarget = null;
                return;
            }

            if (MyEm8000ActionStatus.IsCuttingCorpsebagAction)
            {
                // 掴んでいる時
                if (MyEm8000ActionStatus.GraspTarget == null)
                {
                    // 掴んでない時は過去の対象を掴む
                    MyEm8000ActionStatus.GraspTarget = WpScissors.LastSensedCorpsebag;
                }
            }
            else if (Em8000ActionStatus.IsGraspAble)
            {
                // 掴んでない時、現在センスしているものを掴む
                MyEm8000ActionStatus.GraspTarget = WpScissors.SensedCorpsebag;
            }
            else
            {
                MyEm8000ActionStatus.GraspTarget = null;
            }
        }
        /// <summary>
        /// Clears the stretcher and corpsebag hit flags at late update, so each flag holds only for
        /// the frame it was set in.
        /// </summary>
        private void lateUpdateProcess_Em8000()
        {
            Em8000ActionStatus.IsHittedStretcher = false;
            Em8000ActionStatus.IsHittedCorpsebag = false;
        }
        /// <summary>
        /// Anger score for a hit. It falls back to the generic AngerParam.Attack unless the battle
        /// is in Em8000Scissors mode with a directive, an action status and a current attack
        /// parameter unit. In that case the score is looked up by the unit's attack type.
        /// </summary>
        public float getEm8000AngerScoreAttack()
        {
            if (MyThink.BattleMode != Em3000Think.Mode.Em8000Scissors
                || MyThink.Em8000BattleDirective == null
                || Em8000ActionStatus == null
                )
            {
                return MyThink.AngerParam.Attack;
            }

            var param = Em8000ActionStatus.AttackParameterUnit;
            if (param == null)
            {
                return MyThink.AngerParam.Attack;
            }

            return MyThink.Em8000BattleDirective.BattleScissors.getAngerScoreAttack(Em8000ActionStatus.AttackParameterUnit.Type);
        }
        /// <summary>
        /// Same fallback rules as the attack score, but for a missed attack, using MissAttack and
        /// the per-type miss score.
        /// </summary>
        public float getEm8000AngerScoreMiss()
        {
            if (MyThink.BattleMode != Em3000Think.Mode.Em8000Scissors
                || MyThink.Em8000BattleDirective == null
                || Em8000ActionStatus == null
                )
            {
                return MyThink.AngerParam.MissAttack;
            }

            var param = Em8000ActionStatus.AttackParameterUnit;
            if (param == null)
            {
                return MyThink.AngerParam.MissAttack;
            }

            return MyThink.Em8000BattleDirective.BattleScissors.getAngerScoreAttackMiss(Em8000ActionStatus.AttackParameterUnit.Type);
        }
        /// <summary>
        /// Only while the chainsaw is sensed: if the highest-weight Em8000Track on layer 0 is set
        /// and asks for a reset, attack colliders are turned back on.
        /// </summary>
        private void checkResetAttackColliderEnable()
        {
            if (Em8000ChainsawDamageSensor == null)
            {
                return;
            }
            if (!Em8000ChainsawDamageSensor.isSensedChainsaw)
            {
                return;
            }

            var track = new Em8000Track();
            mySequenceController.doSomethingFromHighestWeightTrackObj<Em8000Track>(0, track, delegate (Em8000Track obj)
            {
                if (!obj.IsSet)
                {
                    return;
                }
                if (obj.IsResetAttackColliderEnable)
                {
                    setAttackColliderEnable(true);
                }
            });
        }
        /// <summary>
        /// Only while the chainsaw is sensed: if that track is set and asks for deactivation on
        /// chainsaw sense, attack colliders are turned off.
        /// </summary>
        private void updateAttackColliderEnable()
        {
            if (Em8000ChainsawDamageSensor == null)
            {
                return;
            }
            if (!Em8000ChainsawDamageSensor.isSensedChainsaw)
            {
                return;
            }

            var track = new Em8000Track();
            mySequenceController.doSomethingFromHighestWeightTrackObj<Em8000Track>(0, track, delegate (Em8000Track obj)
            {
                if (!obj.IsSet)
                {
                    return;
                }
                if (obj.IsSenseChainsaw_DeactivateAttackCollider)
                {
                    setAttackColliderEnable(false);
                }
            });
        }
        /// <summary>
        /// Reset runs before deactivation, so a track that sets both flags leaves the colliders
        /// off.
        /// </summary>
        public void notifyChainsawSense(app.Collision.HitController.DamageInfo damageInfo)
        {
            checkResetAttackColliderEnable();
            updateAttackColliderEnable();
        }
        /// <summary>
        /// Starts a new turn and replaces any turn in progress. A negative time, including the
        /// default -1, uses the constructor without a duration.
        /// </summary>
        public void startProgramableTurn(via.Quaternion startRotation, via.Quaternion targetRotation, float time = -1.0f)
        {
            if (CurrentProgramableTurnProcess != null)
            {
                CurrentProgramableTurnProcess = null;
            }
            CurrentProgramableTurnProcess = (time < 0.0f) ? new ProgramableTurnProcess(startRotation, targetRotation) : new ProgramableTurnProcess(startRotation, targetRotation, time);
        }
        private void stopProgramableTurn()
        {
            CurrentProgramableTurnProcess = null;
        }
        /// <summary>
        /// Lets the caller drive the turn's progress directly; it is ignored when no turn is
        /// running.
        /// </summary>
        public void updateProgramableTurnRatio(float ratio)
        {
            if (CurrentProgramableTurnProcess == null)
            {
                return;
            }
            CurrentProgramableTurnProcess.setRatio(ratio);
        }
        /// <summary>
        /// Each update writes the turn's rotation to the object and drops the process once it
        /// reports finished.
        /// </summary>
        private void updateProgramableTurnProcess()
        {
            if (CurrentProgramableTurnProcess == null)
            {
                return;
            }
            CurrentProgramableTurnProcess.update();
            GameObject.Transform.Rotation = CurrentProgramableTurnProcess.getRotation();
            if (CurrentProgramableTurnProcess.IsFinish)
            {
                CurrentProgramableTurnProcess = null;
            }
        }
        /// <summary>
        /// Groups missing from the dictionary are ignored, so a speed can only be set for groups
        /// that were registered.
        /// </summary>
        public void setMotionSpeed(MotionSpeedControlGroup group, float speed)
        {
            if (!DictMotionSpeedControlGroupSpeed.ContainsKey(group))
            {
                return;
            }
            DictMotionSpeedControlGroupSpeed[group].setSpeed(speed);
        }
        public void resetMotionSpeed(MotionSpeedControlGroup group)
        {
            setMotionSpeed(group, 1f);
        }
        /// <summary>
        /// Sets every registered group back to speed 1.
        /// </summary>
        public void resetAllMotionSpeed()
        {
            foreach (var group in DictMotionSpeedControlGroupSpeed.Keys)
            {
                resetMotionSpeed(group);
            }
        }
        /// <summary>
        /// The play speed is the product of all group speeds, for example Base 0.5 times Attack 0.8
        /// gives 0.4. Once the product reaches 0 the loop stops early. The result goes to this
        /// object's motion and to the weapon's motion, so both stay in step.
        /// </summary>
        private void updateMotionSpeed()
        {
            if (DictMotionSpeedControlGroupSpeed == null || DictMotionSpeedControlGroupSpeed.Count == 0)
            {
                return;
            }

            // Adjusts the Base and Attack group speeds before the product is taken.
            updateMotionSpeedBefore();

            var speed = 1f;
            var groupSpeeds = DictMotionSpeedControlGroupSpeed.Values;
            foreach (var controller in groupSpeeds)
            {
                speed *= controller.currentSpeed;
                if (speed == 0f)
                {
                    break;
                }
            }
            if(myMotionManager != null)
			{
                myMotionManager.setMotionPlaySpeed(speed);
			}
            if (MyWeapon != null)
            {
                var weaponMotionManager = MyWeapon.GameObject.getComponent<MotionManager>();
                if (weaponMotionManager != null)
                {
                    weaponMotionManager.setMotionPlaySpeed(speed);
                }
            }
        }
        /// <summary>
        /// A Base speed below 1 recovers at 2 per second, clamped to the range 0 to 1. For example
        /// 0.2 with 0.1 s elapsed becomes 0.4.
        /// </summary>
        private void updateMotionSpeedBefore()
        {
            if (DictMotionSpeedControlGroupSpeed.ContainsKey(MotionSpeedControlGroup.Base))
            {
                var speed = DictMotionSpeedControlGroupSpeed[MotionSpeedControlGroup.Base].currentSpeed;
                if (speed < 1.0f)
                {
                    speed += 2.0f * via.Application.ElapsedSecond;
                    speed = via.math.clamp(speed, 0.0f, 1.0f);
                    setMotionSpeed(MotionSpeedControlGroup.Base, speed);
                }
            }
            
            // The Attack group is only changed during an attack or a knee-down attack; otherwise
            // it keeps its last value.
            if (MyEm8000ActionStatus.IsAttackAction || MyEm8000ActionStatus.IsKneeDownAttack)
            {
                if (DictMotionSpeedControlGroupSpeed.ContainsKey(MotionSpeedControlGroup.Attack))
                {
                    System.Action<Em8000Track> action = delegate (Em8000Track arg)
                    {
                        if (!arg.IsSet)
                        {
                            setMotionSpeed(MotionSpeedControlGroup.Attack, 1.0f);
                            return;
                        }
                        if (!arg.isChangeAttackSignSpeed
                        && !arg.isChangeAttackDashSpeed
                        && !arg.isChangeAttackSpeed
                        )
                        {
                            // 攻撃中でadv側の速度調整が何もないなら通常速度
                            setMotionSpeed(MotionSpeedControlGroup.Attack, 1.0f);
                            return;
                        }

                        // Each ratio blends its factor between 1 and the configured speed. For
                        // example, AttackSignSpeedRatio 0.5 with AttackSignMotionSpeed 0.6 gives 1
                        // - 0.5 * 0.4 = 0.8, and with the other ratios at 0 their factors are 1,
                        // so the total is 0.8.
                        var totalMotionSpeed =
                            (1.0f - arg.AttackSignSpeedRatio * (1.0f - MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttackSignMotionSpeed))
                            * (1.0f - arg.AttackDashSpeedRatio * (1.0f - MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttackDashMotionSpeed))
                            * (1.0f - arg.AttackSpeedRatio * (1.0f - MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttackMotionSpeed))
                        ;
                        setMotionSpeed(MotionSpeedControlGroup.Attack, totalMotionSpeed);
                    };
                    // The action is applied to the highest-weight Em8000Track on layer 0; an unset
                    // track puts the Attack speed back to 1.
                    mySequenceController.doSomethingFromHighestWeightTrackObj<Em8000Track>(0, Em8000Track, action, TagBlendBase, true);
                }
            }
        }
    }
}
