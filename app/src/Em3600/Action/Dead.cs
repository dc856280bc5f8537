/*
 * Plays the Em3600 death. start kills the linked bug enemies, finds a nearby terrain position to
 * slide to, kicks the timeline, stops resident effects and starts a 5-second item timer. Run eases
 * the body toward that position. On the first frame after the motion ends, it kills the bugs
 * again, plays a sound, finishes death and hides the meshes. On later frames, once the timer has
 * run, it drops the item and deactivates the owner when the timeline has ended.
 */
namespace app.Em3600.Action
{
    using System;
    using System.Collections.Generic;
    using app.AI;
    using app.Collision;
    using app.Command;
    using static app.EnemyGenerator;
    using via;
    using via.render;
    public class Dead : Base
    {
        public override int ID => 17;
        public override uint commandID => Em3600CommandID.Dead;
        /// <summary>
        /// False until the first frame that sees the motion end. It splits the one-time hide step
        /// from the later item and deactivate steps.
        /// </summary>
        private bool IsMotionEnd;
        /// <summary>
        /// Counts up toward ItemSetTime from start. It is checked only after the body has been
        /// hidden.
        /// </summary>
        private TinyTimer ItemSetTimer = new TinyTimer();
        private float ItemSetTime = 5.0f;
        /// <summary>
        /// Terrain position found once in start by resolving penetration within 1 unit of the death
        /// spot.
        /// </summary>
        private vec3 SafePos;
        public override void setup(GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);
            // Collects every mesh on the owner and its children once, so deActiveBody can hide
            // them later.
            MyMeshList.AddRange(Util.getComponentsInGameObjectOrChildren<Mesh>(Owner));
        }

        /// <summary>
        /// Returning false for every code keeps any other action from replacing the death.
        /// </summary>
        public override bool isPermitToNext(ActionCode next) => false;
        public override bool request(ActionCode actionCode)
        {
            RequestParam = new CommandAction.RequestActionParam
            {
                TagHash = Em3600ActionTag.Dead,
                CommandID = commandID,
                RotateSpeed = 200f,
            };
            return requestAction();
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            // BugsDead also runs again once the motion ends, so any points still listed in
            // aliveGeneratePointList at that time are cleared too.
            BugsDead();
            //近くの地面へ
            SafePos = SingletonBehavior<CollisionSystem>.Instance.resolvePenetration(Owner.Transform.Position, 1.0f, CollisionSystem.Filter.TerrainCheckBoss);

            MyAction.myTimeLineKicker.requestKick();
            MyAction.finishResidentEffect();
            MyAction.setBodyBugMotion(Em3600ActionController.DeadBodyBugMotionID);

            // Counts up to ItemSetTime (5 seconds).
            ItemSetTimer.set(ItemSetTime, false, TinyTimer.Mode.Up);

            MyAction.hitController.setExtraPressPriority(ContactBaseUserData.PriorityLevel.Press6_High);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3600ActionTag.Dead);
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                updateMoveDirection(commandID, 200f);

                //近くの地面へ補間移動；にかかる時間が謎だから変な補間をしているだけ
                if (MyStatus.IsCommonLerp)
                {
                    // At 1/60 s frames t is 0.05, so each frame covers 5% of the remaining gap to
                    // SafePos. At frames of one third of a second or longer, t clamps to 1 and the
                    // body snaps there.
                    var t = MathEx.clamp01(3.0f * Application.ElapsedSecond);
                    Owner.Transform.Position = vector.lerp(Owner.Transform.Position, SafePos, t);
                }

                if (MotionMgr.isMotionEnd())
                {
                    //レイトンが死んだらBug群も死ぬ
                    //体を非表示に
                    if(!IsMotionEnd)
                    {
                        BugsDead();
                        IsMotionEnd = true;
                        // Triggers a sound event by numeric ID through the owner's audio
                        // container.
                        MyAction.wwiseContainerApp.trigger(0x9C615369);
                        MyAction.finishDead();
                        deActiveBody();
                    }
                    else
                    {
                        //アイテムの出現と〆
                        if (ItemSetTimer.checkUpdate())
                        {
                            MyAction.DropMyItem();

                            // Deactivation of the owner waits for the timeline kicked in start to
                            // report its end.
                            if (MyAction.myTimeLineKicker.isEndTimeline())
                            {
                                Util.setActive(Owner, false);
                            }
                        }
                    }
                }
            };
        }
        private List<Mesh> MyMeshList = new List<Mesh>();
        /// <summary>
        /// Kills every bug group tied to this enemy in three steps. First, a Dead operation goes to
        /// five named generators. Second, a Dead think order goes to each Em5540 and Em5552 object
        /// found. Third, for each alive generate point, it clears a pending spawn, requests a kill
        /// and deactivates the spawned object. The singleton checks let it run when either manager
        /// is absent.
        /// </summary>
        void BugsDead()
        {
            if (SingletonBehavior<EnemyGeneratorManager>.Instance != null)
            {
                SingletonBehavior<EnemyGeneratorManager>.Instance.requestOperation("Em5400", EnemyGenerator.Operation.Dead);
                SingletonBehavior<EnemyGeneratorManager>.Instance.requestOperation("Em5510", EnemyGenerator.Operation.Dead);
                SingletonBehavior<EnemyGeneratorManager>.Instance.requestOperation("Em5511", EnemyGenerator.Operation.Dead);
                SingletonBehavior<EnemyGeneratorManager>.Instance.requestOperation("Em5512", EnemyGenerator.Operation.Dead);
                SingletonBehavior<EnemyGeneratorManager>.Instance.requestOperation("Em5520", EnemyGenerator.Operation.Dead);
            }
            if(SingletonBehavior<ObjectManager>.Instance != null)
            {
                var enemyObjects = SingletonBehavior<ObjectManager>.Instance.findObjectList(new ObjectID(EnemyID.Em5540), null);
                foreach (var o in enemyObjects)
                {
                    var em5540Order = Util.getCharacterOrder<IEm5540Order>(o);
                    if(em5540Order != null)
                    {
                        em5540Order.requestThinkOrder(new app.Em5540.Em5540ThinkOrderSet(app.Em5540.ThinkOrder.Dead));
                    }
                }
                enemyObjects = SingletonBehavior<ObjectManager>.Instance.findObjectList(new ObjectID(EnemyID.Em5552), null);
                foreach (var o in enemyObjects)
                {
                    var em5552Order = Util.getCharacterOrder<IEm5552Order>(o);
                    if (em5552Order != null)
                    {
                        em5552Order.requestThinkOrder(new app.Em5552.Em5552ThinkOrderSet(app.Em5552.ThinkOrder.Dead));
                    }
                }
            }
            // Generate points are cleared and deactivated even without the generator manager. Only
            // the kill request needs it.
            MyAction.aliveGeneratePointList.ForEach(point => {
                if (point.motherGeneratePoint.isSpawnWait)
                {
                    point.motherGeneratePoint.clear();
                }
                if (SingletonBehavior<EnemyGeneratorManager>.Instance != null)
                {
                    SingletonBehavior<EnemyGeneratorManager>.Instance.requestKill(point.spawnInfo);
                }
                Util.setActive(point.spawnInfo.GameObject, false);
            });
        }

        /// <summary>
        /// Disables every collected mesh except the one on the object named em3670_sim, which stays
        /// as it was.
        /// </summary>
        void deActiveBody()
        {
            MyMeshList.ForEach(mesh =>
            {
                if(mesh.GameObject.Name != "em3670_sim")
                {
                    mesh.Enabled = false;
                }
            });
        }
    }
}
